/*
 * Connects .NET handlers for the tracker's stop notification to a COM source through its
 * connection point. The provider looks up the connection point lazily on the first subscription.
 * Each subscribed handler gets its own sink helper, advised with its own cookie and kept in a
 * list. Removing the last helper unadvises it, releases the connection point and clears the state,
 * so a later subscription starts again from Init. Adds and removes lock on the provider itself.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace TetComp
{
	internal sealed partial class _ITetTrackStatusEvents_EventProvider
     : TetComp._ITetTrackStatusEvents_Event, System.IDisposable
    {
		
		/// <summary>
		/// The COM object passed to the constructor; in this class it is used only to look up the
		/// connection point.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

        private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the event interface's connection point by its interface id and starts an empty
        /// helper list; add_OnStopped calls it whenever no connection point is held.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pCP = null;
            Guid tmp_guid = new Guid(0xe37e908b,0x7043,0x4fff,0xb9,0xae,0xc7,0x66,0xb6,0xaf,0xd1,0x6d);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pCP);
            m_ConnectionPoint = (IConnectionPoint) pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_OnStopped(TetComp._ITetTrackStatusEvents_OnStoppedEventHandler handler)
        {
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                TetComp._ITetTrackStatusEvents_SinkHelper helper = new TetComp._ITetTrackStatusEvents_SinkHelper();
                int cookie;
                // Advise returns the cookie that Unadvise needs later, so the cookie is stored on
                // the helper.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnStoppedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        public void remove_OnStopped(TetComp._ITetTrackStatusEvents_OnStoppedEventHandler handler)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cEventSinks; ++index)
                    {
                        TetComp._ITetTrackStatusEvents_SinkHelper eventSink = (TetComp._ITetTrackStatusEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if (eventSink.m_OnStoppedDelegate != null && eventSink.m_OnStoppedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                            // cEventSinks was read before RemoveAt, so a value of 1 means the list
                            // is now empty; with two helpers, removing one gives 2 here and the
                            // connection point stays open.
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

		public _ITetTrackStatusEvents_EventProvider(object container)
  		{
        	m_ConnectionPointContainer = (IConnectionPointContainer) container;
  		}

		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}
}
