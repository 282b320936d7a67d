/*
 * Delivers the calibration plot's selected-points notification to .NET handlers. Each subscribed
 * handler gets its own sink helper, advised on the plot's connection point, which Init finds on
 * the first subscription. The helper passes the plot object it receives straight to its delegate.
 * Removing the last handler unadvises it and releases the connection point, so the next
 * subscription starts over.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace TetComp
{
	/// <summary>
	/// COM sink for the plot event; it carries one delegate and the cookie needed to disconnect it.
	/// </summary>
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
	public sealed class _ITetCalibPlotEvents_SinkHelper : _ITetCalibPlotEvents
	{
		public _ITetCalibPlotEvents_OnSelectedPointsChangedEventHandler m_OnSelectedPointsChangedDelegate;
		public int m_dwCookie;
		/// <summary>
		/// Hands the plot reference to the delegate unchanged; with no delegate set, the call is
		/// ignored.
		/// </summary>
		public void OnSelectedPointsChanged(TetComp.ITetCalibPlot calibPlot)
		{
			if (m_OnSelectedPointsChangedDelegate != null)
				m_OnSelectedPointsChangedDelegate.Invoke(calibPlot);
		}
		internal _ITetCalibPlotEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnSelectedPointsChangedDelegate = null;
		}
	}

	internal sealed partial class _ITetCalibPlotEvents_EventProvider
     : TetComp._ITetCalibPlotEvents_Event, System.IDisposable
    {
		
		private IConnectionPointContainer m_ConnectionPointContainer;

        private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the plot's connection point by interface id and starts an empty helper list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pCP = null;
            Guid tmp_guid = new Guid(0x147ecf08,0x75be,0x49eb,0x8d,0xf1,0xd6,0xec,0x62,0x0e,0x35,0xcc);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pCP);
            m_ConnectionPoint = (IConnectionPoint) pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call advises a new helper, even for a handler that was already added, so the
        /// handler runs once per add.
        /// </summary>
        public void add_OnSelectedPointsChanged(TetComp._ITetCalibPlotEvents_OnSelectedPointsChangedEventHandler handler)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                TetComp._ITetCalibPlotEvents_SinkHelper helper = new TetComp._ITetCalibPlotEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnSelectedPointsChangedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes only the first matching helper; when it was the only one, the connection point
        /// is released and the fields are cleared, so Init runs again on the next add.
        /// </summary>
        public void remove_OnSelectedPointsChanged(TetComp._ITetCalibPlotEvents_OnSelectedPointsChangedEventHandler handler)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cEventSinks; ++index)
                    {
                        TetComp._ITetCalibPlotEvents_SinkHelper eventSink = (TetComp._ITetCalibPlotEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if (eventSink.m_OnSelectedPointsChangedDelegate != null && eventSink.m_OnSelectedPointsChangedDelegate.Equals(handler))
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

		public _ITetCalibPlotEvents_EventProvider(object container)
  		{
        	m_ConnectionPointContainer = (IConnectionPointContainer) container;
  		}

		/// <summary>
		/// Calls Finalize itself, then stops the runtime from calling it later.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}
}
