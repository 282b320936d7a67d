/*
 * Hosts an ActiveX calibration plot in Windows Forms through AxHost and turns its selection-change
 * callback into a managed .NET event. The order of calls matches the status wrapper:
 * AttachInterfaces fills ocx, CreateSink attaches a sink to that interface and keeps a cookie, and
 * DetachSink uses that cookie to disconnect. Each change notification goes from the sink into an
 * event object and then out through OnSelectedPointsChanged.
 */
namespace AxTetComp
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [DefaultEvent("OnSelectedPointsChanged"), DesignTimeVisible(true), ClsidAttribute("{953357fc-a101-4dee-b345-e352b698c114}")]
    public class AxTetCalibPlot : AxHost
    {
        private AxTetCalibPlotEventMulticaster eventMulticaster;
        private ConnectionPointCookie cookie;
        public event DTetCalibPlotEvents_OnSelectedPointsChangedEventHandler OnSelectedPointsChanged;
        private TetComp.IDispTetCalibPlot ocx;

        /// <summary>
        /// AxHost uses this class id to create the native plot, so it must stay equal to the one in
        /// the attribute.
        /// </summary>
        public AxTetCalibPlot() : base("953357fc-a101-4dee-b345-e352b698c114")
        {
        }

        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxTetCalibPlotEventMulticaster(this);
                // ocx must already be set by AttachInterfaces. Without the cookie, DetachSink
                // would have nothing to disconnect.
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(TetComp.DTetCalibPlotEvents));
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
                this.ocx = (TetComp.IDispTetCalibPlot) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        internal void RaiseOnOnSelectedPointsChanged(object sender, DTetCalibPlotEvents_OnSelectedPointsChangedEvent e)
        {
            // When no handler is attached, the notification is dropped.
            if (this.OnSelectedPointsChanged != null)
            {
                this.OnSelectedPointsChanged(sender, e);
            }
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxTetCalibPlotEventMulticaster : TetComp.DTetCalibPlotEvents
    {
        private AxTetCalibPlot parent;

        public AxTetCalibPlotEventMulticaster(AxTetCalibPlot parent)
        {
            this.parent = parent;
        }

        public virtual void OnSelectedPointsChanged(object pTetCalibPlot)
        {
            // The argument is passed on as an untyped object without inspection, so handlers must
            // cast it themselves.
            DTetCalibPlotEvents_OnSelectedPointsChangedEvent e = new DTetCalibPlotEvents_OnSelectedPointsChangedEvent(pTetCalibPlot);
            this.parent.RaiseOnOnSelectedPointsChanged(this.parent, e);
        }
    }

    public delegate void DTetCalibPlotEvents_OnSelectedPointsChangedEventHandler(object sender, DTetCalibPlotEvents_OnSelectedPointsChangedEvent e);

    public class DTetCalibPlotEvents_OnSelectedPointsChangedEvent
    {
        /// <summary>
        /// Holds exactly the object the control sent with the notification.
        /// </summary>
        public object pTetCalibPlot;

        public DTetCalibPlotEvents_OnSelectedPointsChangedEvent(object pTetCalibPlot)
        {
            this.pTetCalibPlot = pTetCalibPlot;
        }
    }
}
