/*
 * Relays notifications from a gaze-tracking COM component to .NET delegates through the COM
 * connection-point mechanism. Each event provider holds the component's connection-point container
 * and finds its connection point the first time a handler is added. Every add call creates a new
 * sink helper, registers it with Advise and keeps it in a list together with its cookie. The
 * component then calls the helper's interface methods, and the helper invokes its stored delegate.
 * A remove call unregisters the first helper whose delegate matches, and the provider releases the
 * connection point once its last helper is gone.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;

namespace TetComp
{
	internal sealed partial class _ITetCalibProcEvents_EventProvider : 
	TetComp._ITetCalibProcEvents_Event,
		System.IDisposable
	{
		/// <summary>
		/// Set once by the constructor and read only by Init. It stays in place after the
		/// connection point is released, so a later add can find the point again.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper for each add call, whichever event it was for. It is null before
		/// the first add and again after the last remove, and it is non-null exactly while
		/// m_ConnectionPoint is.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means there is no active registration; the add methods test this field to decide
		/// whether Init must run first.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Runs only from the add methods, inside their lock, and only while m_ConnectionPoint is
		/// null. At that point no helpers are registered, so replacing the list with a new empty
		/// one loses nothing.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			System.Guid g;
			// Guid(byte[]) requires exactly 16 bytes. The resulting identifier chooses which of
			// the container's connection points is returned.
			g = new System.Guid(new byte[] { 0x83, 0x69, 0x6C, 0xF3, 0xAA, 0x90, 0x5E, 0x4A, 0x92, 0x12, 0x0C, 0x00, 0xB5, 0x09, 0xB7, 0xFD });
			// Use g to locate the IConnectionPoint interface.
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			// The point is used as returned; its interface identity is not checked.
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) (pCP);
			// Create an ArrayList for storing the helpers.
			m_aEventSinkHelpers = new ArrayList();
		}
		/// <summary>
		/// Each call adds a separate registration, even for a delegate already added. Adding the
		/// same delegate twice makes it run twice per notification and needs two removes to undo.
		/// </summary>
		public void add_OnCalibrationEnd(_ITetCalibProcEvents_OnCalibrationEndEventHandler pDelegate)
		{
			// Add and remove both lock on the provider, so the helper list and the
			// connection-point field are never changed by two threads at once.
			lock(this)
			{
				System.Object objTemp;
				int cookie;
				TetComp._ITetCalibProcEvents_SinkHelper helper;
				// Lazily connects on the first add, or on the first add after the last remove
				// released the point.
				if (m_ConnectionPoint == null)
					Init();
				helper = new TetComp._ITetCalibProcEvents_SinkHelper();
				// The component calls the helper from here on, and the cookie it returns is the
				// only handle Unadvise accepts. A notification that arrives before the delegate is
				// assigned on the next lines meets the helper's null check and is not forwarded.
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				// Only this delegate is set on the new helper, so the helper forwards only this
				// one event kind.
				helper.m_OnCalibrationEndDelegate = pDelegate;
				objTemp = helper;
				// If Advise threw, execution never reaches this line and the list is left
				// unchanged.
				m_aEventSinkHelpers.Add(objTemp);
			}
		}
		/// <summary>
		/// Removes at most one registration: the first helper, in add order, whose OnCalibrationEnd
		/// delegate equals pDelegate. If there is no match, or pDelegate is null, nothing changes,
		/// because Delegate.Equals returns false for null.
		/// </summary>
		public void remove_OnCalibrationEnd(_ITetCalibProcEvents_OnCalibrationEndEventHandler pDelegate)
		{
			lock(this)
			{
				// Null means nothing was ever added or everything was already removed, so the call
				// is a no-op.
				if (m_aEventSinkHelpers != null)
				{
					TetComp._ITetCalibProcEvents_SinkHelper helper;
					int helperIndex;
					int cookie;
					object objectIndex;

					// Records the count before removal; the release test below relies on this
					// earlier value.
					objectIndex = m_aEventSinkHelpers.Count;
					for (helperIndex = 0; (helperIndex < (int) objectIndex); helperIndex++)
					{
						helper = (TetComp._ITetCalibProcEvents_SinkHelper) m_aEventSinkHelpers[helperIndex];
						// Helpers added for the other event kind have a null field here and are
						// skipped. Delegate equality compares the target and method, so a new
						// delegate built from the same method and object still matches.
						if ((helper.m_OnCalibrationEndDelegate != null) && (helper.m_OnCalibrationEndDelegate.Equals(pDelegate)))
						{
							// Breaking right after RemoveAt keeps the loop from reading indexes
							// that have shifted down.
							m_aEventSinkHelpers.RemoveAt(helperIndex);
							cookie = helper.m_dwCookie;
							// Stops the component calling this helper; the cookie came from the
							// Advise call in the matching add.
							m_ConnectionPoint.Unadvise(cookie);
							// With two helpers, one for each event kind, the first remove sees a
							// count of 2 and keeps the connection. The second sees 1, releases the
							// point and sets both fields to null.
							if ((int) objectIndex == 1)
							{
								// Releases the runtime callable wrapper's reference to the
								// connection point; the next add gets a fresh one through Init.
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern as add_OnCalibrationEnd: a new helper, a new Advise cookie, and only the
		/// key-down delegate set on it.
		/// </summary>
		public void add_OnKeyDown(_ITetCalibProcEvents_OnKeyDownEventHandler pDelegate)
		{
			lock(this)
			{
				System.Object objTemp;
				int cookie;
				TetComp._ITetCalibProcEvents_SinkHelper helper;
				if (m_ConnectionPoint == null)
					Init();
				// Key-down helpers share the list with calibration-end helpers, so both kinds
				// count toward keeping the connection open.
				helper = new TetComp._ITetCalibProcEvents_SinkHelper();
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnKeyDownDelegate = pDelegate;
				objTemp = helper;
				m_aEventSinkHelpers.Add(objTemp);
			}
		}
		/// <summary>
		/// Matches on the key-down delegate field only; a calibration-end registration that uses
		/// the same method cannot be removed here.
		/// </summary>
		public void remove_OnKeyDown(_ITetCalibProcEvents_OnKeyDownEventHandler pDelegate)
		{
			lock(this)
			{
				if (m_aEventSinkHelpers != null)
				{
					TetComp._ITetCalibProcEvents_SinkHelper helper;
					int helperIndex;
					int cookie;
					object objectIndex;

					// The count covers helpers of both event kinds, so removing the last key-down
					// handler does not release the point while a calibration-end handler remains.
					objectIndex = m_aEventSinkHelpers.Count;
					for (helperIndex = 0; (helperIndex < (int) objectIndex); helperIndex++)
					{
						helper = (TetComp._ITetCalibProcEvents_SinkHelper) m_aEventSinkHelpers[helperIndex];
						if ((helper.m_OnKeyDownDelegate != null) && (helper.m_OnKeyDownDelegate.Equals(pDelegate)))
						{
							m_aEventSinkHelpers.RemoveAt(helperIndex);
							cookie = helper.m_dwCookie;
							m_ConnectionPoint.Unadvise(cookie);
							// True only when this helper was the last one in the list.
							if ((int) objectIndex == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		#region constructor
		/// <summary>
		/// Only casts and stores the container; no connection is made until the first add. The cast
		/// throws InvalidCastException if the object does not implement IConnectionPointContainer.
		/// </summary>
		public _ITetCalibProcEvents_EventProvider(System.Object ConnectionPointContainer)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ConnectionPointContainer;
		}
		#endregion

        #region IDisposable Members
        public void Dispose() {
            // Reflection finds the non-public instance method named Finalize on the runtime type
            // and calls it directly. SuppressFinalize then stops the garbage collector from
            // running the finalizer again.
            GetType().GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
        #endregion
	}

    /// <summary>
    /// ClassInterfaceType.None means COM sees the helper only through the event interface it
    /// implements; FHidden marks the type as hidden in the type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class DTetTrackStatusEvents_SinkHelper : DTetTrackStatusEvents
    {
        /// <summary>
        /// Left null until a provider assigns it; while it is null, OnStopped does nothing.
        /// </summary>
        public DTetTrackStatusEvents_OnStoppedEventHandler m_OnStoppedDelegate;
        /// <summary>
        /// Zero until the provider stores the value that Advise returned.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The flags value goes to the handler unchanged; its meaning is not interpreted here.
        /// </summary>
        public void OnStopped(int lFlags) {
            if (m_OnStoppedDelegate != null)
                m_OnStoppedDelegate(lFlags);
        }

        /// <summary>
        /// Internal, so only code in this assembly can create helpers.
        /// </summary>
        internal DTetTrackStatusEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnStoppedDelegate = null;
        }
    }

    #region IDTetTrackStatusEvents_EventProvider 

    internal sealed partial class DTetTrackStatusEvents_EventProvider : 
    TetComp.DTetTrackStatusEvents_Event,
        System.IDisposable
    {
        /// <summary>
        /// Used only by Init to find this provider's single connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One entry per add_OnStopped call; null whenever no handler is registered.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Same lazy setup as the calibration provider, with its own 16-byte identifier.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid g;
            // The identifier must differ from the other providers' because it picks out a separate
            // connection point on the container.
            g = new System.Guid(new byte[] { 0x58, 0x06, 0x8D, 0x33, 0x64, 0x84, 0x0D, 0x4A, 0x9B, 0x52, 0xB8, 0x21, 0xDB, 0x00, 0xDE, 0xD1 });
            // Use g to locate the IConnectionPoint interface.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) (pCP);
            // Create an ArrayList for storing the helpers.
            m_aEventSinkHelpers = new ArrayList();
        }
        /// <summary>
        /// Registers a new helper with only the stopped delegate set, connecting first if no point
        /// is held.
        /// </summary>
        public void add_OnStopped(DTetTrackStatusEvents_OnStoppedEventHandler pDelegate)
        {
            lock(this)
            {
                System.Object objTemp;
                int cookie;
                TetComp.DTetTrackStatusEvents_SinkHelper helper;
                if (m_ConnectionPoint == null)
                    Init();
                helper = new TetComp.DTetTrackStatusEvents_SinkHelper();
                // The cookie must be stored on the helper, because remove_OnStopped reads it back
                // from there for Unadvise.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnStoppedDelegate = pDelegate;
                objTemp = helper;
                m_aEventSinkHelpers.Add(objTemp);
            }
        }
        /// <summary>
        /// This provider handles only one event kind, so the connection is released as soon as the
        /// last OnStopped handler is removed.
        /// </summary>
        public void remove_OnStopped(DTetTrackStatusEvents_OnStoppedEventHandler pDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    TetComp.DTetTrackStatusEvents_SinkHelper helper;
                    int helperIndex;
                    int cookie;
                    object objectIndex;

                    // Count before removal: a value of 1 means this remove empties the list.
                    objectIndex = m_aEventSinkHelpers.Count;
                    for (helperIndex = 0; (helperIndex < (int) objectIndex); helperIndex++)
                    {
                        helper = (TetComp.DTetTrackStatusEvents_SinkHelper) m_aEventSinkHelpers[helperIndex];
                        // The first equal delegate wins, so one of two identical subscriptions is
                        // left registered.
                        if ((helper.m_OnStoppedDelegate != null) && (helper.m_OnStoppedDelegate.Equals(pDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            cookie = helper.m_dwCookie;
                            m_ConnectionPoint.Unadvise(cookie);
                            if ((int) objectIndex == 1)
                            {
                                // Both fields become null together, which keeps the invariant the
                                // add path depends on.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        #region constructor
        public DTetTrackStatusEvents_EventProvider(System.Object ConnectionPointContainer)
        {
            // The argument must implement IConnectionPointContainer, or the cast throws.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ConnectionPointContainer;
        }
        #endregion

        #region IDisposable Members
        public void Dispose() {
            // Same reflective Finalize call followed by SuppressFinalize as in the calibration
            // provider.
            GetType().GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// One helper type serves all eight client notifications. The component calls the helper's
    /// methods for every notification it raises on this point, and each method forwards only when
    /// its own delegate is set.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ITetClientEvents_SinkHelper : _ITetClientEvents
    {
        /// <summary>
        /// The provider sets exactly one of these eight fields per helper, so a helper added for
        /// gaze data ignores every other notification.
        /// </summary>
        public _ITetClientEvents_OnGazeDataEventHandler m_OnGazeDataDelegate;
        public _ITetClientEvents_OnCalibrationGazeDataEventHandler m_OnCalibrationGazeDataDelegate;
        public _ITetClientEvents_OnPostGazeDataEventHandler m_OnPostGazeDataDelegate;
        public _ITetClientEvents_OnPostCalibrationGazeDataEventHandler m_OnPostCalibrationGazeDataDelegate;
        public _ITetClientEvents_OnTrackingStartedEventHandler m_OnTrackingStartedDelegate;
        public _ITetClientEvents_OnTrackingStoppedEventHandler m_OnTrackingStoppedDelegate;
        public _ITetClientEvents_OnAddCalibrationPointStartedEventHandler m_OnAddCalibrationPointStartedDelegate;
        public _ITetClientEvents_OnAddCalibrationPointEndedEventHandler m_OnAddCalibrationPointEndedDelegate;
        /// <summary>
        /// Identifies this helper's registration; without it the provider could not Unadvise this
        /// particular helper.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// e is passed on by reference, so the handler works on the same struct storage the caller
        /// supplied.
        /// </summary>
        public void OnGazeData(ref TetComp.TetGazeData e) {
            if (m_OnGazeDataDelegate != null)
                m_OnGazeDataDelegate(ref e);
        }

        /// <summary>
        /// Forwarded by reference in the same way as OnGazeData, but only to the calibration
        /// gaze-data delegate.
        /// </summary>
        public void OnCalibrationGazeData(ref TetComp.TetGazeData e) {
            if (m_OnCalibrationGazeDataDelegate != null)
                m_OnCalibrationGazeDataDelegate(ref e);
        }

        /// <summary>
        /// Another gaze-data notification with its own delegate field; a handler added for
        /// OnGazeData does not receive it.
        /// </summary>
        public void OnPostGazeData(ref TetComp.TetGazeData e) {
            if (m_OnPostGazeDataDelegate != null)
                m_OnPostGazeDataDelegate(ref e);
        }

        public void OnPostCalibrationGazeData(ref TetComp.TetGazeData e) {
            if (m_OnPostCalibrationGazeDataDelegate != null)
                m_OnPostCalibrationGazeDataDelegate(ref e);
        }

        /// <summary>
        /// Has no arguments; the null check is the only thing standing between the component's call
        /// and the handler.
        /// </summary>
        public void OnTrackingStarted() {
            if (m_OnTrackingStartedDelegate != null)
                m_OnTrackingStartedDelegate();
        }

        /// <summary>
        /// lFlags is forwarded as received.
        /// </summary>
        public void OnTrackingStopped(int lFlags) {
            if (m_OnTrackingStoppedDelegate != null)
                m_OnTrackingStoppedDelegate(lFlags);
        }

        public void OnAddCalibrationPointStarted() {
            if (m_OnAddCalibrationPointStartedDelegate != null)
                m_OnAddCalibrationPointStartedDelegate();
        }

        /// <summary>
        /// The flags reach the handler unchanged; the helper does not inspect them.
        /// </summary>
        public void OnAddCalibrationPointEnded(int lFlags) {
            if (m_OnAddCalibrationPointEndedDelegate != null)
                m_OnAddCalibrationPointEndedDelegate(lFlags);
        }

        /// <summary>
        /// Clears every field, so a fresh helper forwards nothing until the provider assigns one
        /// delegate.
        /// </summary>
        internal _ITetClientEvents_SinkHelper()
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

    internal sealed partial class _ITetClientEvents_EventProvider : 
    TetComp._ITetClientEvents_Event,
        System.IDisposable
    {
        /// <summary>
        /// Stored by the constructor; Init reads it each time the connection has to be reopened.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds helpers for all eight client events, so the connection stays open while any one of
        /// them has a handler.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Connects to the client-events point; it runs only when no helper is registered.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid g;
            g = new System.Guid(new byte[] { 0x7C, 0x3D, 0x82, 0xFE, 0x14, 0xF7, 0x8D, 0x4E, 0x89, 0x86, 0xC6, 0x8C, 0xD5, 0x1A, 0x68, 0x4C });
            // Use g to locate the IConnectionPoint interface.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) (pCP);
            // Create an ArrayList for storing the helpers.
            m_aEventSinkHelpers = new ArrayList();
        }
        /// <summary>
        /// Each subscription gets its own helper and its own Advise, so eight handlers mean eight
        /// separate registrations with the component.
        /// </summary>
        public void add_OnGazeData(_ITetClientEvents_OnGazeDataEventHandler pDelegate)
        {
            lock(this)
            {
                System.Object objTemp;
                int cookie;
                TetComp._ITetClientEvents_SinkHelper helper;
                if (m_ConnectionPoint == null)
                    Init();
                helper = new TetComp._ITetClientEvents_SinkHelper();
                // If Advise fails, the lock is released by the exception and the list is not
                // changed.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnGazeDataDelegate = pDelegate;
                objTemp = helper;
                m_aEventSinkHelpers.Add(objTemp);
            }
        }
        /// <summary>
        /// Finds the first helper whose gaze-data delegate equals pDelegate and unregisters it;
        /// helpers for the other seven events are skipped.
        /// </summary>
        public void remove_OnGazeData(_ITetClientEvents_OnGazeDataEventHandler pDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    TetComp._ITetClientEvents_SinkHelper helper;
                    int helperIndex;
                    int cookie;
                    object objectIndex;

                    // The count covers helpers of all eight events, which decides whether this
                    // removal also releases the connection.
                    objectIndex = m_aEventSinkHelpers.Count;
                    for (helperIndex = 0; (helperIndex < (int) objectIndex); helperIndex++)
                    {
                        helper = (TetComp._ITetClientEvents_SinkHelper) m_aEventSinkHelpers[helperIndex];
                        if ((helper.m_OnGazeDataDelegate != null) && (helper.m_OnGazeDataDelegate.Equals(pDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            cookie = helper.m_dwCookie;
                            m_ConnectionPoint.Unadvise(cookie);
                            // For example, with one gaze-data helper and one tracking-started
                            // helper, removing the gaze-data handler sees a count of 2 and keeps
                            // the point open.
                            if ((int) objectIndex == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same add pattern as add_OnGazeData; only the calibration gaze-data field is set on the
        /// new helper.
        /// </summary>
        public void add_OnCalibrationGazeData(_ITetClientEvents_OnCalibrationGazeDataEventHandler pDelegate)
        {
            lock(this)
            {
                System.Object objTemp;
                int cookie;
                TetComp._ITetClientEvents_SinkHelper helper;
                if (m_ConnectionPoint == null)
                    Init();
                helper = new TetComp._ITetClientEvents_SinkHelper();
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnCalibrationGazeDataDelegate = pDelegate;
                objTemp = helper;
                m_aEventSinkHelpers.Add(objTemp);
            }
        }
        /// <summary>
        /// Matching uses the calibration gaze-data field, so a delegate added through
        /// add_OnGazeData is not found here.
        /// </summary>
        public void remove_OnCalibrationGazeData(_ITetClientEvents_OnCalibrationGazeDataEventHandler pDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    TetComp._ITetClientEvents_SinkHelper helper;
                    int helperIndex;
                    int cookie;
                    object objectIndex;

                    objectIndex = m_aEventSinkHelpers.Count;
                    for (helperIndex = 0; (helperIndex < (int) objectIndex); helperIndex++)
                    {
                        helper = (TetComp._ITetClientEvents_SinkHelper) m_aEventSinkHelpers[helperIndex];
                        if ((helper.m_OnCalibrationGazeDataDelegate != null) && (helper.m_OnCalibrationGazeDataDelegate.Equals(pDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            cookie = helper.m_dwCookie;
                            m_ConnectionPoint.Unadvise(cookie);
                            if ((int) objectIndex == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds a helper that forwards only post gaze data.
        /// </summary>
        public void add_OnPostGazeData(_ITetClientEvents_OnPostGazeDataEventHandler pDelegate)
        {
            lock(this)
            {
                System.Object objTemp;
                int cookie;
                TetComp._ITetClientEvents_SinkHelper helper;
                if (m_ConnectionPoint == null)
                    Init();
                helper = new TetComp._ITetClientEvents_SinkHelper();
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnPostGazeDataDelegate = pDelegate;
                objTemp = helper;
                m_aEventSinkHelpers.Add(objTemp);
            }
        }
        /// <summary>
        /// Removes the first post gaze-data registration that matches; with no match the list and
        /// connection stay as they are.
        /// </summary>
        public void remove_OnPostGazeData(_ITetClientEvents_OnPostGazeDataEventHandler pDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    TetComp._ITetClientEvents_SinkHelper helper;
                    int helperIndex;
                    int cookie;
                    object objectIndex;

                    objectIndex = m_aEventSinkHelpers.Count;
                    for (helperIndex = 0; (helperIndex < (int) objectIndex); helperIndex++)
                    {
                        helper = (TetComp._ITetClientEvents_SinkHelper) m_aEventSinkHelpers[helperIndex];
                        if ((helper.m_OnPostGazeDataDelegate != null) && (helper.m_OnPostGazeDataDelegate.Equals(pDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            cookie = helper.m_dwCookie;
                            m_ConnectionPoint.Unadvise(cookie);
                            if ((int) objectIndex == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds a helper that forwards only post calibration gaze data.
        /// </summary>
        public void add_OnPostCalibrationGazeData(_ITetClientEvents_OnPostCalibrationGazeDataEventHandler pDelegate)
        {
            lock(this)
            {
                System.Object objTemp;
                int cookie;
                TetComp._ITetClientEvents_SinkHelper helper;
                if (m_ConnectionPoint == null)
                    Init();
                helper = new TetComp._ITetClientEvents_SinkHelper();
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnPostCalibrationGazeDataDelegate = pDelegate;
                objTemp = helper;
                m_aEventSinkHelpers.Add(objTemp);
            }
        }
        /// <summary>
        /// Same removal logic; if this was the provider's only helper, the connection point is
        /// released afterward.
        /// </summary>
        public void remove_OnPostCalibrationGazeData(_ITetClientEvents_OnPostCalibrationGazeDataEventHandler pDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    TetComp._ITetClientEvents_SinkHelper helper;
                    int helperIndex;
                    int cookie;
                    object objectIndex;

                    objectIndex = m_aEventSinkHelpers.Count;
                    for (helperIndex = 0; (helperIndex < (int) objectIndex); helperIndex++)
                    {
                        helper = (TetComp._ITetClientEvents_SinkHelper) m_aEventSinkHelpers[helperIndex];
                        if ((helper.m_OnPostCalibrationGazeDataDelegate != null) && (helper.m_OnPostCalibrationGazeDataDelegate.Equals(pDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            cookie = helper.m_dwCookie;
                            m_ConnectionPoint.Unadvise(cookie);
                            if ((int) objectIndex == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds a helper for the tracking-started notification, which carries no arguments.
        /// </summary>
        public void add_OnTrackingStarted(_ITetClientEvents_OnTrackingStartedEventHandler pDelegate)
        {
            lock(this)
            {
                System.Object objTemp;
                int cookie;
                TetComp._ITetClientEvents_SinkHelper helper;
                if (m_ConnectionPoint == null)
                    Init();
                helper = new TetComp._ITetClientEvents_SinkHelper();
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnTrackingStartedDelegate = pDelegate;
                objTemp = helper;
                m_aEventSinkHelpers.Add(objTemp);
            }
        }
        /// <summary>
        /// The loop stops after the first match, so duplicates need one remove per add.
        /// </summary>
        public void remove_OnTrackingStarted(_ITetClientEvents_OnTrackingStartedEventHandler pDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    TetComp._ITetClientEvents_SinkHelper helper;
                    int helperIndex;
                    int cookie;
                    object objectIndex;

                    objectIndex = m_aEventSinkHelpers.Count;
                    for (helperIndex = 0; (helperIndex < (int) objectIndex); helperIndex++)
                    {
                        helper = (TetComp._ITetClientEvents_SinkHelper) m_aEventSinkHelpers[helperIndex];
                        if ((helper.m_OnTrackingStartedDelegate != null) && (helper.m_OnTrackingStartedDelegate.Equals(pDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            cookie = helper.m_dwCookie;
                            m_ConnectionPoint.Unadvise(cookie);
                            if ((int) objectIndex == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds a helper whose delegate receives the tracking-stopped flags.
        /// </summary>
        public void add_OnTrackingStopped(_ITetClientEvents_OnTrackingStoppedEventHandler pDelegate)
        {
            lock(this)
            {
                System.Object objTemp;
                int cookie;
                TetComp._ITetClientEvents_SinkHelper helper;
                if (m_ConnectionPoint == null)
                    Init();
                helper = new TetComp._ITetClientEvents_SinkHelper();
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnTrackingStoppedDelegate = pDelegate;
                objTemp = helper;
                m_aEventSinkHelpers.Add(objTemp);
            }
        }
        /// <summary>
        /// Unadvise runs before any release, so the component stops calling this helper before the
        /// point reference is dropped.
        /// </summary>
        public void remove_OnTrackingStopped(_ITetClientEvents_OnTrackingStoppedEventHandler pDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    TetComp._ITetClientEvents_SinkHelper helper;
                    int helperIndex;
                    int cookie;
                    object objectIndex;

                    objectIndex = m_aEventSinkHelpers.Count;
                    for (helperIndex = 0; (helperIndex < (int) objectIndex); helperIndex++)
                    {
                        helper = (TetComp._ITetClientEvents_SinkHelper) m_aEventSinkHelpers[helperIndex];
                        if ((helper.m_OnTrackingStoppedDelegate != null) && (helper.m_OnTrackingStoppedDelegate.Equals(pDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            cookie = helper.m_dwCookie;
                            m_ConnectionPoint.Unadvise(cookie);
                            if ((int) objectIndex == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds a helper for the no-argument add-calibration-point-started notification.
        /// </summary>
        public void add_OnAddCalibrationPointStarted(_ITetClientEvents_OnAddCalibrationPointStartedEventHandler pDelegate)
        {
            lock(this)
            {
                System.Object objTemp;
                int cookie;
                TetComp._ITetClientEvents_SinkHelper helper;
                if (m_ConnectionPoint == null)
                    Init();
                helper = new TetComp._ITetClientEvents_SinkHelper();
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnAddCalibrationPointStartedDelegate = pDelegate;
                objTemp = helper;
                m_aEventSinkHelpers.Add(objTemp);
            }
        }
        /// <summary>
        /// Matching compares the add-calibration-point-started field only.
        /// </summary>
        public void remove_OnAddCalibrationPointStarted(_ITetClientEvents_OnAddCalibrationPointStartedEventHandler pDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    TetComp._ITetClientEvents_SinkHelper helper;
                    int helperIndex;
                    int cookie;
                    object objectIndex;

                    objectIndex = m_aEventSinkHelpers.Count;
                    for (helperIndex = 0; (helperIndex < (int) objectIndex); helperIndex++)
                    {
                        helper = (TetComp._ITetClientEvents_SinkHelper) m_aEventSinkHelpers[helperIndex];
                        if ((helper.m_OnAddCalibrationPointStartedDelegate != null) && (helper.m_OnAddCalibrationPointStartedDelegate.Equals(pDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            cookie = helper.m_dwCookie;
                            m_ConnectionPoint.Unadvise(cookie);
                            if ((int) objectIndex == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds a helper whose delegate receives the add-calibration-point-ended flags.
        /// </summary>
        public void add_OnAddCalibrationPointEnded(_ITetClientEvents_OnAddCalibrationPointEndedEventHandler pDelegate)
        {
            lock(this)
            {
                System.Object objTemp;
                int cookie;
                TetComp._ITetClientEvents_SinkHelper helper;
                if (m_ConnectionPoint == null)
                    Init();
                helper = new TetComp._ITetClientEvents_SinkHelper();
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnAddCalibrationPointEndedDelegate = pDelegate;
                objTemp = helper;
                m_aEventSinkHelpers.Add(objTemp);
            }
        }
        /// <summary>
        /// Last of the eight remove methods; all share the same count-before-removal release rule.
        /// </summary>
        public void remove_OnAddCalibrationPointEnded(_ITetClientEvents_OnAddCalibrationPointEndedEventHandler pDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    TetComp._ITetClientEvents_SinkHelper helper;
                    int helperIndex;
                    int cookie;
                    object objectIndex;

                    objectIndex = m_aEventSinkHelpers.Count;
                    for (helperIndex = 0; (helperIndex < (int) objectIndex); helperIndex++)
                    {
                        helper = (TetComp._ITetClientEvents_SinkHelper) m_aEventSinkHelpers[helperIndex];
                        if ((helper.m_OnAddCalibrationPointEndedDelegate != null) && (helper.m_OnAddCalibrationPointEndedDelegate.Equals(pDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperIndex);
                            cookie = helper.m_dwCookie;
                            m_ConnectionPoint.Unadvise(cookie);
                            if ((int) objectIndex == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        #region constructor
        /// <summary>
        /// Defers all COM work to the first add call; only the cast can fail here.
        /// </summary>
        public _ITetClientEvents_EventProvider(System.Object ConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ConnectionPointContainer;
        }
        #endregion

        #region IDisposable Members
        public void Dispose() {
            // Same reflective Finalize call as the other providers, followed by SuppressFinalize.
            GetType().GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// Same attributes as the other helpers, so COM sees only the event interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ITetTrackStatusEvents_SinkHelper : _ITetTrackStatusEvents
    {
        /// <summary>
        /// Null until assigned; OnStopped forwards only when it is set.
        /// </summary>
        public _ITetTrackStatusEvents_OnStoppedEventHandler m_OnStoppedDelegate;
        public int m_dwCookie;

        /// <summary>
        /// The flags are passed through unchanged.
        /// </summary>
        public void OnStopped(int lFlags) {
            if (m_OnStoppedDelegate != null)
                m_OnStoppedDelegate(lFlags);
        }

        /// <summary>
        /// Both fields start at their empty values until a registering caller fills them in.
        /// </summary>
        internal _ITetTrackStatusEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnStoppedDelegate = null;
        }
    }

}
