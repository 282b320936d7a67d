/*
 * Stand-in for the eye tracker and its COM server (a device this machine lacks): a managed tracker
 * client that answers FindConnectionPoint for the client's two event interfaces, keeps the sinks
 * that Advise hands it, and calls them. While tracking, it sends a gaze sample every SampleTime
 * milliseconds whose gaze position, for both eyes, is this machine's pointer as a fraction of the
 * screen; AddCalibrationPoint sends the calibration samples for a point between its started and
 * ended notifications.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Windows.Forms;
using TetComp;

namespace TrackerStandIn
{
	public class StandInTracker : IConnectionPointContainer, ITetClient
	{
		private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
		public const int SampleTime = 20;

		private ConnectionPoint _dispatchEvents;
		private ConnectionPoint _events;
		private System.Threading.Timer _timer;
		private bool _connected;

		public StandInTracker()
		{
			_dispatchEvents = new ConnectionPoint(this, typeof(DTetClientEvents).GUID);
			_events = new ConnectionPoint(this, typeof(_ITetClientEvents).GUID);
		}

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			if (riid == _dispatchEvents.Iid)
				ppCP = _dispatchEvents;
			else if (riid == _events.Iid)
				ppCP = _events;
			else
				throw new COMException("No such connection point", CONNECT_E_NOCONNECTION);
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
		{
			throw new NotImplementedException();
		}

		public void Connect(string bstrServerAddress, int portNumber, TetSynchronizationMode syncMode)
		{
			_connected = true;
		}

		public void Disconnect()
		{
			StopTracking();
			_connected = false;
		}

		public void StartTracking()
		{
			if (!_connected)
				throw new COMException("Not connected to the tracking server");
			if (_timer != null)
				return;
			Notify(delegate(DTetClientEvents sink) { sink.OnTrackingStarted(); }, delegate(_ITetClientEvents sink) { sink.OnTrackingStarted(); });
			_timer = new System.Threading.Timer(delegate { SendGaze(false); }, null, 0, SampleTime);
		}

		public void StopTracking()
		{
			if (_timer == null)
				return;
			_timer.Dispose();
			_timer = null;
			Notify(delegate(DTetClientEvents sink) { sink.OnTrackingStopped(0); }, delegate(_ITetClientEvents sink) { sink.OnTrackingStopped(0); });
		}

		/// <summary>Sends numGoodSamples calibration samples for the point; the gaze is the pointer.</summary>
		public void AddCalibrationPoint(float x, float y, int numGoodSamples, bool block)
		{
			if (!_connected)
				throw new COMException("Not connected to the tracking server");
			Notify(delegate(DTetClientEvents sink) { sink.OnAddCalibrationPointStarted(); }, delegate(_ITetClientEvents sink) { sink.OnAddCalibrationPointStarted(); });
			for (int i = 0; i < numGoodSamples; i++)
				SendGaze(true);
			Notify(delegate(DTetClientEvents sink) { sink.OnAddCalibrationPointEnded(0); }, delegate(_ITetClientEvents sink) { sink.OnAddCalibrationPointEnded(0); });
		}

		/// <summary>Calls every sink advised on either event interface.</summary>
		private void Notify(Action<DTetClientEvents> dispatchSink, Action<_ITetClientEvents> sink)
		{
			foreach (object s in _dispatchEvents.Sinks)
				dispatchSink((DTetClientEvents)s);
			foreach (object s in _events.Sinks)
				sink((_ITetClientEvents)s);
		}

		private void SendGaze(bool calibration)
		{
			System.Drawing.Rectangle screen = Screen.PrimaryScreen.Bounds;
			System.Drawing.Point pt = Control.MousePosition;
			long micro = (DateTime.UtcNow - new DateTime(1970, 1, 1)).Ticks / 10; // since 1970
			TetGazeData data = new TetGazeData();
			data.timestamp_sec = (int)(micro / 1000000);
			data.timestamp_microsec = (int)(micro % 1000000);
			data.x_gazepos_lefteye = data.x_gazepos_righteye = (pt.X - screen.X) / (float)screen.Width;
			data.y_gazepos_lefteye = data.y_gazepos_righteye = (pt.Y - screen.Y) / (float)screen.Height;
			Notify(delegate(DTetClientEvents sink)
			{
				GazeDataHolder holder = new GazeDataHolder();
				holder.SetGazeData(ref data);
				if (calibration)
					sink.OnCalibrationGazeData(holder);
				else
					sink.OnGazeData(holder);
			}, delegate(_ITetClientEvents sink)
			{
				TetGazeData copy = data;
				if (calibration)
					sink.OnCalibrationGazeData(ref copy);
				else
					sink.OnGazeData(ref copy);
			});
		}
	}

	/// <summary>One of the tracker's connection points: the sinks advised on one event interface.</summary>
	internal class ConnectionPoint : IConnectionPoint
	{
		private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
		private IConnectionPointContainer _container;
		private Dictionary<int, object> _sinks = new Dictionary<int, object>();
		private int _nextCookie = 1;
		public readonly Guid Iid;

		public ConnectionPoint(IConnectionPointContainer container, Guid iid)
		{
			_container = container;
			Iid = iid;
		}

		/// <summary>A copy of the advised sinks, so a handler may unadvise while they are called.</summary>
		public object[] Sinks
		{
			get { lock (_sinks) { return new List<object>(_sinks.Values).ToArray(); } }
		}

		public void GetConnectionInterface(out Guid pIID)
		{
			pIID = Iid;
		}

		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
		{
			ppCPC = _container;
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			lock (_sinks)
			{
				pdwCookie = _nextCookie++;
				_sinks.Add(pdwCookie, pUnkSink);
			}
		}

		public void Unadvise(int dwCookie)
		{
			lock (_sinks)
			{
				if (!_sinks.Remove(dwCookie))
					throw new COMException("No such connection", CONNECT_E_NOCONNECTION);
			}
		}

		public void EnumConnections(out IEnumConnections ppEnum)
		{
			throw new NotImplementedException();
		}
	}

	/// <summary>A gaze sample as an object, as the dispatch gaze-data events pass it.</summary>
	public class GazeDataHolder : TetGazeDataHolder
	{
		private TetGazeData _data;

		public void SetGazeData(ref TetGazeData pGazeData)
		{
			_data = pGazeData;
		}

		public TetGazeData GetGazeData()
		{
			return _data;
		}
	}
}
