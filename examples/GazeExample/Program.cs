/*
 * Example: subscribes to the eye tracker's client events through TetComp's own event provider, as the
 * runtime does for a COM object (the provider named by the _Event interface's ComEventInterface
 * attribute, created on the tracker as its connection-point container), against the stand-in
 * tracker in stubs/Tracker, and prints what arrives: a calibration point, then gaze samples that
 * follow the mouse for the given number of seconds (default 5).
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using TetComp;
using TrackerStandIn;

static class GazeExample
{
	static void Main(string[] args)
	{
		int seconds = args.Length > 0 ? int.Parse(args[0]) : 5;
		StandInTracker tracker = new StandInTracker();

		ComEventInterfaceAttribute attr = (ComEventInterfaceAttribute)typeof(DTetClientEvents_Event).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
		DTetClientEvents_Event events = (DTetClientEvents_Event)Activator.CreateInstance(attr.EventProvider,
			BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { tracker }, null);

		events.OnTrackingStarted += delegate { Console.WriteLine("tracking started"); };
		events.OnTrackingStopped += delegate(int code) { Console.WriteLine("tracking stopped ({0})", code); };
		events.OnAddCalibrationPointStarted += delegate { Console.WriteLine("calibration point started"); };
		events.OnAddCalibrationPointEnded += delegate(int code) { Console.WriteLine("calibration point ended ({0})", code); };
		events.OnCalibrationGazeData += delegate(object holder) { Print("calibration gaze", holder); };
		events.OnGazeData += delegate(object holder) { Print("gaze", holder); };

		tracker.Connect("localhost", (int)TetConstants.TetConstants_DefaultServerPort, TetSynchronizationMode.TetSynchronizationMode_Local);
		tracker.AddCalibrationPoint(0.5F, 0.5F, 3, true);
		tracker.StartTracking();
		Thread.Sleep(seconds * 1000);
		tracker.StopTracking();
		tracker.Disconnect();
	}

	static void Print(string what, object holder)
	{
		TetGazeData data = ((ITetGazeDataHolder)holder).GetGazeData();
		Console.WriteLine("{0} {1}.{2:D6}: x={3:F3} y={4:F3}", what, data.timestamp_sec, data.timestamp_microsec, data.x_gazepos_lefteye, data.y_gazepos_lefteye);
	}
}
