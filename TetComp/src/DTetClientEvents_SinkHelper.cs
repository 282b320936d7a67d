/*
 * Receives the tracking client's COM notifications and forwards each one to its matching .NET
 * delegate field when that field is set. The notifications are gaze data, calibration gaze data,
 * post-processed versions of both, tracking start and stop, and calibration point start and end.
 * Unset fields make the helper ignore that notification, and the cookie field holds the value
 * needed to disconnect the sink.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace TetComp
{
	[TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public sealed class DTetClientEvents_SinkHelper : DTetClientEvents
	{
		/// <summary>
		/// The delegate fields are public so whoever advises this helper can set the delegate it
		/// should forward; all of them start null.
		/// </summary>
		public DTetClientEvents_OnGazeDataEventHandler m_OnGazeDataDelegate;
		public DTetClientEvents_OnCalibrationGazeDataEventHandler m_OnCalibrationGazeDataDelegate;
		public DTetClientEvents_OnPostGazeDataEventHandler m_OnPostGazeDataDelegate;
		public DTetClientEvents_OnPostCalibrationGazeDataEventHandler m_OnPostCalibrationGazeDataDelegate;
		public DTetClientEvents_OnTrackingStartedEventHandler m_OnTrackingStartedDelegate;
		public DTetClientEvents_OnTrackingStoppedEventHandler m_OnTrackingStoppedDelegate;
		public DTetClientEvents_OnAddCalibrationPointStartedEventHandler m_OnAddCalibrationPointStartedDelegate;
		public DTetClientEvents_OnAddCalibrationPointEndedEventHandler m_OnAddCalibrationPointEndedDelegate;
		public int m_dwCookie;
		/// <summary>
		/// The gaze payload arrives as a plain object and is passed on without being cast or
		/// inspected here.
		/// </summary>
		public void OnGazeData(object gazeDataHolder)
		{
			if (m_OnGazeDataDelegate != null)
				m_OnGazeDataDelegate.Invoke(gazeDataHolder);
		}
		public void OnCalibrationGazeData(object gazeDataHolder)
		{
			if (m_OnCalibrationGazeDataDelegate != null)
				m_OnCalibrationGazeDataDelegate.Invoke(gazeDataHolder);
		}
		public void OnPostGazeData(object gazeDataHolder)
		{
			if (m_OnPostGazeDataDelegate != null)
				m_OnPostGazeDataDelegate.Invoke(gazeDataHolder);
		}
		public void OnPostCalibrationGazeData(object gazeDataHolder)
		{
			if (m_OnPostCalibrationGazeDataDelegate != null)
				m_OnPostCalibrationGazeDataDelegate.Invoke(gazeDataHolder);
		}
		public void OnTrackingStarted()
		{
			if (m_OnTrackingStartedDelegate != null)
				m_OnTrackingStartedDelegate.Invoke();
		}
		/// <summary>
		/// The stop code and the calibration result are passed on as raw ints.
		/// </summary>
		public void OnTrackingStopped(int stopCode)
		{
			if (m_OnTrackingStoppedDelegate != null)
				m_OnTrackingStoppedDelegate.Invoke(stopCode);
		}
		public void OnAddCalibrationPointStarted()
		{
			if (m_OnAddCalibrationPointStartedDelegate != null)
				m_OnAddCalibrationPointStartedDelegate.Invoke();
		}
		public void OnAddCalibrationPointEnded(int calibResult)
		{
			if (m_OnAddCalibrationPointEndedDelegate != null)
				m_OnAddCalibrationPointEndedDelegate.Invoke(calibResult);
		}
		/// <summary>
		/// The cookie starts at 0 and every delegate at null until a subscriber fills them in.
		/// </summary>
		internal DTetClientEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnGazeDataDelegate = null;
			m_OnCalibrationGazeDataDelegate = null;
			m_OnPostGazeDataDelegate = null;
			m_OnPostCalibrationGazeDataDelegate = null;
			m_OnTrackingStartedDelegate = null;
			m_OnTrackingStoppedDelegate = null;
			m_OnAddCalibrationPointStartedDelegate = null;
			m_OnAddCalibrationPointEndedDelegate = null;
		}
	}
}
