/*
 * Stores a point as the fractions of a rectangle's width and height at which it lies, plus a raw
 * tick count, and turns the fractions back into absolute X and Y on every read. Since only
 * fractions are kept, replacing Area moves X and Y proportionally with the new rectangle. An empty
 * area makes the constructor build the all-zero empty value. Static helpers convert ticks (10,000
 * per millisecond) to seconds and milliseconds with rounding, and the time properties use them.
 */
using System;
using System.Drawing;

namespace EdgeWrite
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class TimePointF // does not encapsulate time offset
    {
        public static readonly TimePointF Empty =
            new TimePointF(PointF.Empty, EwRectangle.Empty, 0);

        private const double MsPerSec = 1000;
        private const double TicksPerMs = 10000;
        private const double TicksPerSec = 10000000;

        /// <summary>
        /// Example: pt (30,40) in an area with Left 10, Top 20, Width 40, Height 80 is held as
        /// Width 0.5, Height 0.25.
        /// </summary>
        private SizeF _sz;         // held as % measure of remaining width, height
        private EwRectangle _area; // rect'l area
        private long _ticks;       // whole system time

        public TimePointF(PointF pt, EwRectangle area, long ticks)
        {
            // With an empty area the position and ticks are dropped, so the result reports
            // IsEmpty.
            if (!area.IsEmpty)
            {
                _sz = SizeF.Empty;
                _sz.Width = (pt.X - area.Left)/area.Width;
                _sz.Height = (pt.Y - area.Top)/area.Height;
                _area = area;
                _ticks = ticks;
            }
            else
            {
                _sz = SizeF.Empty;
                _area = EwRectangle.Empty;
                _ticks = 0L;
            }
        }

        public override string ToString()
        {
            return String.Format("(x={0}, y={1}, t={2}", X, Y, _ticks);
        }

        public static explicit operator PointF(TimePointF pt)
        {
            return new PointF(pt.X, pt.Y);
        }

        public static explicit operator Point(TimePointF pt)
        {
            return new Point((int)Math.Round(pt.X), (int)Math.Round(pt.Y));
        }

        public bool IsEmpty
        {
            // True only when position, area and ticks are all zero, as the constructor gives for
            // an empty area.
            get { return _sz.IsEmpty && _area.IsEmpty && _ticks == 0; }
        }

        public float X
        {
            // Rebuilt from the current area: 10 + 0.5 * 40 = 30; if Area later becomes Left 0,
            // Width 100, X reads 50.
            get { return _area.Left + (_sz.Width * _area.Width); }
            set
            {
                // A zero width would divide by zero, so the old fraction is kept instead.
                if (_area.Width != 0)
                {
                    _sz.Width = (value - _area.Left)/_area.Width;
                }
            }
        }

        public float Y
        {
            get { return _area.Top + (_sz.Height*_area.Height); }
            set
            {
                if (_area.Height != 0)
                {
                    _sz.Height = (value - _area.Top)/_area.Height;
                }
            }
        }

        public EwRectangle Area
        {
            get { return _area; }
            set 
            {
                // Empty values are ignored and the previous area stays in place.
                if (!value.IsEmpty)
                {
                    _area = value;
                }
            }
        }

        public long Ticks
        {
            get { return _ticks; }
            set { _ticks = value; }
        }

        public DateTime Time
        {
            // DateTime also counts 100-nanosecond ticks, so the raw value is passed through
            // unchanged.
            get { return new DateTime(_ticks); }
            set { _ticks = value.Ticks; }
        }

        public double TicksInSec
        {
            get { return Ticks2Sec(_ticks); }
            set { _ticks = Sec2Ticks(value); }
        }

        public double TicksInMs
        {
            get { return Ticks2Ms(_ticks); }
            set { _ticks = Ms2Ticks(value); }
        }

        public static Double Ticks2Sec(Int64 tix)
        {
            // 15,000,000 ticks give 1.5 s; the result keeps five decimals.
            return Math.Round(tix / TicksPerSec, 5);
        }

        public static Double Ticks2Ms(Int64 tix)
        {
            // 12,345 ticks give 1.2345 ms, rounded to 1.23.
            return Math.Round(tix / TicksPerMs, 2);
        }

        public static Int64 Sec2Ticks(Double sec)
        {
            return (Int64) Math.Round(sec*TicksPerSec);
        }

        public static Int64 Ms2Ticks(Double ms)
        {
            return (Int64) Math.Round(ms*TicksPerMs);
        }
    }
}
