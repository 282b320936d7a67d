/*
 * Stand-in for the author's PolledDevices library (no registry serves it) and the joystick it
 * polls (a device this machine lacks). The joystick is polled on a timer every PollTime ms; its
 * sticks are this machine's pointer over the owning window, and they rest in the centre when the
 * pointer is elsewhere; its button is the right mouse button over that window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PolledDevices
{
	public delegate void PolledJoystickEventHandler(object sender, PolledJoystickEventArgs e);

	public class PolledJoystickEventArgs : EventArgs
	{
		public int X, Y, Z, Rz;
		public Point Sliders;
		public bool Button;
	}

	public class PolledJoystick
	{
		/// <summary>Largest value of each axis; the centre is half of it.</summary>
		public const int Range = 65535;

		private Control _owner;
		private Timer _timer = new Timer();
		private Rectangle _area;
		private bool _button;

		public event EventHandler DeviceAcquiredEvent;
		public event EventHandler DeviceLostEvent;
		public event PolledJoystickEventHandler JoystickPolledEvent;
		public event PolledJoystickEventHandler JoystickDownEvent;

		public PolledJoystick(Control owner)
		{
			_owner = owner;
			_timer.Tick += new EventHandler(Poll);
		}

		public int PollTime
		{
			get { return _timer.Interval; }
			set { _timer.Interval = value; }
		}

		public Rectangle CoordinatePlane
		{
			get { return new Rectangle(0, 0, Range, Range); }
		}

		public bool IsAcquired
		{
			get { return _timer.Enabled; }
		}

		public void Acquire()
		{
			Calibrate();
			_timer.Start();
			if (DeviceAcquiredEvent != null)
				DeviceAcquiredEvent(this, EventArgs.Empty);
		}

		public void Release()
		{
			_timer.Stop();
		}

		/// <summary>Takes the owner's client area, as it is now, as the sticks' full travel.</summary>
		public void Calibrate()
		{
			_area = _owner.ClientRectangle;
		}

		public override string ToString()
		{
			return "Pointer Joystick";
		}

		private void Poll(object sender, EventArgs e)
		{
			if (_owner.IsDisposed)
			{
				Release();
				if (DeviceLostEvent != null)
					DeviceLostEvent(this, EventArgs.Empty);
				return;
			}
			Point pt = _owner.PointToClient(Control.MousePosition);
			PolledJoystickEventArgs args = new PolledJoystickEventArgs();
			if (_area.Width > 0 && _area.Height > 0 && _area.Contains(pt))
			{
				args.X = args.Z = (int)((long)(pt.X - _area.X) * Range / _area.Width);
				args.Y = args.Rz = (int)((long)(pt.Y - _area.Y) * Range / _area.Height);
				args.Button = (Control.MouseButtons & MouseButtons.Right) != 0;
			}
			else
			{
				args.X = args.Y = args.Z = args.Rz = Range / 2;
			}
			args.Sliders = new Point(args.Rz, 0);
			if (JoystickPolledEvent != null)
				JoystickPolledEvent(this, args);
			if (args.Button && !_button && JoystickDownEvent != null)
				JoystickDownEvent(this, args);
			_button = args.Button;
		}
	}
}
