/*
 * Checks the TetComp COM event wiring against StandInTracker. Each _Event interface names its
 * provider class in ComEventInterfaceAttribute, and that provider is created on the tracker by
 * reflection to reach the handlers. Connected returns a tracker connected to localhost on the
 * default port in local sync mode. Each test adds or removes handlers, drives tracking or
 * calibration, and checks which handlers ran and in what order. One test checks that HRESULT
 * values map to their TetHResults names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using TetComp;
using TrackerStandIn;
using Xunit;

namespace EdgeWrite.Tests
{
	public class InteropTests
	{
		// The provider that the _Event interface names, created on the tracker as the runtime does.
		static T Provider<T>(object tracker)
		{
			ComEventInterfaceAttribute attr = (ComEventInterfaceAttribute)typeof(T).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
			// The provider's constructor may be non-public, hence NonPublic in the flags. The
			// tracker is its only argument.
			return (T)Activator.CreateInstance(attr.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { tracker }, null);
		}

		static StandInTracker Connected()
		{
			StandInTracker tracker = new StandInTracker();
			tracker.Connect("localhost", (int)TetConstants.TetConstants_DefaultServerPort, TetSynchronizationMode.TetSynchronizationMode_Local);
			return tracker;
		}

		[Fact]
		public void GazeAndTrackingEventsArriveUntilTheHandlerIsRemoved()
		{
			StandInTracker tracker = Connected();
			DTetClientEvents_Event events = Provider<DTetClientEvents_Event>(tracker);
			List<string> seen = new List<string>();
			int samples = 0;
			// Samples are counted with Interlocked and awaited through an event, since gaze
			// handlers may run on a thread other than the test's.
			ManualResetEvent gazed = new ManualResetEvent(false);
			DTetClientEvents_OnGazeDataEventHandler onGaze = delegate(object holder)
			{
				((ITetGazeDataHolder)holder).GetGazeData();
				Interlocked.Increment(ref samples);
				gazed.Set();
			};
			events.OnTrackingStarted += delegate { seen.Add("started"); };
			events.OnTrackingStopped += delegate(int code) { seen.Add("stopped"); };
			events.OnGazeData += onGaze;

			tracker.StartTracking();
			Assert.True(gazed.WaitOne(10000));
			// After removal, five sample times pass with tracking still on. An unchanged count
			// shows no further gaze call reached the handler.
			events.OnGazeData -= onGaze;
			int after = samples;
			Thread.Sleep(5 * StandInTracker.SampleTime);
			tracker.StopTracking();

			Assert.Equal(after, samples);
			// Started and stopped each arrive once, in that order.
			Assert.Equal(new[] { "started", "stopped" }, seen);
		}

		[Fact]
		public void CalibrationPointEventsBracketItsSamples()
		{
			StandInTracker tracker = Connected();
			_ITetClientEvents_Event events = Provider<_ITetClientEvents_Event>(tracker);
			List<string> seen = new List<string>();
			events.add_OnAddCalibrationPointStarted(delegate { seen.Add("started"); });
			events.add_OnCalibrationGazeData(delegate(ref TetGazeData data) { seen.Add("sample"); });
			events.add_OnAddCalibrationPointEnded(delegate(int code) { seen.Add("ended"); });

			tracker.AddCalibrationPoint(0.5F, 0.5F, 2, true);

			// Exactly two calibration samples must arrive between the point's start and end
			// events.
			Assert.Equal(new[] { "started", "sample", "sample", "ended" }, seen);
		}

		[Fact]
		public void AFailedCallsCodeNamesItsOwnError()
		{
			// 0x80040287 is above int.MaxValue, so the cast to int must be unchecked to give the
			// negative HRESULT.
			Assert.Equal(TetHResults.ITF_E_CLIENT_TRACKING, (TetHResults)unchecked((int)0x80040287));
			Assert.Equal("ITF_E_CLIENT_ASYNCSTATE", ((TetHResults)unchecked((int)0x80040285)).ToString());
		}

		[Fact]
		public void EachAddIsItsOwnRegistrationAndEachRemoveUndoesOne()
		{
			StandInTracker tracker = Connected();
			_ITetClientEvents_Event events = Provider<_ITetClientEvents_Event>(tracker);
			int calls = 0;
			_ITetClientEvents_OnAddCalibrationPointStartedEventHandler handler = delegate { calls++; };
			// A handler on another event must not change the counts below.
			events.add_OnTrackingStarted(delegate { });
			events.add_OnAddCalibrationPointStarted(handler);
			// Adding the same handler twice makes two registrations, so one calibration point
			// calls it twice.
			events.add_OnAddCalibrationPointStarted(handler);
			// a handler that was never added, or was added for another event, removes nothing
			events.remove_OnAddCalibrationPointStarted(delegate { });
			events.remove_OnTrackingStopped(delegate(int code) { });

			tracker.AddCalibrationPoint(0.5F, 0.5F, 0, true);
			Assert.Equal(2, calls);

			// One remove undoes one registration: the next point calls it once more, for a total
			// of 3.
			events.remove_OnAddCalibrationPointStarted(handler);
			tracker.AddCalibrationPoint(0.5F, 0.5F, 0, true);
			Assert.Equal(3, calls);
		}
	}
}
