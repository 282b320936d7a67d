/*
 * The other half of Touchpad: it creates the driver's objects, in one place, and opens a device.
 * Where the driver's COM server is absent (as on Linux), the appSettings key "TouchpadDriver" in the
 * program's .config names the stand-in types, with {0} for the interface name (SynAPICtrl, SynDeviceCtrl,
 * SynPacketCtrl).
 */
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using SYNCTRLLib;

namespace EdgeWrite.Touchpad
{
	public partial class Touchpad
	{
		/// <summary>
		/// Initialize the driver with the given touchpad device, as found by AvailableDevices.
		/// </summary>
		public Touchpad.InitResult Initialize(int deviceHandle)
		{
			try
			{
				api = Create<SynAPICtrl>();
				api.Activate();
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				api = null;
				return InitResult.DriverError;
			}

			if (!AvailableDevices.Contains(deviceHandle))
			{
				device = null;
				return InitResult.DeviceError;
			}

			device = Create<SynDeviceCtrl>();
			device.Select(deviceHandle);
			device.Activate();
			device.SetLongProperty(SynDeviceProperty.SP_ConfigurationFlags, (int)SynConfigurationFlags.SCF_EnableDevicePacketLoading);
			device.Acquire((int)SynModeType.SP_AbsoluteMode);
			ignorePackets = false;
			device.OnPacket += new _ISynDeviceCtrlEvents_OnPacketEventHandler(Touchpad_OnPacket);
			Rotate(rotation);
			return InitResult.NoError;
		}

		/// <summary>
		/// Creates the driver's object for an interface: the stand-in that the program's .config
		/// names, or else its COM class.
		/// </summary>
		private static T Create<T>()
		{
			string standIn = ConfigurationManager.AppSettings["TouchpadDriver"];
			if (standIn != null)
				return (T)Activator.CreateInstance(Type.GetType(String.Format(standIn, typeof(T).Name), true));
			CoClassAttribute coClass = (CoClassAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(CoClassAttribute));
			return (T)Activator.CreateInstance(coClass.CoClass);
		}
	}
}
