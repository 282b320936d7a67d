/*
 * Turns joystick stick movement into EdgeWrite strokes and draws them on the form. Each poll reads
 * two axis values, maps them into the recognizer's plane and hit-tests them against corner, edge
 * and center regions. Points go to a recognizer whose painter and logger this form shares. A
 * stroke ends when the stick rests in the center, or on a side edge when HasCorners is false, for
 * the dwell time. The timing state lives in _enteredCenter, _wasEdgeBksp and _wasEdgeSpace, which
 * carry over between polls. The constructor wires the joystick events and Load configures the
 * plane before Acquire, while menu handlers adjust axis, polling, dwell, drawing, charset,
 * logging, word prediction and window settings.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PolledDevices;
using SeldavioLib;
using Microsoft.VisualBasic;

namespace EdgeWrite.Joystick {
  /// <summary>
  /// The form owns the joystick, the recognizer and any Notepad process it starts, and handles
  /// every event the designer code below subscribes.
  /// </summary>
  public class MainForm : System.Windows.Forms.Form {
    private System.Windows.Forms.MainMenu MainMenu;
    private System.Windows.Forms.MenuItem FileMenu;
    private System.Windows.Forms.MenuItem About;
    private System.Windows.Forms.MenuItem EdgeWriteMenu;
    private System.Windows.Forms.MenuItem JoystickMenu;
    private System.Windows.Forms.MenuItem DrawingMenu;
    private System.Windows.Forms.MenuItem LoggingMenu;
    private MenuItem NoModes;
    private MenuItem DrawCorner;
    private MenuItem DrawCenter;
    private MenuItem DrawEdges;
    private MenuItem AnalyzeLog;
    private MenuItem LogCustom;
    private MenuItem ColorMenu;
    private MenuItem Red;
    private MenuItem Blue;
    private MenuItem Green;
    private MenuItem Black;
    private MenuItem PointSizeMenu;
    private MenuItem Point1;
    private MenuItem Point2;
    private MenuItem Point3;
    private MenuItem Point4;
    private MenuItem Point5;
    private MenuItem Silver;
    private MenuItem Logging;
    private MenuItem Goldenrod;
    private MenuItem CharsetMenu;
    private MenuItem CharsetDefault;
    private MenuItem CharsetCustom;
    private MenuItem AxisMenu;
    private MenuItem RightAxis;
    private MenuItem LeftAxis;
    private MenuItem DpadAxis;
    private MenuItem PollMenu;
    private MenuItem Poll10;
    private MenuItem Poll25;
    private MenuItem DwellMenu;
    private MenuItem Dwell25;
    private MenuItem Dwell50;
    private MenuItem Dwell100;
    private MenuItem Dwell250;
    private MenuItem Dwell500;
    private MenuItem Poll50;
    private MenuItem Poll100;
    private MenuItem Poll250;
    private MenuItem Calibrate;
    private MenuItem Notepad;
    private MenuItem Separator2;
    private MenuItem Web;
    private MenuItem HelpMenu;
    private MenuItem Separator0;
    private MenuItem Separator1;
    private MenuItem WindowMenu;
    private MenuItem OnTop;
    private MenuItem InTaskbar;
    private MenuItem Chart;
    private MenuItem WordPredict;
    private MenuItem Separator3;
    private MenuItem Exit;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Raises the acquired, lost, polled and button-down events handled below; it is released when
    /// the form closes.
    /// </summary>
    private PolledJoystick _joystick;
    
    #region enums
    /// <summary>
    /// Selects which pair of axis values GetPointFromAxis reads.
    /// </summary>
    private enum Axis { Right, Left, Dpad }
    #endregion
    /// <summary>
    /// Left at its default, Right, which matches the RightAxis item being checked at design time.
    /// </summary>
    private Axis _axis;

    // region groupings
    private const EwRegion Corners = EwRegion.TopRight | EwRegion.BottomLeft | EwRegion.BottomRight | EwRegion.TopLeft;
    /// <summary>
    /// Edges is used only in Load to size all four edge regions, while SideEdges is what the
    /// edge-drawing toggle and the no-corner poll logic act on.
    /// </summary>
    private const EwRegion Edges = EwRegion.LeftEdge | EwRegion.TopEdge | EwRegion.RightEdge | EwRegion.BottomEdge;
    private const EwRegion SideEdges = EwRegion.LeftEdge | EwRegion.RightEdge;
    
    /// <summary>
    /// DateTime ticks at which the current dwell began, or 0 when no dwell is being timed. The same
    /// field times both center dwells and side-edge dwells, and Segment and any move to a new point
    /// reset it to 0.
    /// </summary>
    private long _enteredCenter;
    /// <summary>
    /// Dwell length in milliseconds. The handlers compare it against tick differences after
    /// multiplying by TimeSpan.TicksPerMillisecond.
    /// </summary>
    private long _segmentMs;
    /// <summary>
    /// Set while the stick sits on the left edge in the no-corner case, so that a later center
    /// arrival can end the segment after half the dwell.
    /// </summary>
    private bool _wasEdgeBksp;
    /// <summary>
    /// Counterpart of _wasEdgeBksp for the right edge; at most one of the two is true after an edge
    /// poll, and both are cleared on a corner arrival or in Segment.
    /// </summary>
    private bool _wasEdgeSpace;
    /// <summary>
    /// _lw and _pw are taken from this recognizer in the constructor, so logging and painting act
    /// on the same recognizer state.
    /// </summary>
    private Recognizer _ew;
    private Painter _pw;
    private Logger _lw;
    /// <summary>
    /// Non-null only while the acquiring message is on screen; each joystick event handler closes
    /// it and sets it back to null.
    /// </summary>
    private WaitForm _waitForm;
    /// <summary>
    /// Notepad process started from the File menu; null or exited means none is running from this
    /// form.
    /// </summary>
    private System.Diagnostics.Process _noteProc;

    /// <summary>
    /// Disposes the designer container, which holds the main menu, before the base form cleans up.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing && components != null )
        components.Dispose();
      base.Dispose( disposing );
    }
    
    
    #region Windows Form Designer generated code
    
    /// <summary>
    /// Designer-built menu tree and event wiring. Only the defaults for the poll, dwell and axis
    /// items match the values the constructor sets; every radio group with a Popup handler
    /// recomputes its checks from live state when opened, so design-time Checked flags only matter
    /// before the first popup.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.MainMenu = new System.Windows.Forms.MainMenu(this.components);
      this.FileMenu = new System.Windows.Forms.MenuItem();
      this.Notepad = new System.Windows.Forms.MenuItem();
      this.Separator0 = new System.Windows.Forms.MenuItem();
      this.WordPredict = new System.Windows.Forms.MenuItem();
      this.Separator3 = new System.Windows.Forms.MenuItem();
      this.Exit = new System.Windows.Forms.MenuItem();
      this.JoystickMenu = new System.Windows.Forms.MenuItem();
      this.AxisMenu = new System.Windows.Forms.MenuItem();
      this.RightAxis = new System.Windows.Forms.MenuItem();
      this.LeftAxis = new System.Windows.Forms.MenuItem();
      this.DpadAxis = new System.Windows.Forms.MenuItem();
      this.PollMenu = new System.Windows.Forms.MenuItem();
      this.Poll10 = new System.Windows.Forms.MenuItem();
      this.Poll25 = new System.Windows.Forms.MenuItem();
      this.Poll50 = new System.Windows.Forms.MenuItem();
      this.Poll100 = new System.Windows.Forms.MenuItem();
      this.Poll250 = new System.Windows.Forms.MenuItem();
      this.DwellMenu = new System.Windows.Forms.MenuItem();
      this.Dwell25 = new System.Windows.Forms.MenuItem();
      this.Dwell50 = new System.Windows.Forms.MenuItem();
      this.Dwell100 = new System.Windows.Forms.MenuItem();
      this.Dwell250 = new System.Windows.Forms.MenuItem();
      this.Dwell500 = new System.Windows.Forms.MenuItem();
      this.Calibrate = new System.Windows.Forms.MenuItem();
      this.EdgeWriteMenu = new System.Windows.Forms.MenuItem();
      this.NoModes = new System.Windows.Forms.MenuItem();
      this.Separator1 = new System.Windows.Forms.MenuItem();
      this.DrawingMenu = new System.Windows.Forms.MenuItem();
      this.DrawCorner = new System.Windows.Forms.MenuItem();
      this.DrawCenter = new System.Windows.Forms.MenuItem();
      this.DrawEdges = new System.Windows.Forms.MenuItem();
      this.Separator2 = new System.Windows.Forms.MenuItem();
      this.ColorMenu = new System.Windows.Forms.MenuItem();
      this.Red = new System.Windows.Forms.MenuItem();
      this.Blue = new System.Windows.Forms.MenuItem();
      this.Green = new System.Windows.Forms.MenuItem();
      this.Goldenrod = new System.Windows.Forms.MenuItem();
      this.Silver = new System.Windows.Forms.MenuItem();
      this.Black = new System.Windows.Forms.MenuItem();
      this.PointSizeMenu = new System.Windows.Forms.MenuItem();
      this.Point1 = new System.Windows.Forms.MenuItem();
      this.Point2 = new System.Windows.Forms.MenuItem();
      this.Point3 = new System.Windows.Forms.MenuItem();
      this.Point4 = new System.Windows.Forms.MenuItem();
      this.Point5 = new System.Windows.Forms.MenuItem();
      this.CharsetMenu = new System.Windows.Forms.MenuItem();
      this.CharsetDefault = new System.Windows.Forms.MenuItem();
      this.CharsetCustom = new System.Windows.Forms.MenuItem();
      this.LoggingMenu = new System.Windows.Forms.MenuItem();
      this.Logging = new System.Windows.Forms.MenuItem();
      this.LogCustom = new System.Windows.Forms.MenuItem();
      this.AnalyzeLog = new System.Windows.Forms.MenuItem();
      this.WindowMenu = new System.Windows.Forms.MenuItem();
      this.OnTop = new System.Windows.Forms.MenuItem();
      this.InTaskbar = new System.Windows.Forms.MenuItem();
      this.HelpMenu = new System.Windows.Forms.MenuItem();
      this.Chart = new System.Windows.Forms.MenuItem();
      this.Web = new System.Windows.Forms.MenuItem();
      this.About = new System.Windows.Forms.MenuItem();
      this.SuspendLayout();
      // 
      // MainMenu
      // 
      this.MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.FileMenu,
            this.JoystickMenu,
            this.EdgeWriteMenu,
            this.WindowMenu,
            this.HelpMenu});
      // 
      // FileMenu
      // 
      this.FileMenu.Index = 0;
      this.FileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Notepad,
            this.Separator0,
            this.WordPredict,
            this.Separator3,
            this.Exit});
      this.FileMenu.Text = "&File";
      this.FileMenu.Popup += new System.EventHandler(this.FileMenu_Popup);
      // 
      // Notepad
      // 
      this.Notepad.Index = 0;
      this.Notepad.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
      this.Notepad.Text = "&Notepad";
      this.Notepad.Click += new System.EventHandler(this.Notepad_Click);
      // 
      // Separator0
      // 
      this.Separator0.Index = 1;
      this.Separator0.Text = "-";
      // 
      // WordPredict
      // 
      this.WordPredict.Index = 2;
      this.WordPredict.Shortcut = System.Windows.Forms.Shortcut.CtrlW;
      this.WordPredict.Text = "&Word Prediction...";
      this.WordPredict.Click += new System.EventHandler(this.WordPredict_Click);
      // 
      // Separator3
      // 
      this.Separator3.Index = 3;
      this.Separator3.Text = "-";
      // 
      // Exit
      // 
      this.Exit.Index = 4;
      this.Exit.Text = "E&xit";
      this.Exit.Click += new System.EventHandler(this.Exit_Click);
      // 
      // JoystickMenu
      // 
      this.JoystickMenu.Index = 1;
      this.JoystickMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.AxisMenu,
            this.PollMenu,
            this.DwellMenu,
            this.Calibrate});
      this.JoystickMenu.Text = "&Joystick";
      // 
      // AxisMenu
      // 
      this.AxisMenu.Index = 0;
      this.AxisMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.RightAxis,
            this.LeftAxis,
            this.DpadAxis});
      this.AxisMenu.Text = "Axis";
      this.AxisMenu.Popup += new System.EventHandler(this.AxisMenu_Popup);
      // 
      // RightAxis
      // 
      this.RightAxis.Checked = true;
      this.RightAxis.Index = 0;
      this.RightAxis.RadioCheck = true;
      this.RightAxis.Text = "Right";
      this.RightAxis.Click += new System.EventHandler(this.RightAxis_Click);
      // 
      // LeftAxis
      // 
      this.LeftAxis.Index = 1;
      this.LeftAxis.RadioCheck = true;
      this.LeftAxis.Text = "Left";
      this.LeftAxis.Click += new System.EventHandler(this.LeftAxis_Click);
      // 
      // DpadAxis
      // 
      this.DpadAxis.Enabled = false;
      this.DpadAxis.Index = 2;
      this.DpadAxis.RadioCheck = true;
      this.DpadAxis.Text = "D-pad";
      this.DpadAxis.Click += new System.EventHandler(this.DpadAxis_Click);
      // 
      // PollMenu
      // 
      this.PollMenu.Index = 1;
      this.PollMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Poll10,
            this.Poll25,
            this.Poll50,
            this.Poll100,
            this.Poll250});
      this.PollMenu.Text = "Poll Time";
      this.PollMenu.Popup += new System.EventHandler(this.PollMenu_Popup);
      // 
      // Poll10
      // 
      this.Poll10.Checked = true;
      this.Poll10.Index = 0;
      this.Poll10.RadioCheck = true;
      this.Poll10.Text = "10 ms";
      this.Poll10.Click += new System.EventHandler(this.Poll10_Click);
      // 
      // Poll25
      // 
      this.Poll25.Index = 1;
      this.Poll25.RadioCheck = true;
      this.Poll25.Text = "25 ms";
      this.Poll25.Click += new System.EventHandler(this.Poll25_Click);
      // 
      // Poll50
      // 
      this.Poll50.Index = 2;
      this.Poll50.RadioCheck = true;
      this.Poll50.Text = "50 ms";
      this.Poll50.Click += new System.EventHandler(this.Poll50_Click);
      // 
      // Poll100
      // 
      this.Poll100.Index = 3;
      this.Poll100.RadioCheck = true;
      this.Poll100.Text = "100 ms";
      this.Poll100.Click += new System.EventHandler(this.Poll100_Click);
      // 
      // Poll250
      // 
      this.Poll250.Index = 4;
      this.Poll250.RadioCheck = true;
      this.Poll250.Text = "250 ms";
      this.Poll250.Click += new System.EventHandler(this.Poll250_Click);
      // 
      // DwellMenu
      // 
      this.DwellMenu.Index = 2;
      this.DwellMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Dwell25,
            this.Dwell50,
            this.Dwell100,
            this.Dwell250,
            this.Dwell500});
      this.DwellMenu.Text = "Center Dwell";
      this.DwellMenu.Popup += new System.EventHandler(this.DwellMenu_Popup);
      // 
      // Dwell25
      // 
      this.Dwell25.Index = 0;
      this.Dwell25.RadioCheck = true;
      this.Dwell25.Text = "25 ms";
      this.Dwell25.Click += new System.EventHandler(this.Dwell25_Click);
      // 
      // Dwell50
      // 
      this.Dwell50.Index = 1;
      this.Dwell50.RadioCheck = true;
      this.Dwell50.Text = "50 ms";
      this.Dwell50.Click += new System.EventHandler(this.Dwell50_Click);
      // 
      // Dwell100
      // 
      this.Dwell100.Checked = true;
      this.Dwell100.Index = 2;
      this.Dwell100.RadioCheck = true;
      this.Dwell100.Text = "100 ms";
      this.Dwell100.Click += new System.EventHandler(this.Dwell100_Click);
      // 
      // Dwell250
      // 
      this.Dwell250.Index = 3;
      this.Dwell250.RadioCheck = true;
      this.Dwell250.Text = "250 ms";
      this.Dwell250.Click += new System.EventHandler(this.Dwell250_Click);
      // 
      // Dwell500
      // 
      this.Dwell500.Index = 4;
      this.Dwell500.RadioCheck = true;
      this.Dwell500.Text = "500 ms";
      this.Dwell500.Click += new System.EventHandler(this.Dwell500_Click);
      // 
      // Calibrate
      // 
      this.Calibrate.Index = 3;
      this.Calibrate.Text = "Calibrate...";
      this.Calibrate.Click += new System.EventHandler(this.Calibrate_Click);
      // 
      // EdgeWriteMenu
      // 
      this.EdgeWriteMenu.Index = 2;
      this.EdgeWriteMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.NoModes,
            this.Separator1,
            this.DrawingMenu,
            this.CharsetMenu,
            this.LoggingMenu});
      this.EdgeWriteMenu.Text = "&EdgeWrite";
      // 
      // NoModes
      // 
      this.NoModes.Index = 0;
      this.NoModes.Text = "Disable &Modes";
      this.NoModes.Click += new System.EventHandler(this.NoModes_Click);
      // 
      // Separator1
      // 
      this.Separator1.Index = 1;
      this.Separator1.Text = "-";
      // 
      // DrawingMenu
      // 
      this.DrawingMenu.Index = 2;
      this.DrawingMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.DrawCorner,
            this.DrawCenter,
            this.DrawEdges,
            this.Separator2,
            this.ColorMenu,
            this.PointSizeMenu});
      this.DrawingMenu.Text = "Drawing";
      // 
      // DrawCorner
      // 
      this.DrawCorner.Checked = true;
      this.DrawCorner.Index = 0;
      this.DrawCorner.Text = "Corners";
      this.DrawCorner.Click += new System.EventHandler(this.DrawCorner_Click);
      // 
      // DrawCenter
      // 
      this.DrawCenter.Checked = true;
      this.DrawCenter.Index = 1;
      this.DrawCenter.Text = "Center";
      this.DrawCenter.Click += new System.EventHandler(this.DrawCenter_Click);
      // 
      // DrawEdges
      // 
      this.DrawEdges.Index = 2;
      this.DrawEdges.Text = "Edges";
      this.DrawEdges.Click += new System.EventHandler(this.DrawEdges_Click);
      // 
      // Separator2
      // 
      this.Separator2.Index = 3;
      this.Separator2.Text = "-";
      // 
      // ColorMenu
      // 
      this.ColorMenu.Index = 4;
      this.ColorMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Red,
            this.Blue,
            this.Green,
            this.Goldenrod,
            this.Silver,
            this.Black});
      this.ColorMenu.Text = "Point Color";
      this.ColorMenu.Popup += new System.EventHandler(this.ColorMenu_Popup);
      // 
      // Red
      // 
      this.Red.Checked = true;
      this.Red.Index = 0;
      this.Red.OwnerDraw = true;
      this.Red.RadioCheck = true;
      this.Red.Text = "Red";
      this.Red.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.Red_DrawItem);
      this.Red.Click += new System.EventHandler(this.Red_Click);
      this.Red.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.Red_MeasureItem);
      // 
      // Blue
      // 
      this.Blue.Index = 1;
      this.Blue.OwnerDraw = true;
      this.Blue.RadioCheck = true;
      this.Blue.Text = "Blue";
      this.Blue.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.Blue_DrawItem);
      this.Blue.Click += new System.EventHandler(this.Blue_Click);
      this.Blue.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.Blue_MeasureItem);
      // 
      // Green
      // 
      this.Green.Index = 2;
      this.Green.OwnerDraw = true;
      this.Green.RadioCheck = true;
      this.Green.Text = "Green";
      this.Green.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.Green_DrawItem);
      this.Green.Click += new System.EventHandler(this.Green_Click);
      this.Green.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.Green_MeasureItem);
      // 
      // Goldenrod
      // 
      this.Goldenrod.Index = 3;
      this.Goldenrod.OwnerDraw = true;
      this.Goldenrod.RadioCheck = true;
      this.Goldenrod.Text = "Gold";
      this.Goldenrod.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.Goldenrod_DrawItem);
      this.Goldenrod.Click += new System.EventHandler(this.Goldenrod_Click);
      this.Goldenrod.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.Goldenrod_MeasureItem);
      // 
      // Silver
      // 
      this.Silver.Index = 4;
      this.Silver.OwnerDraw = true;
      this.Silver.RadioCheck = true;
      this.Silver.Text = "Silver";
      this.Silver.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.Silver_DrawItem);
      this.Silver.Click += new System.EventHandler(this.Silver_Click);
      this.Silver.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.Silver_MeasureItem);
      // 
      // Black
      // 
      this.Black.Index = 5;
      this.Black.OwnerDraw = true;
      this.Black.RadioCheck = true;
      this.Black.Text = "Black";
      this.Black.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.Black_DrawItem);
      this.Black.Click += new System.EventHandler(this.Black_Click);
      this.Black.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.Black_MeasureItem);
      // 
      // PointSizeMenu
      // 
      this.PointSizeMenu.Index = 5;
      this.PointSizeMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Point1,
            this.Point2,
            this.Point3,
            this.Point4,
            this.Point5});
      this.PointSizeMenu.Text = "Point Size";
      this.PointSizeMenu.Popup += new System.EventHandler(this.PointSizeMenu_Popup);
      // 
      // Point1
      // 
      this.Point1.Index = 0;
      this.Point1.RadioCheck = true;
      this.Point1.Text = "1";
      this.Point1.Click += new System.EventHandler(this.Point1_Click);
      // 
      // Point2
      // 
      this.Point2.Index = 1;
      this.Point2.RadioCheck = true;
      this.Point2.Text = "2";
      this.Point2.Click += new System.EventHandler(this.Point2_Click);
      // 
      // Point3
      // 
      this.Point3.Index = 2;
      this.Point3.RadioCheck = true;
      this.Point3.Text = "3";
      this.Point3.Click += new System.EventHandler(this.Point3_Click);
      // 
      // Point4
      // 
      this.Point4.Checked = true;
      this.Point4.Index = 3;
      this.Point4.RadioCheck = true;
      this.Point4.Text = "4";
      this.Point4.Click += new System.EventHandler(this.Point4_Click);
      // 
      // Point5
      // 
      this.Point5.Index = 4;
      this.Point5.RadioCheck = true;
      this.Point5.Text = "5";
      this.Point5.Click += new System.EventHandler(this.Point5_Click);
      // 
      // CharsetMenu
      // 
      this.CharsetMenu.Index = 3;
      this.CharsetMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.CharsetDefault,
            this.CharsetCustom});
      this.CharsetMenu.Text = "Charset";
      this.CharsetMenu.Popup += new System.EventHandler(this.CharsetMenu_Popup);
      // 
      // CharsetDefault
      // 
      this.CharsetDefault.Checked = true;
      this.CharsetDefault.Index = 0;
      this.CharsetDefault.RadioCheck = true;
      this.CharsetDefault.Text = "Default";
      this.CharsetDefault.Click += new System.EventHandler(this.CharsetDefault_Click);
      // 
      // CharsetCustom
      // 
      this.CharsetCustom.Index = 1;
      this.CharsetCustom.RadioCheck = true;
      this.CharsetCustom.Text = "Custom...";
      this.CharsetCustom.Click += new System.EventHandler(this.CharsetCustom_Click);
      // 
      // LoggingMenu
      // 
      this.LoggingMenu.Index = 4;
      this.LoggingMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Logging,
            this.LogCustom,
            this.AnalyzeLog});
      this.LoggingMenu.Text = "Logging";
      // 
      // Logging
      // 
      this.Logging.Index = 0;
      this.Logging.Text = "Logging...";
      this.Logging.Click += new System.EventHandler(this.Logging_Click);
      // 
      // LogCustom
      // 
      this.LogCustom.Index = 1;
      this.LogCustom.Text = "Log String...";
      this.LogCustom.Click += new System.EventHandler(this.LogCustom_Click);
      // 
      // AnalyzeLog
      // 
      this.AnalyzeLog.Index = 2;
      this.AnalyzeLog.Text = "Analyze Log...";
      this.AnalyzeLog.Click += new System.EventHandler(this.AnalyzeLog_Click);
      // 
      // WindowMenu
      // 
      this.WindowMenu.Index = 3;
      this.WindowMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.OnTop,
            this.InTaskbar});
      this.WindowMenu.Text = "&Window";
      // 
      // OnTop
      // 
      this.OnTop.Checked = true;
      this.OnTop.Index = 0;
      this.OnTop.Text = "Always on &Top";
      this.OnTop.Click += new System.EventHandler(this.OnTop_Click);
      // 
      // InTaskbar
      // 
      this.InTaskbar.Checked = true;
      this.InTaskbar.Index = 1;
      this.InTaskbar.Text = "&Show in Taskbar";
      this.InTaskbar.Click += new System.EventHandler(this.InTaskbar_Click);
      // 
      // HelpMenu
      // 
      this.HelpMenu.Index = 4;
      this.HelpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Chart,
            this.Web,
            this.About});
      this.HelpMenu.Text = "&Help";
      // 
      // Chart
      // 
      this.Chart.Index = 0;
      this.Chart.Shortcut = System.Windows.Forms.Shortcut.CtrlH;
      this.Chart.Text = "&Character Chart";
      this.Chart.Click += new System.EventHandler(this.Chart_Click);
      // 
      // Web
      // 
      this.Web.Index = 1;
      this.Web.Text = "&unistroke.example";
      this.Web.Click += new System.EventHandler(this.Web_Click);
      // 
      // About
      // 
      this.About.Index = 2;
      this.About.Text = "&About...";
      this.About.Click += new System.EventHandler(this.About_Click);
      // 
      // MainForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(260, 201);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Menu = this.MainMenu;
      this.MinimumSize = new System.Drawing.Size(276, 280);
      this.Name = "MainForm";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.Text = "EdgeWrite";
      this.TopMost = true;
      this.Load += new System.EventHandler(this.MainForm_Load);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
      this.Resize += new System.EventHandler(this.MainForm_Resize);
      this.ResumeLayout(false);

    }
    #endregion


    /// <summary>
    /// Windows Forms and its common file dialogs need a single-threaded apartment on the UI thread.
    /// </summary>
    [STAThread]
    static void Main() {
      // Runs the message loop until the form closes; all joystick and menu handlers run on this
      // thread.
      Application.Run( new MainForm() );
    }


    /// <summary>
    /// Builds the menus, then creates the recognizer and joystick. Event wiring must be in place
    /// before Load calls Acquire so the acquired or lost event can close the wait form.
    /// </summary>
    public MainForm() {
      InitializeComponent();

      // Every poll that adds a point calls Invalidate, so double-buffered user painting keeps the
      // redraws from flickering.
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
      
      _ew = new Recognizer();
      _lw = _ew.Logger;
      _pw = _ew.Painter;

      // The form is passed to the joystick wrapper.
      _joystick = new PolledJoystick( this );
      _joystick.DeviceAcquiredEvent += new EventHandler( OnJoystickAcquired );
      _joystick.DeviceLostEvent += new EventHandler( OnJoystickLost );
      _joystick.JoystickPolledEvent += new PolledJoystickEventHandler( OnJoystickPolled );
      _joystick.JoystickDownEvent += new PolledJoystickEventHandler( OnJoystickButtonDown );
      // Matches the Poll10 item checked at design time.
      _joystick.PollTime = 10;

      // Default dwell of 100 ms, matching Dwell100; center dwells use this value, side edges use
      // twice it and a center arrival after a side edge uses half of it.
      _segmentMs = 100;
    }
    
    
    #region load, drawing, and closing events

    /// <summary>
    /// Shows the wait form, sizes the recognizer plane and regions, sets painter defaults, and only
    /// then acquires the joystick so that the first poll finds a configured plane.
    /// </summary>
    private void MainForm_Load( object sender, EventArgs e ) {
      // Acquire the joystick if one is plugged in
      _waitForm = new WaitForm();
      _waitForm.Message = @"Acquiring Joystick";
      _waitForm.Owner = this;
      _waitForm.Show();
      // Update paints the wait form right away, so its message is visible even while the rest of
      // Load keeps the message loop busy.
      _waitForm.Update();

      // Insets the plane 2 pixels from the client edges; with a 260 by 201 client area the
      // arguments are 2, 2, 255, 196. Resize recomputes it the same way.
      _ew.Plane = new EwRectangle( 2, 2, ClientRectangle.Width - 5, ClientRectangle.Height - 5 );
      // Corners take 33 percent of the plane on each axis, and edges and center 10 percent.
      // Segment and EaseDiagonals restore the corner value after shrinking corners.
      _ew.SetPercent( Corners, new SizeF( 0.33f, 0.33f ), false );
      _ew.SetPercent( Edges, new SizeF( 0.1f, 0.1f ), false);
      _ew.SetPercent( EwRegion.Center, new SizeF( 0.1f, 0.1f ), false);
      _ew.LockCorners(true, false);
      _ew.CancelOutside = false;

      // Radius 3 is what the Point Size popup shows checked, regardless of the Point4 design-time
      // flag.
      _pw.PointRadius = 3;
      _pw.PointConnection = Painter.PointConnectionStyle.Straight;
      // Draws corners and center only, matching the design-time checks on DrawCorner and
      // DrawCenter, with edges off.
      _pw.Regions = Corners | EwRegion.Center;
      _pw.ResultFont = new Font( FontFamily.GenericMonospace, 14, FontStyle.Bold );
      
      // Completion is reported by OnJoystickAcquired or OnJoystickLost, and both of them close the
      // wait form.
      _joystick.Acquire();
    }

    
    /// <summary>
    /// Releases the device as soon as closing starts, so no poll event arrives while the form is
    /// being torn down.
    /// </summary>
    private void MainForm_FormClosing( object sender, FormClosingEventArgs e ) {
      _joystick.Release();
    }
    
    
    /// <summary>
    /// Also closes the log file if logging is still on, so the logger is left closed after exit.
    /// </summary>
    private void MainForm_FormClosed( object sender, FormClosedEventArgs e ) {
      _joystick.Release();
      if( _lw.IsOpen ) { _lw.Close(); }
    }


    /// <summary>
    /// Rebuilds the plane from the new client size and places the result text 2 pixels above the
    /// center region. For example, a plane center Y of 100 and a center height of 20 put the text
    /// at Y 78.
    /// </summary>
    private void MainForm_Resize( object sender, EventArgs e ) {
      _ew.Plane = new EwRectangle( 2, 2, ClientRectangle.Width - 5, ClientRectangle.Height - 5 );
      _pw.CenterResultAt = new PointF( _ew.Plane.Center.X, _ew.Plane.Center.Y - _ew.Center.Height - 2 );
      // The whole client area is repainted because the plane and text position both moved.
      Invalidate();
    }
    
    
    /// <summary>
    /// All drawing of regions, points and results is left to the recognizer's painter.
    /// </summary>
    private void MainForm_Paint( object sender, PaintEventArgs e ) {
      _pw.Paint( e.Graphics );
    }

    
    /// <summary>
    /// Exit on ESC.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">A KeyPressEventArgs.</param>
    private void MainForm_KeyPress( object sender, KeyPressEventArgs e ) {
      // Keys.Escape cast to char is 27, the character a key press reports for the Esc key.
      if( e.KeyChar == (char)Keys.Escape ) {
        this.Close();
      }
    }

    #endregion


    #region joystick event handlers

    /// <summary>
    /// OnJoystickAcquired occurs when the attached joystick
    /// is ready for input.
    /// </summary>
    /// <param name="source">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void OnJoystickAcquired( object source, EventArgs e ) {
      // The null check and reset let either joystick event close the wait form without closing it
      // twice.
      if( _waitForm != null ) {
        _waitForm.Close();
        _waitForm.Dispose();
        _waitForm = null;
      }
    }


    /// <summary>
    /// OnJoystickLost occurs when the attached joystick
    /// becomes unavailable.
    /// </summary>
    /// <param name="source">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void OnJoystickLost( object source, EventArgs e ) {
      // Clears any wait form first so that the retry prompt is not left behind it.
      if( _waitForm != null ) {
        _waitForm.Close();
        _waitForm.Dispose();
        _waitForm = null;
      }
      
      // Retry shows a new wait form and acquires again, and the next acquired or lost event closes
      // it. Cancel leaves the joystick unacquired until the user restarts the app.
      DialogResult result = MessageBox.Show( this, "Connection with joystick lost. Re-acquire?", "Joystick Lost", MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand );
      if( result == DialogResult.Retry ) {
        _waitForm = new WaitForm();
        _waitForm.Message = @"Acquiring Joystick";
        _waitForm.Owner = this;
        _waitForm.Show();
        _joystick.Acquire();
      }
    }
    
    
    /// <summary>
    /// Any joystick button locks or cycles word candidates, and only while word prediction is
    /// running; otherwise buttons are ignored.
    /// </summary>
    private void OnJoystickButtonDown( object sender, PolledJoystickEventArgs e ) {
      if( _ew.IsWordEngineStarted ) {
        _ew.LockOrCycleWords();
        Invalidate();
      }
    }


    /// <summary>
    /// OnJoystickPolled occurs each time the joystick is polled
    /// for input if the attached joystick is ready.
    /// </summary>
    /// <param name="source">The event source.</param>
    /// <param name="e">A PolledJoystickEventArgs.</param>
    private void OnJoystickPolled( object source, PolledJoystickEventArgs e ) {
      // DateTime ticks are 100 ns each, so every dwell limit below turns milliseconds into ticks
      // by TimeSpan.TicksPerMillisecond. With the default 100 ms that is 1,000,000 ticks.
      long now = System.DateTime.Now.Ticks;
      
      // convert e into a PointF
      PointF pt = GetPointFromAxis( e );
      
      // map the converted point from joystick space into the current plane
      pt = _ew.MapToPlane( pt, _joystick.CoordinatePlane );

      // hit test determines which region we are in
      EwRegion zone = _ew.HitTest( pt, false );
      
      // With HasCorners true, a stroke ends on a center dwell. Without it, the side edges become
      // dwell targets so a stroke can be ended or edited there.
      if( _ew.HasCorners ) {

        // arrive at center?
        if( zone == EwRegion.Center ) {
      
          // The first poll in the center starts the timer and records one center point. Later
          // polls only compare elapsed time, so resting in the center adds a single point.
          if( _enteredCenter == 0 ) {
            _enteredCenter = now;
            _ew.AddPoint( pt );
            Invalidate();
          } else if( now - _enteredCenter > _segmentMs * TimeSpan.TicksPerMillisecond) {
            // Fires on the first poll past the limit. With 10 ms polls and a 100 ms dwell that is
            // about the eleventh poll after arrival.
            Segment( now );
          }
          // Center polls stop here, so the point-adding code below never sees a center point.
          return;
        }
        
        
        // arrive at point?
        if( !pt.Equals(_ew.LastPoint) ) {
          // Leaving the center for any new point cancels the dwell, so the stick must rest in the
          // center without interruption to end a stroke.
          _enteredCenter = 0;
          _ew.AddPoint( pt );
          // Only corner arrivals adjust the corner sizes; edge points are added without easing.
          if( (zone & Corners) != 0 ) 
            EaseDiagonals( zone );
          Invalidate();
          return;
        }

      } else { // no corners

        // arrive at corner?
        if( (zone & Corners) != 0 ) {
          // A corner arrival cancels any pending side-edge or center dwell.
          _wasEdgeBksp = false;
          _wasEdgeSpace = false;
          _enteredCenter = 0;
          _ew.AddPoint( pt );
          EaseDiagonals( zone );
          Invalidate();
          return;
        }

        // arrive at Left or Right edge?
        if( (zone & (EwRegion.LeftEdge)) != 0 
         || (zone & (EwRegion.RightEdge)) != 0 ) {
          // Records which side edge is held, so that a following center arrival can end the
          // segment sooner.
          _wasEdgeBksp = (zone & EwRegion.LeftEdge) != 0;
          _wasEdgeSpace = (zone & EwRegion.RightEdge) != 0;

          // The first edge poll starts the timer and adds one point. Side edges need twice the
          // dwell; with 100 ms that is 2,000,000 ticks.
          if( _enteredCenter == 0 ) {
            _enteredCenter = now;
            _ew.AddPoint( pt );
            Invalidate();
          } else if( now - _enteredCenter > 2 * _segmentMs * TimeSpan.TicksPerMillisecond) {
            Segment( now );
          }
          return;
        }
        
        // arrive at center?
        if( zone == EwRegion.Center ) {
          
          // A center arrival counts only after a side edge. Coming straight from the edge,
          // _enteredCenter still holds the edge's start time, so the half dwell, 500,000 ticks
          // with 100 ms, is measured from when the edge was reached.
          if( (_wasEdgeBksp || _wasEdgeSpace) ) {
            
            if( _enteredCenter == 0 ) {
              _enteredCenter = now;
              _ew.AddPoint( pt );
              Invalidate();
            } else if( (now - _enteredCenter) > 0.5 * _segmentMs * TimeSpan.TicksPerMillisecond) {
              Segment( now );
            }
            return;
          }
        }

        // Any other zone, such as a top or bottom edge, the center with no edge flag, or outside
        // the regions, cancels the dwell timer but keeps the edge flags.
        _enteredCenter = 0;
      }
    }
    
    
    /// <summary>
    /// Segment the current sequence of points for Recognize.
    /// </summary>
    /// <param name="now">The current time.</param>
    private void Segment( long now ) {
      // When Sequence is 0 there is nothing to recognize, so only the state reset below runs.
      if( _ew.Sequence != 0 ) {
        _ew.Recognize( true );
      }
      // Clears the edge flags and the timer so the next stroke starts fresh, and restores corners
      // that EaseDiagonals may have shrunk.
      _wasEdgeBksp = false;
      _wasEdgeSpace = false;
      _enteredCenter = 0;
      _ew.SetPercent( Corners, new SizeF( 0.33f, 0.33f), false );
      Invalidate();
    }
    
    
    /// <summary>
    /// Adjust for slight oddities that may occur when arriving
    /// at a diagonal point.
    /// </summary>
    /// <param name="zone">The current region.</param>
    private void EaseDiagonals( EwRegion zone ) {
      // Eased corners drop from 33 percent to 12.5 percent of the plane on each axis.
      const float percent = 0.125f;
    
      // With the right stick at a right-hand corner, the two left corners shrink. With the left
      // stick at a left-hand corner, the two right corners shrink. Every other combination
      // restores all four corners to 33 percent.
      if( _axis == Axis.Right && (zone == EwRegion.TopRight || zone == EwRegion.BottomRight) ) {
        _ew.SetPercent( EwRegion.BottomLeft | EwRegion.TopLeft, new SizeF( percent, percent ), false );
      } else if( _axis == Axis.Left && (zone == EwRegion.BottomLeft || zone == EwRegion.TopLeft) ) {
        _ew.SetPercent( EwRegion.TopRight | EwRegion.BottomRight, new SizeF( percent, percent ), false );
      } else {
        _ew.SetPercent( Corners, new SizeF( 0.33f, 0.33f), false );
      }
      
      Invalidate();
    }
    
    
    /// <summary>
    /// Get a PointF from the specified PolledJoystickEventArgs.
    /// </summary>
    /// <param name="e">The specified PolledJoystickEventArgs.</param>
    /// <returns>A PointF from the specified PolledJoystickEventArgs.</returns>
    private PointF GetPointFromAxis( PolledJoystickEventArgs e ) {
      // The device's string form is matched by prefix to decide which axis values carry the right
      // stick.
      string dev = _joystick.ToString();
      PointF pt = PointF.Empty;
      switch( _axis ) {
        case Axis.Right:
          // Devices whose name starts with this prefix report the right stick as Rz for X and the
          // first slider for Y.
          if( dev.StartsWith( "Cyborg" ) ) {
            pt.X = e.Rz; pt.Y = e.Sliders.X;
          } else if( dev.StartsWith( "Logitech" ) ) {
            // This prefix and any other device read Z for X and Rz for Y.
            pt.X = e.Z; pt.Y = e.Rz;
          } else { // default to this
            pt.X = e.Z; pt.Y = e.Rz;
          }
          break;
        case Axis.Left:
          // The left stick uses the primary X and Y axes on every device.
          pt.X = e.X; pt.Y = e.Y;
          break;
        case Axis.Dpad:
          break;
      }
      return pt;
    }

    #endregion


    #region file menu

    /// <summary>
    /// Check or un-check Notepad and WordPredict items depending
    /// on whether these processes are active.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void FileMenu_Popup( object sender, EventArgs e ) {
      // Notepad may have been closed outside this app, so the check is re-derived from the process
      // each time the menu opens.
      Notepad.Checked = _noteProc != null && !_noteProc.HasExited;
      WordPredict.Checked = _ew.IsWordEngineStarted;
    }


    /// <summary>
    /// Exit.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void Exit_Click( object sender, EventArgs e ) {
      // Closing runs FormClosing and FormClosed, which release the joystick and close the log.
      this.Close();
    }


    /// <summary>
    /// Toggle whether modes are disabled.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void NoModes_Click( object sender, EventArgs e ) {
      // The check mark is the only record of this toggle; the recognizer receives the new value on
      // each click.
      NoModes.Checked = !NoModes.Checked;
      _ew.DisableModes = NoModes.Checked;
    }
    
    
    /// <summary>
    /// Run or terminate Notepad. If terminating, call for a soft close first.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void Notepad_Click( object sender, EventArgs e ) {
      // The check is flipped first and the new value decides the action. It reflects the last
      // popup refresh, so the process state is checked again below.
      Notepad.Checked = !Notepad.Checked;
      if( Notepad.Checked ) {
        // Starts a new Notepad if none is running from here, or otherwise brings the running one
        // to the front.
        if( _noteProc == null || _noteProc.HasExited ) {
          _noteProc = System.Diagnostics.Process.Start( "notepad.exe" );
        } else {
          Win32.SetForegroundWindow( _noteProc.MainWindowHandle );
        }
      } else {
        if( _noteProc != null ) {
          if( !_noteProc.HasExited) {
            // CloseMainWindow asks Notepad to close the way the user would, so it can still prompt
            // to save. The reference is dropped either way.
            _noteProc.CloseMainWindow();
          }
          _noteProc = null;
        }
      }
    }
    
    
    /// <summary>
    /// Turn word prediction on or off. If prediction is off, a prompt
    /// to acquire the necessary file references is provided.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void WordPredict_Click( object sender, EventArgs e ) {
      // When prediction is running, this stops it with no prompts.
      if( _ew.IsWordEngineStarted ) {
        _ew.StopWordEngine();
      } else {
        // The default names prefill the dialogs. Cancelling the vocabulary or trigram dialog
        // aborts without starting anything.
        string freq = "News.vfreq";

        if( OpenFileHelper( "Open Vocabulary File", "Vocabulary File (*.vfreq)|*.vfreq", ref freq ) == DialogResult.OK ) {
          string id3 = "News.id3gram";
          
          if( OpenFileHelper( "Open Trigram File", "Trigram File (*.id3gram)|*.id3gram", ref id3 ) == DialogResult.OK ) { 
            string ufreq = string.Empty;
            
            // Yes asks for a user file, No starts with an empty user file name and Cancel aborts.
            // If the user file dialog is then cancelled, ufreq stays empty and the engine still
            // starts.
            DialogResult r = MessageBox.Show( this, "Would you like to provide an optional user vocabulary file (*.ufreq)?", "User File", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );

            if( r == DialogResult.Yes ) { OpenFileHelper( "Open User Vocabulary File", "User Vocabulary File (*.ufreq)|*.ufreq", ref ufreq ); }
            if( r != DialogResult.Cancel ) { _ew.StartWordEngine( freq, id3, ufreq, true ); }
          }
        }
      }
    }
    
    
    /// <summary>
    /// Open a file dialog at the specified reference. Set the dialog's
    /// defaults prior to calling.
    /// </summary>
    /// <param name="caption">The dialog title.</param>
    /// <param name="filter">The filter string for the dialog.</param>
    /// <param name="filename">The fully-qualified path to the requested file location.</param>
    /// <returns>The DialogResult corresponding to the user's choice.</returns>
    private DialogResult OpenFileHelper( string caption, string filter, ref string filename ) {
      // The dialog is created and disposed on each call, so no state carries over between prompts.
      OpenFileDialog ofd = new OpenFileDialog();
      ofd.Title = caption;
      ofd.Filter = filter;
      ofd.FileName = filename;
      DialogResult result = ofd.ShowDialog( this );
      // The caller's filename changes only on OK, so a cancel keeps the default it passed in.
      if( result == DialogResult.OK ) filename = ofd.FileName;
      ofd.Dispose();
      return result;
    }

    #endregion


    #region joystick menu

    /// <summary>
    /// Use the joystick's right axis, left axis, or d-pad control input.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void AxisMenu_Popup( object sender, EventArgs e ) {
      // Radio checks are recomputed from _axis each time the submenu opens.
      RightAxis.Checked = _axis == Axis.Right;
      LeftAxis.Checked = _axis == Axis.Left;
      DpadAxis.Checked = _axis == Axis.Dpad;
    }


    /// <summary>
    /// Set joystick input to the right axis.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void RightAxis_Click( object sender, EventArgs e ) {
      // Takes effect on the next poll, because GetPointFromAxis reads _axis every time.
      _axis = Axis.Right;
    }


    /// <summary>
    /// Set joystick input to the left axis.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void LeftAxis_Click( object sender, EventArgs e ) {
      _axis = Axis.Left;
    }


    /// <summary>
    /// Set joystick input to the d-pad axis.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void DpadAxis_Click( object sender, EventArgs e ) {
      _axis = Axis.Dpad;
    }


    /// <summary>
    /// Calibrate the joystick.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void Calibrate_Click( object sender, EventArgs e ) {
      // Calibration is skipped silently when no joystick is acquired.
      if( _joystick.IsAcquired ) {
        _joystick.Calibrate();
      }
    }
    

    /// <summary>
    /// Set joystick polling frequency.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void PollMenu_Popup(object sender, System.EventArgs e) {
      // Only the five listed poll times get a check; any other PollTime value leaves all five
      // unchecked.
      Poll10.Checked = _joystick.PollTime == 10;
      Poll25.Checked = _joystick.PollTime == 25;
      Poll50.Checked = _joystick.PollTime == 50;
      Poll100.Checked = _joystick.PollTime == 100;
      Poll250.Checked = _joystick.PollTime == 250;
    }
    
    
    private void Poll10_Click(object sender, System.EventArgs e) {
      _joystick.PollTime = 10;
    }
    
    
    private void Poll25_Click(object sender, System.EventArgs e) {
      _joystick.PollTime = 25;
    }

    
    private void Poll50_Click(object sender, System.EventArgs e) {
      _joystick.PollTime = 50;
    }
    
    
    private void Poll100_Click(object sender, System.EventArgs e) {
      _joystick.PollTime = 100;
    }
    
    
    private void Poll250_Click(object sender, System.EventArgs e) {
      _joystick.PollTime = 250;
    }

        
    /// <summary>
    /// Set center point dwell time for segmenting.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void DwellMenu_Popup( object sender, EventArgs e ) {
      // Only the five listed dwell lengths get a check; any other _segmentMs value leaves all five
      // unchecked.
      Dwell25.Checked = _segmentMs == 25;
      Dwell50.Checked = _segmentMs == 50;
      Dwell100.Checked = _segmentMs == 100;
      Dwell250.Checked = _segmentMs == 250;
      Dwell500.Checked = _segmentMs == 500;
    }
    
    
    /// <summary>
    /// A new dwell applies from the next poll's comparison, including a dwell already in progress.
    /// </summary>
    private void Dwell25_Click( object sender, EventArgs e ) {
      _segmentMs = 25;
    }
    
    
    private void Dwell50_Click( object sender, EventArgs e ) {
      _segmentMs = 50;
    }
    
    
    private void Dwell100_Click( object sender, EventArgs e ) {
      _segmentMs = 100;
    }
    
    
    private void Dwell250_Click( object sender, EventArgs e ) {
      _segmentMs = 250;
    }
    
    
    private void Dwell500_Click( object sender, EventArgs e ) {
      _segmentMs = 500;
    }

    #endregion


    #region edgewrite menu

    // MODES

    /// <summary>
    /// Toggle the corner region's representation.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void DrawCorner_Click(object sender, System.EventArgs e) {
      // If any corner bit is set, all four are cleared; otherwise all four are set. A partial set
      // therefore toggles off first.
      if( ( _pw.Regions & Corners ) != 0 ) {
        _pw.Regions &= ~Corners;
      } else {
        _pw.Regions |= Corners;
      }
      DrawCorner.Checked = ( _pw.Regions & Corners ) != 0;
      // Only the plane's rectangle is repainted, using EwRectangle's conversion to Rectangle.
      Invalidate( (Rectangle) _ew.Plane );
    }


    /// <summary>
    /// Toggle the center region's representation.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>    
    private void DrawCenter_Click( object sender, EventArgs e ) {
      if( ( _pw.Regions & EwRegion.Center ) != 0 ) {
        _pw.Regions &= ~EwRegion.Center;
      } else {
        _pw.Regions |= EwRegion.Center;
      }
      DrawCenter.Checked = ( _pw.Regions & EwRegion.Center ) != 0;
      Invalidate( (Rectangle) _ew.Plane );
    }
    
    
    /// <summary>
    /// Toggle the edge regions' representation.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void DrawEdges_Click( object sender, EventArgs e ) {
      // Toggles only the left and right edges, the same pair the no-corner poll logic treats as
      // dwell targets; top and bottom edges are untouched.
      if( ( _pw.Regions & SideEdges ) != 0 ) {
        _pw.Regions &= ~SideEdges;
      } else {
        _pw.Regions |= SideEdges;
      }
      DrawEdges.Checked = ( _pw.Regions & SideEdges ) != 0;
      Invalidate( (Rectangle) _ew.Plane );
    }
    
    
    /// <summary>
    /// Set point marker color.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void ColorMenu_Popup(object sender, System.EventArgs e) {
      // The green item stands for Color.DarkGreen, so this check must use the same color the Green
      // handlers set.
      Red.Checked = _pw.PointColor == Color.Red;
      Blue.Checked = _pw.PointColor == Color.Blue;
      Green.Checked = _pw.PointColor == Color.DarkGreen;
      Goldenrod.Checked = _pw.PointColor == Color.Goldenrod;
      Black.Checked = _pw.PointColor == Color.Black;
      Silver.Checked = _pw.PointColor == Color.Silver;
    }


    /// <summary>
    /// Handle owner draw MeasureItem events for the point color menu.
    /// </summary>
    /// <param name="e">A MeasureItemEventArgs.</param>
    /// <param name="item">A string of text to display.</param>
    private void MeasureItemHelper(MeasureItemEventArgs e, string item) {
      // Uses the same font as DrawItemHelper, so the measured size matches what is drawn.
      Font font = new Font( FontFamily.GenericSansSerif, 8.25f );
      SizeF sizeF = e.Graphics.MeasureString( item, font );
      // Adds 10 pixels of width and 3 of height to the measured text. A 20.3 by 13.1 measure gives
      // an item of 31 by 17.
      e.ItemWidth = (int) Math.Ceiling( sizeF.Width ) + 10;
      e.ItemHeight = (int) Math.Ceiling( sizeF.Height ) + 3;
      font.Dispose();
    }


    /// <summary>
    /// Handle owner draw DrawItem events for the point color menu.
    /// </summary>
    /// <param name="e">A DrawItemEventArgs.</param>
    /// <param name="item">A string of text to display.</param>
    /// <param name="color">The color in which to draw the text.</param>
    private void DrawItemHelper(DrawItemEventArgs e, string item, Color color) {
      Font font = new Font( FontFamily.GenericSansSerif, 8.25f );

      // Selected items draw white text on the system highlight; others draw the text in its own
      // color on the menu background.
      if( ( e.State & DrawItemState.Selected ) != 0 ) { // selected
        SolidBrush highlight = new System.Drawing.SolidBrush( SystemColors.Highlight );
        e.Graphics.FillRectangle( highlight, e.Bounds );
        // The text starts 14 pixels in, which leaves room for the 7-pixel check dot drawn 4 pixels
        // from the left.
        e.Graphics.DrawString( item, font, Brushes.White, e.Bounds.X + 14, e.Bounds.Y + 1 );
        highlight.Dispose();
      } else { // not selected
        SolidBrush normal = new System.Drawing.SolidBrush( e.BackColor );
        SolidBrush text = new System.Drawing.SolidBrush( color );
        e.Graphics.FillRectangle( normal, e.Bounds );
        e.Graphics.DrawString( item, font, text, e.Bounds.X + 14, e.Bounds.Y + 1 );
        text.Dispose();
        normal.Dispose();
      }
      
      // Owner-drawn items get no built-in check mark, so a checked radio item is shown by this
      // dot.
      if( ( e.State & DrawItemState.Checked ) != 0 ) { // checked
        e.Graphics.FillEllipse( Brushes.Black, e.Bounds.X + 4, e.Bounds.Y + 4, 7, 7 );
      }
      
      font.Dispose();
    }
    
    
    private void Red_MeasureItem( object sender, MeasureItemEventArgs e) {
      MeasureItemHelper( e, "Red" );
    }

    
    private void Red_DrawItem( object sender, DrawItemEventArgs e) {
      DrawItemHelper( e, "Red", Color.Red );
    }

    
    private void Red_Click( object sender, EventArgs e) {
      // Each color click invalidates the form so existing points redraw in the new color.
      _pw.PointColor = Color.Red;
      this.Invalidate();
    }

    
    private void Blue_MeasureItem( object sender, MeasureItemEventArgs e) {
      MeasureItemHelper( e, "Blue" );
    }
    
    
    private void Blue_DrawItem( object sender, DrawItemEventArgs e) {
      DrawItemHelper( e, "Blue", Color.Blue );
    }

    
    private void Blue_Click( object sender, EventArgs e) {
      _pw.PointColor = Color.Blue;
      this.Invalidate();
    }

    
    private void Green_MeasureItem( object sender, MeasureItemEventArgs e) {
      MeasureItemHelper( e, "Green" );
    }
    
    
    private void Green_DrawItem( object sender, DrawItemEventArgs e) {
      // The label says Green, but the drawn and stored color is DarkGreen, in line with
      // Green_Click and ColorMenu_Popup.
      DrawItemHelper( e, "Green", Color.DarkGreen );
    }
    
    
    private void Green_Click( object sender, EventArgs e) {
      _pw.PointColor = Color.DarkGreen;
      this.Invalidate();
    }
    
    
    private void Goldenrod_MeasureItem( object sender, MeasureItemEventArgs e) {
      MeasureItemHelper( e, "Gold" );
    }
    
    
    private void Goldenrod_DrawItem( object sender, DrawItemEventArgs e) {
      DrawItemHelper( e, "Gold", Color.Goldenrod );
    }
    
    
    private void Goldenrod_Click( object sender, EventArgs e) {
      _pw.PointColor = Color.Goldenrod;
      this.Invalidate();
    }

    
    private void Black_MeasureItem( object sender, MeasureItemEventArgs e) {
      MeasureItemHelper( e, "Black" );
    }
    
    
    private void Black_DrawItem( object sender, DrawItemEventArgs e) {
      DrawItemHelper( e, "Black", Color.Black );
    }

    
    private void Black_Click( object sender, EventArgs e) {
      _pw.PointColor = Color.Black;
      this.Invalidate();
    }
    
    
    private void Silver_MeasureItem( object sender, MeasureItemEventArgs e) {
      MeasureItemHelper( e, "Silver" );
    }

    
    private void Silver_DrawItem( object sender, DrawItemEventArgs e) {
      DrawItemHelper( e, "Silver", Color.Silver );
    }

    
    private void Silver_Click( object sender, EventArgs e) {
      _pw.PointColor = Color.Silver;
      this.Invalidate();
    }
    

    /// <summary>
    /// Set point marker sizing.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void PointSizeMenu_Popup(object sender, System.EventArgs e) {
      // Only radii 1 to 5 get a check; any other radius leaves all five unchecked.
      Point1.Checked = _pw.PointRadius == 1;
      Point2.Checked = _pw.PointRadius == 2;
      Point3.Checked = _pw.PointRadius == 3;
      Point4.Checked = _pw.PointRadius == 4;
      Point5.Checked = _pw.PointRadius == 5;
    }


    /// <summary>
    /// Set point marker size to 1.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void Point1_Click(object sender, System.EventArgs e) {
      // Each size click invalidates the form so existing points redraw at the new radius.
      _pw.PointRadius = 1;
      this.Invalidate();
    }


    /// <summary>
    /// Set point marker size to 2.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void Point2_Click(object sender, System.EventArgs e) {
      _pw.PointRadius = 2;
      this.Invalidate();
    }


    /// <summary>
    /// Set point marker size to 3.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void Point3_Click(object sender, System.EventArgs e) {
      _pw.PointRadius = 3;
      this.Invalidate();
    }


    /// <summary>
    /// Set point marker size to 4.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void Point4_Click(object sender, System.EventArgs e) {
      _pw.PointRadius = 4;
      this.Invalidate();
    }


    /// <summary>
    /// Set point marker size to 5.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void Point5_Click(object sender, System.EventArgs e) {
      _pw.PointRadius = 5;
      this.Invalidate();
    }


    // CHARSET

    /// <summary>
    /// Determine how to set up the charset.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void CharsetMenu_Popup( object sender, EventArgs e ) {
      // An empty CharsetFile means the default charset; any other value is shown as custom.
      CharsetDefault.Checked = _ew.CharsetFile == string.Empty;
      CharsetCustom.Checked = _ew.CharsetFile != string.Empty;
    }
    
    
    /// <summary>
    /// Use the default charset.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void CharsetDefault_Click( object sender, EventArgs e ) {
      _ew.CharsetFile = string.Empty;
    }

    
    /// <summary>
    /// Use a charset loaded from a chosen file.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void CharsetCustom_Click( object sender, EventArgs e ) {
      OpenFileDialog ofd = new OpenFileDialog();
      ofd.Title = "Open Charset File";
      ofd.Filter = "Charset File (*.xml)|*.xml";
      // A cancelled dialog leaves the current charset unchanged.
      if( ofd.ShowDialog(this) == DialogResult.OK ) {
        _ew.CharsetFile = ofd.FileName;
      }
      ofd.Dispose();
    }


    // LOGGING

    /// <summary>
    /// Open logging or close logger. Prompt for destination of log file,
    /// and indicate succes or failure.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void Logging_Click( object sender, EventArgs e ) {
      // The item's check mark is the on/off state for logging, so it must only be set after Open
      // succeeds.
      if( Logging.Checked ) {
        _lw.Close();
        Logging.Checked = false;
      } else {
        SaveFileDialog sfd = new SaveFileDialog();
        sfd.Title = "Name Log File";
        sfd.Filter = "Log File (*.xml)|*.xml";
        if( sfd.ShowDialog(this) == DialogResult.OK ) {
          // A failed Open leaves logging unchecked and shows an error; a cancelled dialog changes
          // nothing.
          if( _lw.Open( sfd.FileName ) ) {
            Logging.Checked = true;
          } else {
            MessageBox.Show( this, "Failed to write log. Perhaps file permissions are set incorrectly.", "Failed to Log", MessageBoxButtons.OK, MessageBoxIcon.Hand );
          }
        }
        sfd.Dispose();
      }
    }
    

    /// <summary>
    /// Analyze a log file. Confirm that log was accessed properly.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void AnalyzeLog_Click( object sender, EventArgs e ) {
      OpenFileDialog ofd = new OpenFileDialog();
      ofd.Title = "Open Log File";
      ofd.Filter = "Log File (*.xml)|*.xml";
      if( ofd.ShowDialog(this) == DialogResult.OK ) {
        // Analyze returns whether the file could be read and parsed, and the result is only
        // reported to the user.
        if( _lw.Analyze( ofd.FileName ) ) {
          MessageBox.Show( this, "Log parsed and analyzed successfully.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
        } else {
          MessageBox.Show( this, "Log was unable to be accessed or contained an error.", "Failure", MessageBoxButtons.OK, MessageBoxIcon.Hand );
        }
      }
      ofd.Dispose();
    }
    

    /// <summary>
    /// Log a custom string.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void LogCustom_Click( object sender, EventArgs e ) {
      // Passing -1 for both positions lets InputBox use its default placement.
      string log = Interaction.InputBox( "Enter custom string to log:", "Log String", String.Empty, -1, -1 );
      _lw.Custom( log );
    }

    
    // WINDOW
    
    /// <summary>
    /// Toggle on top property.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void OnTop_Click( object sender, EventArgs e ) {
      OnTop.Checked = !OnTop.Checked;
      // The check mark and TopMost are flipped together, starting from the design-time value true.
      TopMost = OnTop.Checked;
    }


    /// <summary>
    /// Toggle taskbar visibility.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void InTaskbar_Click( object sender, EventArgs e ) {
      InTaskbar.Checked = !InTaskbar.Checked;
      // Same toggle pattern as OnTop, with ShowInTaskbar also starting as true.
      ShowInTaskbar = InTaskbar.Checked;
    }


    // HELP
    
    /// <summary>
    /// Call Painter.ShowCharset and wait for modal termination.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void Chart_Click( object sender, EventArgs e ) {
      // The chart is owned by this form.
      _pw.ShowCharset( this );
    }


    /// <summary>
    /// Call the URLs for additional EdgeWrite support.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void Web_Click( object sender, EventArgs e ) {
      // Hands the address to the shell, which opens it in the default browser.
      System.Diagnostics.Process.Start( "http://www.unistroke.example/" );
    }


    /// <summary>
    /// Display the About form and wait for modal termination.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">An EventArgs.</param>
    private void About_Click( object sender, EventArgs e ) {
      // ShowDialog does not dispose a modal form, so it is disposed here after it returns.
      AboutForm form = new AboutForm();
      form.ShowDialog( this );
      form.Dispose();
    }
    
    #endregion
  }
}
