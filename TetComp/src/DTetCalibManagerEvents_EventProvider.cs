/*
 * Receives the calibration manager's COM notifications and hands them to .NET delegates. The sink
 * helper implements the COM event interface. The provider creates one helper per subscribed
 * handler, fills only that event's field and advises the helper on the connection point found by
 * Init. The COM source calls every advised helper for each notification, so each helper forwards
 * only the event whose field it holds and ignores the rest. Handlers are removed by delegate
 * equality, and when the last helper goes the connection point is released, so the next
 * subscription looks it up again.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace TetComp
{
	/// <summary>
	/// COM sink that the calibration manager calls back through; the provider sets one delegate on
	/// each instance after Advise.
	/// </summary>
	[TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public sealed class DTetCalibManagerEvents_SinkHelper : DTetCalibManagerEvents
	{
		/// <summary>
		/// The delegate fields are public so the provider can set and compare them; a null field
		/// means this helper drops the matching notification.
		/// </summary>
		public DTetCalibManagerEvents_OnPointProcessedEventHandler m_OnPointProcessedDelegate;
		public DTetCalibManagerEvents_OnCalibrationProcessEndedEventHandler m_OnCalibrationProcessEndedDelegate;
		public DTetCalibManagerEvents_OnCalibrationSetEventHandler m_OnCalibrationSetDelegate;
		public DTetCalibManagerEvents_OnCalibPointsChangedEventHandler m_OnCalibPointsChangedDelegate;
		public DTetCalibManagerEvents_OnRecalibPointsChangedEventHandler m_OnRecalibPointsChangedDelegate;
		public DTetCalibManagerEvents_OnRemovePointsChangedEventHandler m_OnRemovePointsChangedDelegate;
		/// <summary>
		/// Cookie returned by Advise for this helper; Unadvise needs the same value to disconnect
		/// it.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// Passes the point value through unchanged; with no delegate set, the call returns without
		/// doing anything.
		/// </summary>
		public void OnPointProcessed(int point)
		{
			if (m_OnPointProcessedDelegate != null)
				m_OnPointProcessedDelegate.Invoke(point);
		}
		/// <summary>
		/// Forwards the result code as an int without interpreting it.
		/// </summary>
		public void OnCalibrationProcessEnded(int result)
		{
			if (m_OnCalibrationProcessEndedDelegate != null)
				m_OnCalibrationProcessEndedDelegate.Invoke(result);
		}
		/// <summary>
		/// The remaining notifications carry no arguments and just invoke their delegate when one
		/// is set.
		/// </summary>
		public void OnCalibrationSet()
		{
			if (m_OnCalibrationSetDelegate != null)
				m_OnCalibrationSetDelegate.Invoke();
		}
		public void OnCalibPointsChanged()
		{
			if (m_OnCalibPointsChangedDelegate != null)
				m_OnCalibPointsChangedDelegate.Invoke();
		}
		public void OnRecalibPointsChanged()
		{
			if (m_OnRecalibPointsChangedDelegate != null)
				m_OnRecalibPointsChangedDelegate.Invoke();
		}
		public void OnRemovePointsChanged()
		{
			if (m_OnRemovePointsChangedDelegate != null)
				m_OnRemovePointsChangedDelegate.Invoke();
		}
		/// <summary>
		/// Starts with no cookie and no delegates; if Advise then throws in an add_ method, the
		/// helper is never added to the list.
		/// </summary>
		internal DTetCalibManagerEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnPointProcessedDelegate = null;
			m_OnCalibrationProcessEndedDelegate = null;
			m_OnCalibrationSetDelegate = null;
			m_OnCalibPointsChangedDelegate = null;
			m_OnRecalibPointsChangedDelegate = null;
			m_OnRemovePointsChangedDelegate = null;
		}
	}

	internal sealed partial class DTetCalibManagerEvents_EventProvider
     : TetComp.DTetCalibManagerEvents_Event, System.IDisposable
    {
		
		private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds one sink helper per live subscription across all six events; it is null until the
        /// first add and again after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Doubles as the initialised flag: each add_ method calls Init while this is null.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the connection point for the calibration event interface by its interface id and
        /// creates a fresh helper list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pCP = null;
            Guid tmp_guid = new Guid(0x6a4293cb,0xa45d,0x403c,0xa2,0x17,0x58,0x9f,0x2e,0x89,0x87,0x4f);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pCP);
            m_ConnectionPoint = (IConnectionPoint) pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribes one handler: Init runs on first use, a new helper is advised on the
        /// connection point, its cookie and handler are stored, then the helper is listed. Adding
        /// the same handler twice makes two helpers, so it is invoked twice per notification.
        /// </summary>
        public void add_OnPointProcessed(TetComp.DTetCalibManagerEvents_OnPointProcessedEventHandler handler)
        {
            // Locking the provider keeps Init, Advise and the list update from interleaving with
            // other adds or removes on the same provider.
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                TetComp.DTetCalibManagerEvents_SinkHelper helper = new TetComp.DTetCalibManagerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnPointProcessedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Drops the first helper whose point-processed delegate equals handler and unadvises its
        /// cookie; a handler that was never added, or a null list, leaves everything as it was.
        /// </summary>
        public void remove_OnPointProcessed(TetComp.DTetCalibManagerEvents_OnPointProcessedEventHandler handler)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    // The count is read before RemoveAt, and the loop always breaks right after a
                    // removal, so the shifted indices are never read.
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cEventSinks; ++index)
                    {
                        TetComp.DTetCalibManagerEvents_SinkHelper eventSink = (TetComp.DTetCalibManagerEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if (eventSink.m_OnPointProcessedDelegate != null && eventSink.m_OnPointProcessedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // With cEventSinks at 1 the list is now empty, so the connection point
                            // is released and both fields are cleared; with two helpers, removing
                            // one leaves the point open.
                            if (cEventSinks > 1)
                                break;
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as add_OnPointProcessed, with the handler stored in the calibration-ended
        /// field of its own helper.
        /// </summary>
        public void add_OnCalibrationProcessEnded(TetComp.DTetCalibManagerEvents_OnCalibrationProcessEndedEventHandler handler)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                TetComp.DTetCalibManagerEvents_SinkHelper helper = new TetComp.DTetCalibManagerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnCalibrationProcessEndedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Only helpers holding a calibration-ended delegate can match; helpers for the other
        /// events are skipped by the null check.
        /// </summary>
        public void remove_OnCalibrationProcessEnded(TetComp.DTetCalibManagerEvents_OnCalibrationProcessEndedEventHandler handler)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cEventSinks; ++index)
                    {
                        TetComp.DTetCalibManagerEvents_SinkHelper eventSink = (TetComp.DTetCalibManagerEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if (eventSink.m_OnCalibrationProcessEndedDelegate != null && eventSink.m_OnCalibrationProcessEndedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // The last-helper check counts helpers for all six events, so the
                            // connection point stays open while any of them is still subscribed.
                            if (cEventSinks > 1)
                                break;
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a no-argument handler the same way; each call advises a separate helper on
        /// the one shared connection point.
        /// </summary>
        public void add_OnCalibrationSet(TetComp.DTetCalibManagerEvents_OnCalibrationSetEventHandler handler)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                TetComp.DTetCalibManagerEvents_SinkHelper helper = new TetComp.DTetCalibManagerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnCalibrationSetDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removing a calibration-set handler also releases the connection point if its helper was
        /// the last one of any kind.
        /// </summary>
        public void remove_OnCalibrationSet(TetComp.DTetCalibManagerEvents_OnCalibrationSetEventHandler handler)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cEventSinks; ++index)
                    {
                        TetComp.DTetCalibManagerEvents_SinkHelper eventSink = (TetComp.DTetCalibManagerEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if (eventSink.m_OnCalibrationSetDelegate != null && eventSink.m_OnCalibrationSetDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            if (cEventSinks > 1)
                                break;
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a calib-points-changed handler with its own helper and cookie.
        /// </summary>
        public void add_OnCalibPointsChanged(TetComp.DTetCalibManagerEvents_OnCalibPointsChangedEventHandler handler)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                TetComp.DTetCalibManagerEvents_SinkHelper helper = new TetComp.DTetCalibManagerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnCalibPointsChangedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Scans in insertion order, so when the same handler was added twice, the earlier helper
        /// is unadvised first.
        /// </summary>
        public void remove_OnCalibPointsChanged(TetComp.DTetCalibManagerEvents_OnCalibPointsChangedEventHandler handler)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cEventSinks; ++index)
                    {
                        TetComp.DTetCalibManagerEvents_SinkHelper eventSink = (TetComp.DTetCalibManagerEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if (eventSink.m_OnCalibPointsChangedDelegate != null && eventSink.m_OnCalibPointsChangedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            if (cEventSinks > 1)
                                break;
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a recalib-points-changed handler; until the first add on any event, Init has
        /// not run and the provider holds no connection point.
        /// </summary>
        public void add_OnRecalibPointsChanged(TetComp.DTetCalibManagerEvents_OnRecalibPointsChangedEventHandler handler)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                TetComp.DTetCalibManagerEvents_SinkHelper helper = new TetComp.DTetCalibManagerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnRecalibPointsChangedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one recalib-points-changed subscription; other subscriptions of the same handler
        /// stay advised.
        /// </summary>
        public void remove_OnRecalibPointsChanged(TetComp.DTetCalibManagerEvents_OnRecalibPointsChangedEventHandler handler)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cEventSinks; ++index)
                    {
                        TetComp.DTetCalibManagerEvents_SinkHelper eventSink = (TetComp.DTetCalibManagerEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if (eventSink.m_OnRecalibPointsChangedDelegate != null && eventSink.m_OnRecalibPointsChangedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            if (cEventSinks > 1)
                                break;
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a remove-points-changed handler, the last of the six events this provider
        /// exposes.
        /// </summary>
        public void add_OnRemovePointsChanged(TetComp.DTetCalibManagerEvents_OnRemovePointsChangedEventHandler handler)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                TetComp.DTetCalibManagerEvents_SinkHelper helper = new TetComp.DTetCalibManagerEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnRemovePointsChangedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// After the final removal both fields are null, so a later remove on any event returns at
        /// the list check and a later add runs Init again.
        /// </summary>
        public void remove_OnRemovePointsChanged(TetComp.DTetCalibManagerEvents_OnRemovePointsChangedEventHandler handler)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cEventSinks; ++index)
                    {
                        TetComp.DTetCalibManagerEvents_SinkHelper eventSink = (TetComp.DTetCalibManagerEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if (eventSink.m_OnRemovePointsChangedDelegate != null && eventSink.m_OnRemovePointsChangedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            if (cEventSinks > 1)
                                break;
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Only stores the container; no COM call happens until the first add.
		/// </summary>
		public DTetCalibManagerEvents_EventProvider(object container)
  		{
        	// The cast throws InvalidCastException if the object does not implement
        	// IConnectionPointContainer.
        	m_ConnectionPointContainer = (IConnectionPointContainer) container;
  		}

		/// <summary>
		/// Runs Finalize through reflection (C# does not allow calling it), then tells the runtime not to call it again.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}

}
