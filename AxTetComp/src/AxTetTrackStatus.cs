/*
 * Hosts an ActiveX status control in Windows Forms through AxHost and turns its stop callback into
 * a managed .NET event. AttachInterfaces stores the control's interface in ocx. CreateSink then
 * connects a sink object to that interface's event source, and DetachSink ends the connection
 * through the stored cookie. When the control reports a stop, the sink wraps the integer in an
 * event object and has the host raise OnStopped.
 */
namespace AxTetComp
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [DefaultEvent("OnStopped"), DesignTimeVisible(true), ClsidAttribute("{8b3e9d89-36a1-4621-8945-4d4a9d0fe705}")]
    public class AxTetTrackStatus : AxHost
    {
        private AxTetTrackStatusEventMulticaster eventMulticaster;
        private ConnectionPointCookie cookie;
        public event DTetTrackStatusEvents_OnStoppedEventHandler OnStopped;
        private TetComp.IDispTetTrackStatus ocx;

        /// <summary>
        /// The string given to the base constructor matches the class id in the attribute above,
        /// and AxHost creates the native control from it.
        /// </summary>
        public AxTetTrackStatus() : base("8b3e9d89-36a1-4621-8945-4d4a9d0fe705")
        {
        }

        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxTetTrackStatusEventMulticaster(this);
                // This reads ocx, so it depends on AttachInterfaces having stored the interface
                // first. The cookie kept here is DetachSink's only handle for undoing the
                // connection.
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(TetComp.DTetTrackStatusEvents));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (TetComp.IDispTetTrackStatus) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        internal void RaiseOnOnStopped(object sender, DTetTrackStatusEvents_OnStoppedEvent e)
        {
            if (this.OnStopped != null)
            {
                // The sender is whatever the sink passes, which is this host control.
                this.OnStopped(sender, e);
            }
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxTetTrackStatusEventMulticaster : TetComp.DTetTrackStatusEvents
    {
        private AxTetTrackStatus parent;

        public AxTetTrackStatusEventMulticaster(AxTetTrackStatus parent)
        {
            this.parent = parent;
        }

        public virtual void OnStopped(int hr)
        {
            DTetTrackStatusEvents_OnStoppedEvent e = new DTetTrackStatusEvents_OnStoppedEvent(hr);
            // The host, not the sink, is passed as sender.
            this.parent.RaiseOnOnStopped(this.parent, e);
        }
    }

    public delegate void DTetTrackStatusEvents_OnStoppedEventHandler(object sender, DTetTrackStatusEvents_OnStoppedEvent e);

    public class DTetTrackStatusEvents_OnStoppedEvent
    {
        public int hr;

        public DTetTrackStatusEvents_OnStoppedEvent(int hr)
        {
            this.hr = hr;
        }
    }
}
