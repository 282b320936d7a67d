/*
 * Turns touchpad packets into finger down, move and up events in rotated coordinates. Each packet
 * is loaded from the device, dropped while MoveMouse has returned the pad to pointer use, rotated
 * by the current angle and compared with the last reported point. A one-shot thread-pool timer,
 * restarted by every packet with a finger present, raises FingerUp once such packets stop for
 * LiftDelay milliseconds. Rotate keeps the driver's orientation bits, the bezel and the stored
 * angle in step, and BackOfDevice re-runs it to mirror the bezel.
 */
using System;
using System.Drawing;
using System.Collections;
using SYNCTRLLib;
using System.Threading;

namespace EdgeWrite.Touchpad
{
    /// <summary>
    /// Manager class for Synaptics touchpad.
    /// </summary>
    public partial class Touchpad
    {
        /// <summary>
        /// An event handler wrapper for Touchpad events.
        /// </summary>
        public delegate void Touchpad_Event(Touchpad.Touchpad_EventArgs e);

        #region Public Events

        /// <summary>
        /// An event fired when the user presses their finger on the touchpad.
        /// </summary>
        public event Touchpad_Event FingerDown;

        /// <summary>
        /// An event fired when the user lifts their finger from the touchpad.
        /// </summary>
        public event Touchpad_Event FingerUp;

        /// <summary>
        /// An event fired when the user moves their finger on the touchpad.
        /// </summary>
        public event Touchpad_Event FingerMove;
        #endregion

        #region Implementation
        /// <summary>
        /// Timer used to compute period of time since last packet data.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// Disable/Enable the touchpad driver.
        /// </summary>
        private bool ignorePackets;

        /// <summary>
        /// Synaptics control.
        /// </summary>
        private SynAPICtrl api;

        /// <summary>
        /// Access to pointing device assuming given versions of services.
        /// </summary>
        private SynDeviceCtrl device;

        /// <summary>
        /// Whether the touchpad is on the front or the back of the Pocket PC.
        /// </summary>
        private bool backOfDevice;

        /// <summary>
        /// The prescribed bezel the user can lift fingers off while writing.
        /// </summary>
        private Rectangle bezel;

        /// <summary>
        /// Is the finger currently down.
        /// </summary>
        private bool fingerDown;

        /// <summary>
        /// The last point update.
        /// </summary>
        private Point lastPt = Point.Empty;
        #endregion

        #region Properties
        /// <summary>
        /// The distance the finger must move before reporting a new point
        /// </summary>
        private int moveThreshold = 10;
        #endregion
        
        #region Fields
        /// <summary>
        /// The amount of time before the lifting of a finger from the touchpad is reported.
        /// </summary>
        private long timeout = 100;

        #endregion

        #region Sensor Rotation

        /// <summary>
        /// Angle in degrees; only 0, 90, 180 and 270 have cases in RotateMouse, RotateBezel and
        /// RotatePoint, and any other value maps every point to (0,0).
        /// </summary>
        private int rotation = 0;
        #endregion
		
		#region Public

		/// <summary>
		/// Initialize a new instance of the Touchpad control class.
		/// </summary>
		public Touchpad() 
		{
			// device and api start null, so Shutdown, Suspend, Resume and MoveMouse do nothing
			// before initialization.
			bezel = Rectangle.Empty;
			this.fingerDown = false;
			this.backOfDevice = false;
			this.lastPt = Point.Empty;
			this.rotation = 0;
		}
		/// <summary>
		/// Shutdown the Touchpad by restoring device packet loading and
		/// deactivating the device.
		/// </summary>
		public void Shutdown()
		{
			/// Restore device packet loading
			/// 
			if (device != null) 
			{
				// Turns driver packet loading back on and resets the orientation to 0 before the
				// device is released, undoing Suspend and Rotate.
				device.SetLongProperty(SynDeviceProperty.SP_ConfigurationFlags, (int)SynConfigurationFlags.SCF_EnableDevicePacketLoading);
				RotateMouse(0);

				/// Deactivate the device.
				/// 
				device.Unacquire();
				device.Deactivate();
			}
			/// Deactivate the api
			/// 
			if (api != null)
				api.Deactivate();
		}

		public enum InitResult : int { NoError, DriverError, DeviceError };
		/// <summary>
		/// Initialize the driver with the touchpad device.
		/// </summary>
		public Touchpad.InitResult Initialize()
		{
			return Initialize(0);
		}

		/// <summary>
		/// The available touchpad devices.
		/// </summary>
		public ArrayList AvailableDevices
		{
			get
			{
				// Find all available devices
				ArrayList devices = new ArrayList(8);
				// FindDevice returns the next matching index after the one passed, starting from
				// -1, and a negative value once none remain; each index is added in the order
				// found, and only serial touchpads are collected.
				int index = -1;
				while (true) 
				{
					index = api.FindDevice(SynConnectionType.SE_ConnectionCOM, SynDeviceType.SE_DeviceTouchPad, index);
					if (index < 0)
						break;

					devices.Add(index);
				}
				
				// Cleanup
				devices.TrimToSize();
				return devices;
			}
		}

		/// <summary>
		/// The currently used device.
		/// </summary>
		public int CurrentDevice { get { return device.GetLongProperty(SynDeviceProperty.SP_Handle); } }

		/// <summary>
		/// Suspend touchpad operation while the device is resuming or suspending
		/// </summary>
		public void Suspend()
		{
			// Stops the driver loading packets, so Touchpad_OnPacket gets none until Resume turns
			// loading back on.
			if (device != null)
				device.SetLongProperty(SynDeviceProperty.SP_ConfigurationFlags, (int)SynConfigurationFlags.SCF_DisableDevicePacketLoading);
		}

		/// <summary>
		/// Resume touchpad operation after resuming suspend
		/// </summary>
		public void Resume()
		{
			if (device != null)
				device.SetLongProperty(SynDeviceProperty.SP_ConfigurationFlags, (int)SynConfigurationFlags.SCF_EnableDevicePacketLoading);
		}

		/// <summary>
		/// Disable mouse operation while edgewrite is active.
		/// </summary>
		public bool MoveMouse
		{
			// Setting true releases the device to normal pointer use and makes Touchpad_OnPacket
			// ignore packets; setting false acquires it in absolute mode so packets drive the
			// events. With no device nothing changes, including the returned flag.
			set
			{
				if (device != null) 
				{
					if (value) 
					{
						// Return the device to normal mouse operation
						device.Unacquire();
					}
					else 
					{
						// Place the driver in absolute mode
						device.Acquire((int)SynModeType.SP_AbsoluteMode);
					}
					ignorePackets = value;
				}
			}
			get { return ignorePackets; }
		}

		/// <summary>
		/// Rotate from landscape profile mode to portrait mode portrait mode for
		/// 90, 180 or 270 degree rotations
		/// </summary>
		/// <param name="degrees">The rotation of the driver orientation</param>
		public void Rotate(int degrees) 
		{
			// RotateBezel rebuilds the bezel from the device defaults each time, so repeated calls
			// never compound a rotation or flip; the angle is stored last.
			RotateMouse(degrees);
			RotateBezel(degrees);
			rotation = degrees;
		}
		/// <summary>
		/// The current screen rotation.
		/// </summary>
		public int Rotation
		{
			get { return rotation; }
			set { Rotate(value); }
		}
		/// <summary>
		/// The prescribed edges the finger must travel off.
		/// </summary>
		public Rectangle Bezel 
		{ 
			get { return bezel; }
		}
		/// <summary>
		/// If the touchpad is on the back of the PDA or not.
		/// </summary>
		public bool BackOfDevice 
		{ 
			set { 
					// Only a change re-runs Rotate at the current angle, which rebuilds the bezel
					// and mirrors it when the value is true.
					if (value != backOfDevice) 
				{
					backOfDevice = value;
					Rotate(rotation);
				}
			}
			get { return backOfDevice; }
		}
		/// <summary>
		/// The threshold by which the finger must move before reporting a event.
		/// </summary>
		public int MoveThreshold
		{
			get { return moveThreshold; }
			set 
			{ 
				// Negative values clamp to 0, at which any change of position counts as a move,
				// since Distance must exceed the threshold.
				if (value < 0) value = 0;
				moveThreshold = value; 
			}
		}

		/// <summary>
		/// The amount of ticks (ms) to wait before ending a stroke.
		/// </summary>
		public long LiftDelay 
		{ 
			get { return timeout; }
			set
			{
				// Negative delays clamp to 0; the value is the lift timer's due time in
				// milliseconds.
				if (value < 0) value = 0;
				timeout = value;
			}
		}

		/// <summary>
		/// Converts the delay to TimeSpan ticks of 100 ns, e.g. 100 ms gives 1,000,000.
		/// </summary>
		public long LiftDelayTicks { get { return timeout * TimeSpan.TicksPerMillisecond; } }
		#endregion

		#region Events
		/// <summary>
		/// Handle touchpad packets.  Point is the last position and whether
		/// the finger is on is the truth-state.
		/// </summary>
		private void Touchpad_OnPacket() 
		{
			/// Read the packet
			/// 
			SynPacketCtrl packet = Create<SynPacketCtrl>();
			// Only a positive LoadPacket result is used, and packets are dropped while
			// ignorePackets is set or when X and Y both read 1024. Packets with no finger present
			// change nothing, so a lift is noticed only when the timer expires.
			int ret = device.LoadPacket(packet);

			if (ret > 0 && !ignorePackets) 
			{
				/// Don't try to compute coordinates if they are the weird ones for no reason
				/// 
				if (packet.GetLongProperty(SynPacketProperty.SP_X) == 1024 && packet.GetLongProperty(SynPacketProperty.SP_Y) == 1024)
					return;

				/// Check if the finger is in the device at all
				/// 
				if (((SynFingerFlags)packet.GetLongProperty(SynPacketProperty.SP_FingerState) & SynFingerFlags.SF_FingerPresent) != 0) 
				{
					/// Rotate the point
					/// 
					Point pt = RotatePoint(new Point(packet.GetLongProperty(SynPacketProperty.SP_X), packet.GetLongProperty(SynPacketProperty.SP_Y)), rotation);

					// The first packet with a finger starts a stroke: FingerDown gets the rotated
					// point, which becomes lastPt, and a timer is armed for LiftDelay milliseconds
					// with period -1, so it fires once. fingerDown and timer are shared with OnTimer
					// on the timer's thread, so both take a lock on the touchpad.
					lock (this)
					{
						if (!fingerDown) 
						{
							if (FingerDown != null) FingerDown(new Touchpad_EventArgs(pt));
							fingerDown = true;
							lastPt = pt;
							timer = new Timer(new TimerCallback(OnTimer), this, timeout, -1);
						}
						else if (Distance(lastPt, pt) > moveThreshold) 
						{
							// lastPt advances only on a reported move, so FingerUp gives the last
							// reported point, not the last sensed one. Every finger-present packet
							// pushes the lift back; e.g. with 100 ms, FingerUp comes 100 ms after the
							// last such packet.
							if (FingerMove != null) FingerMove(new Touchpad_EventArgs(pt));
							lastPt = pt;
							timer.Change(timeout, -1);
						}
						else 
						{
							/// Restart timer for lift
							/// 
							timer.Change(timeout, -1);
						}
					}
				}
			}
		}

		/// <summary>
		/// Simple distance function to determine if two points are far enough away
		/// from each other to merit reporting
		/// </summary>
		/// <param name="p1">Some point</param>
		/// <param name="p2">Some other point</param>
		private double Distance(Point p1, Point p2) 
		{
			// Euclidean distance in sensor units; e.g. (0,0) to (6,8) gives 10, which is not over
			// the default threshold of 10 and so is not reported.
			return Math.Sqrt((p2.Y - p1.Y) * (p2.Y - p1.Y) + (p2.X - p1.X) * (p2.X - p1.X));
		}
		/// <summary>
		/// A finger is lifted after the pause has occurred and no packets have come.
		/// This can happen on a normal touchpad which reports high frequencies even
		/// without touching.  The last position is reported since lifting of the
		/// figner is used to signal the halting of a character.
		/// </summary>
		private static void OnTimer(object state) 
		{
			/// Get the touchpad and stop and dispose the timer
			/// 
			Touchpad pad = (Touchpad)state;
			// Runs on a thread-pool thread, so FingerUp is raised there, and timer, fingerDown and
			// lastPt are shared with Touchpad_OnPacket under a lock on the touchpad. The timer is
			// stopped, disposed and cleared, so the next FingerDown creates a new one.
			lock (pad)
			{
				if (pad.timer != null) 
				{
					pad.timer.Change(Timeout.Infinite, Timeout.Infinite);
					pad.timer.Dispose();
					pad.timer = null;
				}
				// fingerDown is cleared after FingerUp, so the next finger-present packet begins a new
				// stroke.
				if (pad.fingerDown) 
				{
					if (pad.FingerUp != null) pad.FingerUp(new Touchpad_EventArgs(pad.lastPt));
					pad.fingerDown = false;
				}
			}
		}

		#endregion

		#region Sensor display rotation
		private void RotateMouse(int degrees) 
		{
			// Each angle is written as a mix of the rotate-90 and rotate-180 bits across the
			// enhanced and extended mode values; all other bits are kept.
			int enh = device.GetLongProperty(SynDeviceProperty.SP_EnhancedMode);
			int ext = device.GetLongProperty(SynDeviceProperty.SP_ExtendedMode);

			switch (degrees) 
			{
				case 0:
					enh &= ~(int)SynEnhancedModeBits.Rotated90DegreesCW;
					ext &= ~(int)SynEnhancedModeBits.Rotated90DegreesCW;
					enh &= ~(int)SynEnhancedModeBits.Rotated180Degrees;
					ext &= ~(int)SynEnhancedModeBits.Rotated180Degrees;
					break;

				case 90:
					enh &= ~(int)SynEnhancedModeBits.Rotated90DegreesCW;
					ext |= (int)SynEnhancedModeBits.Rotated90DegreesCW;
					enh |= (int)SynEnhancedModeBits.Rotated180Degrees;
					ext |= (int)SynEnhancedModeBits.Rotated180Degrees;
					break;

				case 180:
					enh |= (int)SynEnhancedModeBits.Rotated90DegreesCW;
					ext |= (int)SynEnhancedModeBits.Rotated90DegreesCW;
					enh &= ~(int)SynEnhancedModeBits.Rotated180Degrees;
					ext &= ~(int)SynEnhancedModeBits.Rotated180Degrees;
					break;

				case 270:
					enh |= (int)SynEnhancedModeBits.Rotated90DegreesCW;
					ext &= ~(int)SynEnhancedModeBits.Rotated90DegreesCW;
					enh |= (int)SynEnhancedModeBits.Rotated180Degrees;
					ext |= (int)SynEnhancedModeBits.Rotated180Degrees;
					break;
			}
			// All three properties are written even for an angle outside the switch, in which case
			// only the reported orientation changes.
			device.SetLongProperty(SynDeviceProperty.SP_EnhancedMode, enh);
			device.SetLongProperty(SynDeviceProperty.SP_ExtendedMode, ext);
			device.SetLongProperty(SynDeviceProperty.SP_MotionRotationAngle, degrees);
		}


		private void RotateBezel(int degrees) 
		{
			// Builds the unrotated sensor rectangle from the device's default minimum and maximum
			// coordinates.
			Rectangle currentBezel = Rectangle.Empty;
			currentBezel.X = device.GetLongPropertyDefault(SynDeviceProperty.SP_XLoSensor);
			currentBezel.Y = device.GetLongPropertyDefault(SynDeviceProperty.SP_YLoSensor);
			currentBezel.Width = device.GetLongPropertyDefault(SynDeviceProperty.SP_XHiSensor) - currentBezel.X;
			currentBezel.Height = device.GetLongPropertyDefault(SynDeviceProperty.SP_YHiSensor) - currentBezel.Y;

			// Each case applies the same transform as RotatePoint, so rotated points fall inside
			// the bezel. E.g. X 1000 to 6000 and Y 1000 to 5000 give X 1000, Y -6000, width 4000,
			// height 5000 at 90 and X -6000, Y -5000, width 5000, height 4000 at 180. Other angles
			// keep the previous bezel.
			switch (degrees) 
			{
				case 0:
					bezel.X = currentBezel.X;
					bezel.Y = currentBezel.Y;
					bezel.Width = currentBezel.Width;
					bezel.Height = currentBezel.Height;
					break;
				case 90:
					bezel.X = currentBezel.Y;
					bezel.Y = -currentBezel.Right;
					bezel.Width = currentBezel.Height;
					bezel.Height = -currentBezel.X + currentBezel.Right;
					break;
				case 180:
					bezel.X = -currentBezel.Right;
					bezel.Y = -currentBezel.Bottom;
					bezel.Width = -currentBezel.X + currentBezel.Right;
					bezel.Height = -currentBezel.Y + currentBezel.Bottom;
					break;
				case 270:
					bezel.X = -currentBezel.Bottom;
					bezel.Y = currentBezel.X;
					bezel.Width = -currentBezel.Y + currentBezel.Bottom;
					bezel.Height = currentBezel.Width;
					break;
			}
			// Flip the bezel
			if (backOfDevice)
			{
				// Mirrors the bezel horizontally by moving X to the right edge and making the
				// width negative; e.g. X 1000 and width 5000 become X 6000 and width -5000.
				int x = bezel.X;
				bezel.X = bezel.Right;
				bezel.Width = x - bezel.X;
			}
		}

		/// <summary>
		/// This function rotates the coordinates by connecting the database coordinate
		/// system to the device differences.
		/// </summary>
		/// <remarks>
		/// The angle is how the Pocket PC is oriented in relation to the touchpad.
		/// </remarks>
		/// <param name="pt">Database coordinates</param>
		/// <param name="angle">The angle the PPC is in relation to the touchpad</param>
		private Point RotatePoint(Point pt, int angle) 
		{
			// At 90, (x,y) becomes (y,-x), so (1000,2000) becomes (2000,-1000); angles without a
			// case give (0,0).
			switch (angle) 
			{
				case 0:
					return pt;
				case 90:
					return new Point(pt.Y, -pt.X);
				case 180:
					return new Point(-pt.X, -pt.Y);
				case 270:
					return new Point(-pt.Y, pt.X);
				default:
					return new Point(0, 0);
			}
		}
		#endregion

		#region Event Argument classes

		/// <summary>
		/// Generic event arguments to provide with the event handlers.
		/// </summary>
		public class Touchpad_EventArgs : EventArgs
		{
			/// <summary>
			/// Rotated position of the event; the parameterless constructor leaves it at (0,0).
			/// </summary>
			public Point Pt;

			/// <summary>
			/// Initialize new instance of Touchpad_EventArgs class.
			/// </summary>
			public Touchpad_EventArgs() 
			{
			}

			/// <summary>
			/// Initialize new instance of Touchpad_EventArgs class.
			/// </summary>
			/// <param name="x">X position</param>
			/// <param name="y">Y position</param>
			public Touchpad_EventArgs(int x, int y) 
			{ Pt.X = x; Pt.Y = y; }

			public Touchpad_EventArgs(Point pt) 
			{
				Pt = pt;
			}
		}
		#endregion
	}
}
