/*
 * Stand-in for the touchpad driver's COM server and its touchpad (a device this machine lacks):
 * managed API, device and packet objects that implement SYNCTRLLib's interfaces. The touchpad is a small
 * window; dragging the mouse on it is a finger on the pad, reported as absolute packets in the
 * device's coordinate range while the button is held, and nothing once it is let go.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SYNCTRLLib;

namespace TouchpadStandIn
{
	public class SynAPICtrl : SYNCTRLLib.SynAPICtrl
	{
		/// <summary>Number of touchpads the stand-in offers.</summary>
		public const int Devices = 2;

		public event _ISynAPICtrlEvents_OnNotifyEventHandler OnNotify;

		public void Initialize() { }
		public void Activate() { }
		public void Deactivate() { }

		public int FindDevice(SynConnectionType eConnectionType, SynDeviceType eDeviceType, int lLast)
		{
			bool matches = (eConnectionType == SynConnectionType.SE_ConnectionAny || eConnectionType == SynConnectionType.SE_ConnectionCOM)
				&& (eDeviceType == SynDeviceType.SE_DeviceAny || eDeviceType == SynDeviceType.SE_DeviceTouchPad);
			return matches && lLast + 1 < Devices ? lLast + 1 : -1;
		}

		public int GetLongProperty(SynAPIProperty eProperty)
		{
			return eProperty == SynAPIProperty.SP_DevicesPresent ? Devices : 0;
		}

		public void SetLongProperty(SynAPIProperty eProperty, int newVal) { throw new NotSupportedException(); }
		public string GetStringProperty(SynAPIStringProperty eProperty) { throw new NotSupportedException(); }
		public void HardwareBroadcast(int lAction) { throw new NotSupportedException(); }
		public void PersistState(int lStateFlags) { throw new NotSupportedException(); }
		public void RestoreState(int lStateFlags) { throw new NotSupportedException(); }
	}

	public class SynPacketCtrl : SYNCTRLLib.SynPacketCtrl
	{
		internal Hashtable Properties = new Hashtable();

		public int GetLongProperty(SynPacketProperty eProperty)
		{
			object value = Properties[eProperty];
			return value == null ? 0 : (int)value;
		}

		public void SetLongProperty(SynPacketProperty eProperty, int newVal) { Properties[eProperty] = newVal; }

		public void Copy(SYNCTRLLib.SynPacketCtrl pFrom)
		{
			Properties = (Hashtable)((SynPacketCtrl)pFrom).Properties.Clone();
		}
	}

	public class SynDeviceCtrl : SYNCTRLLib.SynDeviceCtrl
	{
		public const int MinX = 1000, MinY = 1000, MaxX = 6000, MaxY = 5000;

		private static PadWindow _window;
		private Hashtable _properties = new Hashtable();
		private SynPacketCtrl _last = new SynPacketCtrl();

		public event _ISynDeviceCtrlEvents_OnPacketEventHandler OnPacket;

		public void Select(int lDeviceHandle)
		{
			_properties[SynDeviceProperty.SP_Handle] = lDeviceHandle;
			_properties[SynDeviceProperty.SP_DeviceType] = (int)SynDeviceType.SE_DeviceTouchPad;
			_properties[SynDeviceProperty.SP_ConnectionType] = (int)SynConnectionType.SE_ConnectionCOM;
		}

		public void Activate()
		{
			if (_window == null || _window.IsDisposed)
			{
				_window = new PadWindow();
				_window.Show();
			}
			_window.Device = this;
			_window.Text = "Touchpad " + GetLongProperty(SynDeviceProperty.SP_Handle);
		}

		public void Deactivate()
		{
			if (_window != null && _window.Device == this)
				_window.Device = null;
		}

		public void Acquire(int lFlags) { }
		public void Unacquire() { }

		public int GetLongProperty(SynDeviceProperty eProperty)
		{
			object value = _properties[eProperty];
			return value == null ? 0 : (int)value;
		}

		public void SetLongProperty(SynDeviceProperty eProperty, int newVal) { _properties[eProperty] = newVal; }

		public int GetLongPropertyDefault(SynDeviceProperty eProperty)
		{
			switch (eProperty)
			{
				case SynDeviceProperty.SP_XLoSensor: return MinX;
				case SynDeviceProperty.SP_YLoSensor: return MinY;
				case SynDeviceProperty.SP_XHiSensor: return MaxX;
				case SynDeviceProperty.SP_YHiSensor: return MaxY;
				default: return 0;
			}
		}

		/// <summary>
		/// Copies the latest packet; returns 0 while packet loading is disabled.
		/// </summary>
		public int LoadPacket(SYNCTRLLib.SynPacketCtrl pPacket)
		{
			if (GetLongProperty(SynDeviceProperty.SP_ConfigurationFlags) == (int)SynConfigurationFlags.SCF_DisableDevicePacketLoading)
				return 0;
			pPacket.Copy(_last);
			return 1;
		}

		/// <summary>
		/// A packet from the pad: the finger's position in device units and whether it is present.
		/// </summary>
		internal void Report(int x, int y, bool finger)
		{
			_last.SetLongProperty(SynPacketProperty.SP_X, x);
			_last.SetLongProperty(SynPacketProperty.SP_Y, y);
			_last.SetLongProperty(SynPacketProperty.SP_FingerState, finger ? (int)SynFingerFlags.SF_FingerPresent : 0);
			if (OnPacket != null)
				OnPacket();
		}

		public string GetStringProperty(SynDeviceProperty eProperty) { throw new NotSupportedException(); }
		public void ForceMotion(int lDeltaX, int lDeltaY, int lButtonState) { throw new NotSupportedException(); }
		public void ForcePacket(SYNCTRLLib.SynPacketCtrl pPacket) { throw new NotSupportedException(); }
		public void BulkTransaction(int ulWriteLength, ref Array write, int ulReadLength, ref Array read) { throw new NotSupportedException(); }
		public void DiagnosticTransaction(int ulWriteLength, ref Array write, int ulReadLength, ref Array read) { throw new NotSupportedException(); }
		public int GetAddressableProperty(SynDeviceProperty eProperty, int lAddress) { throw new NotSupportedException(); }
		public void SetAddressableProperty(SynDeviceProperty eProperty, int lAddress, int newVal) { throw new NotSupportedException(); }
		public void ForceMotionWithWheel(int lDeltaX, int lDeltaY, int lButtonState, int lDeltaWheel) { throw new NotSupportedException(); }
	}

	/// <summary>
	/// The pad's surface. While the left button is held, packets come at the pad's report rate.
	/// </summary>
	internal class PadWindow : Form
	{
		internal SynDeviceCtrl Device;
		private Timer _rate = new Timer();
		private Point _pt;

		public PadWindow()
		{
			ClientSize = new Size(250, 200);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			BackColor = Color.Gainsboro;
			StartPosition = FormStartPosition.Manual;
			Location = new Point(0, 0);
			_rate.Interval = 25;
			_rate.Tick += delegate { Send(true); };
		}

		private void Send(bool finger)
		{
			if (Device == null)
				return;
			int x = SynDeviceCtrl.MinX + _pt.X * (SynDeviceCtrl.MaxX - SynDeviceCtrl.MinX) / ClientSize.Width;
			int y = SynDeviceCtrl.MinY + _pt.Y * (SynDeviceCtrl.MaxY - SynDeviceCtrl.MinY) / ClientSize.Height;
			Device.Report(x, y, finger);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			_pt = e.Location;
			Send(true);
			_rate.Start();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			_pt = new Point(Math.Max(0, Math.Min(e.X, ClientSize.Width)), Math.Max(0, Math.Min(e.Y, ClientSize.Height)));
			Send(true);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			_rate.Stop();
			Send(false);
		}
	}
}
