/*
 * Turns .NET event subscriptions into COM connection-point advisories on the tracker client. Every
 * add accessor looks up the connection point through Init when needed, creates a fresh
 * DTetClientEvents_SinkHelper, advises it, stores the returned cookie and the single handler in
 * that sink, and keeps the sink in m_aEventSinkHelpers. Every remove accessor finds the first sink
 * whose field for that same event equals the handler and unadvises it by cookie. When that sink
 * was the last one, the remove releases the connection point so the next add starts over. All
 * accessors lock on the instance, which guards the fields they share.
 */
namespace TetComp
{
    internal sealed partial class DTetClientEvents_EventProvider : global::TetComp.DTetClientEvents_Event, global::System.IDisposable
    {
        /// <summary>
        /// OnGazeData shows the pattern all eight events share; the other accessors differ only in
        /// which sink field they set and compare.
        /// </summary>
        public event global::TetComp.DTetClientEvents_OnGazeDataEventHandler? OnGazeData
        {
            add
            {
                // Locking on this serialises adds and removes from any thread, so another accessor
                // of this instance never sees the list and connection point half-updated.
                lock (this)
                {
                    // The connection point is null before the first subscription and again after
                    // the last one is removed; Init then fetches it and creates a new empty sink
                    // list.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }

                    // A new sink per subscription gives each handler its own advisory and cookie.
                    // Subscribing the same handler twice yields two sinks and two Advise calls.
                    global::TetComp.DTetClientEvents_SinkHelper oEventSinkHelper = new();
                    int dwCookie = 0;
                    // Advise registers the sink with the connection point and hands back the
                    // cookie that identifies this registration for Unadvise later. If Advise
                    // throws, the sink is never added to the list.
                    this.m_ConnectionPoint.Advise(oEventSinkHelper, out dwCookie);
                    oEventSinkHelper.m_dwCookie = dwCookie;
                    // Only this one delegate field is set on the sink; its other handler fields
                    // are not touched here.
                    oEventSinkHelper.m_OnGazeDataDelegate = value;
                    this.m_aEventSinkHelpers.Add(oEventSinkHelper);
                }
            }

            remove
            {
                lock (this)
                {
                    // Null means nothing is subscribed, either because there was no add yet or
                    // because the last sink was removed, so there is nothing to unadvise.
                    if (this.m_aEventSinkHelpers == null)
                    {
                        return;
                    }

                    int i = 0;
                    // count is read once before the loop; because the loop breaks right after
                    // RemoveAt, the stale bound is never used past a removal.
                    int count = this.m_aEventSinkHelpers.Count;
                    while (i < count)
                    {
                        global::TetComp.DTetClientEvents_SinkHelper oEventSinkHelper = (global::TetComp.DTetClientEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Only sinks whose OnGazeData field equals the handler match, so a handler
                        // subscribed to a different event is not removed here even if it is the
                        // same delegate. Delegate Equals compares target and method, so an equal
                        // but separately created delegate also matches. A null or unknown handler
                        // matches nothing, and the call returns silently.
                        if (oEventSinkHelper.m_OnGazeDataDelegate != null && oEventSinkHelper.m_OnGazeDataDelegate.Equals(value))
                        {
                            // RemoveAt followed by Unadvise with the stored cookie ends this one
                            // registration; other sinks keep theirs.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(oEventSinkHelper.m_dwCookie);
                            // count holds the size before removal, so 1 means the list has just
                            // become empty. For example, with one sink count is 1, the sink is
                            // removed and the connection point is released; with three sinks count
                            // is 3 and the connection point stays.
                            if (count == 1)
                            {
                                // ReleaseComObject drops the runtime wrapper's reference to the
                                // connection point. Both fields are then nulled, so the next add
                                // goes through Init again and the null check at the top of remove
                                // returns early.
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            // Only the first matching sink is removed, so a handler added twice
                            // needs two removes.
                            break;
                        }

                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Same add and remove scheme as OnGazeData, keyed on the sink's
        /// m_OnCalibrationGazeDataDelegate field.
        /// </summary>
        public event global::TetComp.DTetClientEvents_OnCalibrationGazeDataEventHandler? OnCalibrationGazeData
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }

                    global::TetComp.DTetClientEvents_SinkHelper oEventSinkHelper = new();
                    int dwCookie = 0;
                    this.m_ConnectionPoint.Advise(oEventSinkHelper, out dwCookie);
                    oEventSinkHelper.m_dwCookie = dwCookie;
                    oEventSinkHelper.m_OnCalibrationGazeDataDelegate = value;
                    this.m_aEventSinkHelpers.Add(oEventSinkHelper);
                }
            }

            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                    {
                        return;
                    }

                    int i = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    while (i < count)
                    {
                        global::TetComp.DTetClientEvents_SinkHelper oEventSinkHelper = (global::TetComp.DTetClientEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Matching on the calibration gaze field keeps this remove from touching
                        // sinks created for OnGazeData with the same handler.
                        if (oEventSinkHelper.m_OnCalibrationGazeDataDelegate != null && oEventSinkHelper.m_OnCalibrationGazeDataDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(oEventSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }

                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Same scheme, keyed on m_OnPostGazeDataDelegate.
        /// </summary>
        public event global::TetComp.DTetClientEvents_OnPostGazeDataEventHandler? OnPostGazeData
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }

                    global::TetComp.DTetClientEvents_SinkHelper oEventSinkHelper = new();
                    int dwCookie = 0;
                    this.m_ConnectionPoint.Advise(oEventSinkHelper, out dwCookie);
                    oEventSinkHelper.m_dwCookie = dwCookie;
                    oEventSinkHelper.m_OnPostGazeDataDelegate = value;
                    this.m_aEventSinkHelpers.Add(oEventSinkHelper);
                }
            }

            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                    {
                        return;
                    }

                    int i = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    while (i < count)
                    {
                        global::TetComp.DTetClientEvents_SinkHelper oEventSinkHelper = (global::TetComp.DTetClientEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (oEventSinkHelper.m_OnPostGazeDataDelegate != null && oEventSinkHelper.m_OnPostGazeDataDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(oEventSinkHelper.m_dwCookie);
                            // The last-sink release happens in every remove. Removing the final
                            // subscription of any event, not just of this one, therefore releases
                            // the connection point shared by all eight.
                            if (count == 1)
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }

                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Same scheme, keyed on m_OnPostCalibrationGazeDataDelegate.
        /// </summary>
        public event global::TetComp.DTetClientEvents_OnPostCalibrationGazeDataEventHandler? OnPostCalibrationGazeData
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }

                    global::TetComp.DTetClientEvents_SinkHelper oEventSinkHelper = new();
                    int dwCookie = 0;
                    // All events advise on the one shared connection point; each sink is advised
                    // once, for the one event whose field it carries.
                    this.m_ConnectionPoint.Advise(oEventSinkHelper, out dwCookie);
                    oEventSinkHelper.m_dwCookie = dwCookie;
                    oEventSinkHelper.m_OnPostCalibrationGazeDataDelegate = value;
                    this.m_aEventSinkHelpers.Add(oEventSinkHelper);
                }
            }

            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                    {
                        return;
                    }

                    int i = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    while (i < count)
                    {
                        global::TetComp.DTetClientEvents_SinkHelper oEventSinkHelper = (global::TetComp.DTetClientEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (oEventSinkHelper.m_OnPostCalibrationGazeDataDelegate != null && oEventSinkHelper.m_OnPostCalibrationGazeDataDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(oEventSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }

                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Same scheme for OnTrackingStarted, whose handler takes no arguments.
        /// </summary>
        public event global::TetComp.DTetClientEvents_OnTrackingStartedEventHandler? OnTrackingStarted
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }

                    global::TetComp.DTetClientEvents_SinkHelper oEventSinkHelper = new();
                    int dwCookie = 0;
                    this.m_ConnectionPoint.Advise(oEventSinkHelper, out dwCookie);
                    oEventSinkHelper.m_dwCookie = dwCookie;
                    oEventSinkHelper.m_OnTrackingStartedDelegate = value;
                    this.m_aEventSinkHelpers.Add(oEventSinkHelper);
                }
            }

            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                    {
                        return;
                    }

                    int i = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    while (i < count)
                    {
                        global::TetComp.DTetClientEvents_SinkHelper oEventSinkHelper = (global::TetComp.DTetClientEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // As in every remove, the null check comes first, so sinks created by
                        // other events, whose field here was not set, are skipped.
                        if (oEventSinkHelper.m_OnTrackingStartedDelegate != null && oEventSinkHelper.m_OnTrackingStartedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(oEventSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }

                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Same scheme for OnTrackingStopped, whose handler receives the hr value.
        /// </summary>
        public event global::TetComp.DTetClientEvents_OnTrackingStoppedEventHandler? OnTrackingStopped
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }

                    global::TetComp.DTetClientEvents_SinkHelper oEventSinkHelper = new();
                    int dwCookie = 0;
                    this.m_ConnectionPoint.Advise(oEventSinkHelper, out dwCookie);
                    oEventSinkHelper.m_dwCookie = dwCookie;
                    oEventSinkHelper.m_OnTrackingStoppedDelegate = value;
                    this.m_aEventSinkHelpers.Add(oEventSinkHelper);
                }
            }

            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                    {
                        return;
                    }

                    int i = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    while (i < count)
                    {
                        global::TetComp.DTetClientEvents_SinkHelper oEventSinkHelper = (global::TetComp.DTetClientEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (oEventSinkHelper.m_OnTrackingStoppedDelegate != null && oEventSinkHelper.m_OnTrackingStoppedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(oEventSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }

                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Same scheme for OnAddCalibrationPointStarted.
        /// </summary>
        public event global::TetComp.DTetClientEvents_OnAddCalibrationPointStartedEventHandler? OnAddCalibrationPointStarted
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }

                    // Each event gets its own sink even when one handler object listens to several
                    // events.
                    global::TetComp.DTetClientEvents_SinkHelper oEventSinkHelper = new();
                    int dwCookie = 0;
                    this.m_ConnectionPoint.Advise(oEventSinkHelper, out dwCookie);
                    oEventSinkHelper.m_dwCookie = dwCookie;
                    oEventSinkHelper.m_OnAddCalibrationPointStartedDelegate = value;
                    this.m_aEventSinkHelpers.Add(oEventSinkHelper);
                }
            }

            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                    {
                        return;
                    }

                    int i = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    while (i < count)
                    {
                        global::TetComp.DTetClientEvents_SinkHelper oEventSinkHelper = (global::TetComp.DTetClientEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (oEventSinkHelper.m_OnAddCalibrationPointStartedDelegate != null && oEventSinkHelper.m_OnAddCalibrationPointStartedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(oEventSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }

                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Same scheme for OnAddCalibrationPointEnded, the last of the eight events.
        /// </summary>
        public event global::TetComp.DTetClientEvents_OnAddCalibrationPointEndedEventHandler? OnAddCalibrationPointEnded
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }

                    global::TetComp.DTetClientEvents_SinkHelper oEventSinkHelper = new();
                    int dwCookie = 0;
                    this.m_ConnectionPoint.Advise(oEventSinkHelper, out dwCookie);
                    oEventSinkHelper.m_dwCookie = dwCookie;
                    oEventSinkHelper.m_OnAddCalibrationPointEndedDelegate = value;
                    this.m_aEventSinkHelpers.Add(oEventSinkHelper);
                }
            }

            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                    {
                        return;
                    }

                    int i = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    while (i < count)
                    {
                        global::TetComp.DTetClientEvents_SinkHelper oEventSinkHelper = (global::TetComp.DTetClientEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (oEventSinkHelper.m_OnAddCalibrationPointEndedDelegate != null && oEventSinkHelper.m_OnAddCalibrationPointEndedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(oEventSinkHelper.m_dwCookie);
                            if (count == 1)
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }

                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Set once in the constructor and kept for the provider's lifetime; Init asks it for the
        /// connection point each time the sink list has been emptied.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds every live sink across all eight events, in subscription order, and is null until
        /// the first add and after the last remove. Elements are DTetClientEvents_SinkHelper
        /// instances, cast back on each remove.
        /// </summary>
        private global::System.Collections.ArrayList? m_aEventSinkHelpers;
        /// <summary>
        /// The shared connection point for all subscriptions. It and m_aEventSinkHelpers are set
        /// together by Init and cleared together by the last remove.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint? m_ConnectionPoint;
        /// <summary>
        /// The cast throws InvalidCastException at construction if the object does not expose
        /// IConnectionPointContainer, rather than on the first subscription.
        /// </summary>
        public DTetClientEvents_EventProvider(object connectionPointContainer)
        {
            this.m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
        }
        /// <summary>
        /// Called only from add accessors while holding the lock, when m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint? connectionPoint = null;
            // The 16 bytes form the identifier passed to FindConnectionPoint; changing any byte
            // makes the lookup target a different interface.
            global::System.Guid eventsGuid = new global::System.Guid(new byte[] { 0x92, 0x84, 0x5C, 0xE1, 0x37, 0xD7, 0xBD, 0x47, 0x8E, 0xDE, 0x9B, 0x6F, 0x5B, 0xAC, 0x13, 0xA5 });
            // FindConnectionPoint takes the identifier by ref and returns the matching connection
            // point through connectionPoint.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            // A fresh list starts each connection point's set of sinks, so later removes only see
            // sinks advised on it.
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }
        /// <summary>
        /// Runs the Finalize method, looked up on object and invoked on this instance through
        /// reflection, then calls GC.SuppressFinalize to take the instance off the finalization
        /// queue.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).Invoke(this, null);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
