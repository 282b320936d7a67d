/*
 * Turns finger input from a touchpad into strokes for a Recognizer and shows them in a Windows
 * Forms window. Touchpad events pass through MapToPlane into the recognizer's plane and are added
 * as points. A finger lift triggers recognition unless a square is being defined, and the Paint
 * handler leaves all drawing to the recognizer's Painter. Nearly every menu Popup handler reads
 * the current settings of the touchpad, Recognizer or Painter to set its check marks, and each
 * Click handler writes a new setting and invalidates so the next Paint shows it. Window bounds and
 * the plane rectangle are written to an eight-line text file on Closing and read back in Main
 * before the form is built.
 */
namespace EdgeWrite.Touchpad
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// The ISerializable pair (GetObjectData and the protected constructor) is driven by Serialize
    /// and Deserialize below, which move the values through a plain text file rather than through a
    /// formatter.
    /// </summary>
    [Serializable]
    public class MainForm : System.Windows.Forms.Form, ISerializable
    {
        /// <summary>
        /// Finger events from this wrapper are subscribed only when Initialize reports NoError in
        /// MainForm_Load; ChooseDevice_Click shuts it down and reinitializes it in place.
        /// </summary>
        private Touchpad _touchpad;
        /// <summary>
        /// Holds the plane rectangle, region percentages, corner lock, charset file, defining state
        /// and word engine that the EdgeWrite menu handlers read and change.
        /// </summary>
        private Recognizer _ew;
        /// <summary>
        /// The Painter obtained from _ew.Painter when the form is built; point colour, radius,
        /// drawn regions and connection style are set on it directly.
        /// </summary>
        private Painter _pw;
        /// <summary>
        /// The Logger obtained from _ew.Logger; Logging_Click opens and closes it, and Dispose
        /// closes it if it is still open.
        /// </summary>
        private Logger _lw;
        /// <summary>
        /// The process started by Notepad_Click; null until one is started, and set back to null
        /// when the menu item is unchecked.
        /// </summary>
        private Process _noteProc = null;
        /// <summary>
        /// A relative path, so the state file is read and written in the process's current working
        /// directory.
        /// </summary>
        private const string iniFile = "square.ini";
        /// <summary>
        /// When true, MainForm_Resize and FillForm_Click keep the plane equal to the client area.
        /// It starts false and is not saved in the state file.
        /// </summary>
        private bool _fillForm;

        #region Windows Designer Code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.MainMenu MainMenu;
        private System.Windows.Forms.MenuItem FileMenu;
        private System.Windows.Forms.MenuItem ModeMenu;
        private System.Windows.Forms.MenuItem EdgeWriteMode;
        private System.Windows.Forms.MenuItem MouseMode;
        private System.Windows.Forms.MenuItem LiftMenu;
        private System.Windows.Forms.MenuItem Lift50;
        private System.Windows.Forms.MenuItem Lift100;
        private System.Windows.Forms.MenuItem Lift250;
        private System.Windows.Forms.MenuItem Lift500;
        private System.Windows.Forms.MenuItem RotationMenu;
        private System.Windows.Forms.MenuItem Rotate0;
        private System.Windows.Forms.MenuItem Rotate90;
        private System.Windows.Forms.MenuItem Rotate180;
        private System.Windows.Forms.MenuItem Rotate270;
        private System.Windows.Forms.MenuItem Separator4;
        private System.Windows.Forms.MenuItem RotateBack;
        private System.Windows.Forms.MenuItem About;
        private System.Windows.Forms.MenuItem DefineSquare;
        private System.Windows.Forms.MenuItem ChooseDevice;
        private System.Windows.Forms.MenuItem Separator2;
        private System.Windows.Forms.MenuItem EdgeWriteMenu;
        private System.Windows.Forms.MenuItem TouchpadMenu;
        private System.Windows.Forms.MenuItem DrawingMenu;
        private System.Windows.Forms.MenuItem DimensionsMenu;
        private System.Windows.Forms.MenuItem LockMenu;
        private System.Windows.Forms.MenuItem LoggingMenu;
        private System.Windows.Forms.MenuItem NoModes;
        private System.Windows.Forms.MenuItem DrawCorner;
        private System.Windows.Forms.MenuItem DrawCenter;
        private System.Windows.Forms.MenuItem DrawEdges;
        private System.Windows.Forms.MenuItem Separator6;
        private System.Windows.Forms.MenuItem DrawConnected;
        private System.Windows.Forms.MenuItem InflatedMenu;
        private System.Windows.Forms.MenuItem DeflatedMenu;
        private System.Windows.Forms.MenuItem CenterMenu;
        private System.Windows.Forms.MenuItem EdgesMenu;
        private System.Windows.Forms.MenuItem Inflate10;
        private System.Windows.Forms.MenuItem Inflate25;
        private System.Windows.Forms.MenuItem Inflate50;
        private System.Windows.Forms.MenuItem Inflate75;
        private System.Windows.Forms.MenuItem Deflate10;
        private System.Windows.Forms.MenuItem Deflate25;
        private System.Windows.Forms.MenuItem Deflate50;
        private System.Windows.Forms.MenuItem Deflate75;
        private System.Windows.Forms.MenuItem Center05;
        private System.Windows.Forms.MenuItem Center10;
        private System.Windows.Forms.MenuItem Center25;
        private System.Windows.Forms.MenuItem Center50;
        private System.Windows.Forms.MenuItem Edges05;
        private System.Windows.Forms.MenuItem Edges10;
        private System.Windows.Forms.MenuItem Edges25;
        private System.Windows.Forms.MenuItem Edges50;
        private System.Windows.Forms.MenuItem LockInflated;
        private System.Windows.Forms.MenuItem LockDeflated;
        private System.Windows.Forms.MenuItem LockUnlock;
        private System.Windows.Forms.MenuItem AnalyzeLog;
        private System.Windows.Forms.MenuItem LogCustom;
        private System.Windows.Forms.MenuItem ColorMenu;
        private System.Windows.Forms.MenuItem Red;
        private System.Windows.Forms.MenuItem Blue;
        private System.Windows.Forms.MenuItem Green;
        private System.Windows.Forms.MenuItem Black;
        private System.Windows.Forms.MenuItem PointSizeMenu;
        private System.Windows.Forms.MenuItem Point1;
        private System.Windows.Forms.MenuItem Point2;
        private System.Windows.Forms.MenuItem Point3;
        private System.Windows.Forms.MenuItem Point4;
        private System.Windows.Forms.MenuItem Point5;
        private System.Windows.Forms.MenuItem MoveMenu;
        private System.Windows.Forms.MenuItem Move0;
        private System.Windows.Forms.MenuItem Move5;
        private System.Windows.Forms.MenuItem Move10;
        private System.Windows.Forms.MenuItem Move50;
        private System.Windows.Forms.MenuItem Move100;
        private System.Windows.Forms.MenuItem Inflate35;
        private System.Windows.Forms.MenuItem Deflate40;
        private System.Windows.Forms.MenuItem Separator3;
        private System.Windows.Forms.MenuItem Move500;
        private System.Windows.Forms.MenuItem Lift25;
        private System.Windows.Forms.MenuItem Silver;
        private System.Windows.Forms.MenuItem Logging;
        private System.Windows.Forms.MenuItem Goldenrod;
        private System.Windows.Forms.MenuItem CharsetMenu;
        private System.Windows.Forms.MenuItem CharsetDefault;
        private System.Windows.Forms.MenuItem CharsetCustom;
        private System.Windows.Forms.MenuItem Separator5;
        private System.Windows.Forms.MenuItem Notepad;
        private System.Windows.Forms.MenuItem DrawNone;
        private System.Windows.Forms.MenuItem DrawAll;
        private System.Windows.Forms.MenuItem Separator8;
        private System.Windows.Forms.MenuItem Separator7;
        private System.Windows.Forms.MenuItem WindowMenu;
        private System.Windows.Forms.MenuItem HelpMenu;
        private System.Windows.Forms.MenuItem OnTop;
        private System.Windows.Forms.MenuItem InTaskbar;
        private System.Windows.Forms.MenuItem Web;
        private System.Windows.Forms.MenuItem Chart;
        private System.Windows.Forms.MenuItem FillForm;
        private System.Windows.Forms.MenuItem Separator9;
        private System.Windows.Forms.MenuItem WordPredict;
        private System.Windows.Forms.MenuItem Separator1;
        private System.Windows.Forms.MenuItem NoAccents;
        private System.Windows.Forms.MenuItem DrawOutside;
        private System.Windows.Forms.MenuItem Exit;
        
        /// <summary>
        /// STAThread is needed for Windows Forms and the common file dialogs used by the menu
        /// handlers.
        /// </summary>
        [STAThread]
        static void Main() 
        {
            // Deserialize returns null when the file is missing, short or unparsable, and Main
            // then uses the default constructor.
            MainForm form = Deserialize(iniFile);
            // The default constructor leaves the plane unset, so MainForm_Load sizes it to the
            // client area.
            if (form == null) form = new MainForm();
            Application.Run(form);
        }

        /// <summary>
        /// Builds the menus from the designer code first, then creates the Recognizer and takes its
        /// Painter and Logger from it, so _ew must be assigned before _pw and _lw.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // Every finger event calls Invalidate, so painting is done in one pass into an
            // off-screen buffer to keep the window from flickering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            _ew = new Recognizer();
            _pw = _ew.Painter;
            _lw = _ew.Logger;
            // The touchpad is only constructed here; it is not initialized or connected to events
            // until MainForm_Load runs.
            _touchpad = new Touchpad();
        }

        /// <summary>
        /// Initializes the form.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // Initialize the touchpad
            switch (_touchpad.Initialize())
            {
                // Without drivers the program cannot go on. PostMessage queues WM_CLOSE, so the
                // close happens after Load returns and the message loop runs, and it still goes
                // through Closing and so writes the state file.
                case Touchpad.InitResult.DriverError:
                    MessageBox.Show("No Synaptics drivers found. The program must exit.", "No Drivers Found", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Win32.PostMessage(this.Handle, Win32.WM_CLOSE, 0, 0);
                    break;
                // The window stays open but gets no finger events, and the Touchpad menu is
                // disabled so its device settings can't be changed.
                case Touchpad.InitResult.DeviceError:
                    MessageBox.Show("No Synaptics touchpad found. The Touchpad menu must be disabled.", "No Touchpad Found", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    TouchpadMenu.Enabled = false;
                    break;
                // The event handlers are attached only in this branch: down and move add points,
                // and up runs recognition.
                case Touchpad.InitResult.NoError:
                    _touchpad.FingerDown += new EdgeWrite.Touchpad.Touchpad.Touchpad_Event(this.OnTouchpadFingerDown);
                    _touchpad.FingerUp += new EdgeWrite.Touchpad.Touchpad.Touchpad_Event(this.OnTouchpadFingerUp);
                    _touchpad.FingerMove += new EdgeWrite.Touchpad.Touchpad.Touchpad_Event(this.OnTouchpadFingerMove);
                    break;
            }

            // An empty plane means no saved plane was applied, as happens on the default
            // constructor path. The plane then takes the whole client area and results are centred
            // on it.
            if (_ew.Plane == EwRectangle.Empty)
            {
                _ew.Plane = ClientRectangle;
                _pw.CenterResultAt = _ew.Plane.Center;
            }

            // The region percentages are reset on every load, because the state file only carries
            // geometry. These values match the items checked by default in the designer:
            // Inflate35, Deflate40, Center05 and Edges05. The last argument picks the inflated
            // (true) or deflated (false) set, and centre and edges are set only in the deflated
            // set.
            _ew.SetPercent(EwRegion.Corners, new SizeF(0.35f, 0.35f), true);
            _ew.SetPercent(EwRegion.Corners, new SizeF(0.4f, 0.4f), false);
            _ew.SetPercent(EwRegion.Center, new SizeF(0.05f, 0.05f), false);
            _ew.SetPercent(EwRegion.Edges, new SizeF(0.05f, 0.05f), false);

            // A radius of 3 matches Point3, which the designer checks by default.
            _pw.PointRadius = 3F;
        }

        /// <summary>
        /// Provide an escape hatch for closing the form.
        /// </summary>
        private void MainForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Closing through Escape raises Closing like any other close, so the state is saved
            // here too.
            if (e.KeyChar == (char)Keys.Escape) 
            {
                Close();
            }
        }

        /// <summary>
        /// Save the form state.
        /// </summary>
        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs on every close path (Escape, File->Exit, the title bar, or the posted
            // WM_CLOSE). Serialize writes any failure to the console only, so closing is never
            // cancelled.
            Serialize(iniFile);
        }

        /// <summary>
        /// Delloc form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true on an explicit Dispose. Only then are the touchpad, the open log
            // and the running word engine shut down, after the designer components.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();

                if(_touchpad != null)
                    _touchpad.Shutdown();

                // The logger is closed only if Logging_Click left it open.
                if(_lw.IsOpen)
                    _lw.Close();

                // Stops the engine started by WordPredict_Click, if it is still running.
                if(_ew.IsWordEngineStarted)
                    _ew.StopWordEngine();
            }
            base.Dispose( disposing );
        }
        #endregion

        /// <summary>
        /// ISerializable.GetObjectData
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These six keys and their types must match what Serialize reads back and what the
            // protected constructor reads. The first four are the window bounds in pixels; the
            // last two are the plane's top-left corner and size as floats.
            info.AddValue("Left", Left);
            info.AddValue("Top", Top);
            info.AddValue("Width", Width);
            info.AddValue("Height", Height);
            // The explicit type lets GetValue return a boxed PointF or SizeF that can be cast back
            // directly.
            info.AddValue("Location", _ew.Plane.TopLeft, typeof(PointF));
            info.AddValue("Size", new SizeF(_ew.Plane.Width, _ew.Plane.Height), typeof(SizeF));
        }

        /// <summary>
        /// Custom deserializer constructor.
        /// </summary>
        protected MainForm(SerializationInfo info, StreamingContext context)
        {
            // Sets up the form as the default constructor does, then applies the saved window
            // bounds and plane in place of the defaults.
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // InitializeComponent sets CenterScreen, so Manual must replace it or the saved Left
            // and Top would be ignored when the form is first shown.
            StartPosition = FormStartPosition.Manual;
            AutoScale = false; // the saved size was already scaled to the font
            Left = info.GetInt32("Left");
            Top = info.GetInt32("Top");
            Width = info.GetInt32("Width");
            Height = info.GetInt32("Height");
            _ew = new Recognizer();
            PointF location = (PointF)info.GetValue("Location", typeof(PointF));
            SizeF size = (SizeF)info.GetValue("Size", typeof(SizeF));
            // A non-empty plane here makes MainForm_Load keep it instead of filling the client
            // area.
            _ew.Plane = new EwRectangle(location, size);
            _pw = _ew.Painter;
            _lw = _ew.Logger;
            // Like the default constructor, this only creates the touchpad; MainForm_Load
            // initializes it.
            _touchpad = new Touchpad();
        }

        /// <summary>
        /// Serializes form state for future reference.
        /// </summary>
        public void Serialize(string file)
        {
            // Starts as null so the finally block can tell whether the file was ever opened.
            StreamWriter writer = null;
            try
            {
                // The values go through GetObjectData, so the file holds exactly the keys
                // ISerializable defines and does not read the form's properties a second time.
                SerializationInfo info = new SerializationInfo(typeof(MainForm), new FormatterConverter());
                GetObjectData(info, new StreamingContext(StreamingContextStates.File));
                PointF location = (PointF)info.GetValue("Location", typeof(PointF));
                SizeF size = (SizeF)info.GetValue("Size", typeof(SizeF));
                // false means the file is overwritten, not appended to.
                writer = new StreamWriter(file, false);
                // One value per line in a fixed order: Left, Top, Width, Height, then plane X, Y,
                // Width, Height. Deserialize reads by index, so the two orders must stay the same.
                // The invariant culture keeps '.' as the decimal separator on any system locale.
                writer.WriteLine(info.GetInt32("Left").ToString(CultureInfo.InvariantCulture));
                writer.WriteLine(info.GetInt32("Top").ToString(CultureInfo.InvariantCulture));
                writer.WriteLine(info.GetInt32("Width").ToString(CultureInfo.InvariantCulture));
                writer.WriteLine(info.GetInt32("Height").ToString(CultureInfo.InvariantCulture));
                // "R" is the round-trip format, so float.Parse in Deserialize gets back the same
                // float; for example a plane X of 12.5 is written as "12.5".
                writer.WriteLine(location.X.ToString("R", CultureInfo.InvariantCulture));
                writer.WriteLine(location.Y.ToString("R", CultureInfo.InvariantCulture));
                writer.WriteLine(size.Width.ToString("R", CultureInfo.InvariantCulture));
                writer.WriteLine(size.Height.ToString("R", CultureInfo.InvariantCulture));
            }
            catch(Exception e)
            {
                // Failures such as a read-only folder are only printed to the console, and the
                // close goes on without a saved state.
                Console.WriteLine("{0}", e);
            }
            finally
            {
                // The writer is closed even after a failure part-way through. A file cut short
                // this way has fewer than eight lines, and Deserialize then returns null.
                if (writer != null) writer.Close();
            }
        }

        /// <summary>
        /// Deserializes form state from a previous session.
        /// </summary>
        public static MainForm Deserialize(string file)
        {
            // Stays null unless every step succeeds, and null tells Main to use the default
            // constructor.
            MainForm form = null;
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(file);
                // Splitting on both '\r' and '\n' with RemoveEmptyEntries turns each CRLF into a
                // single break and skips blank lines. For example "10\r\n20\r\n\r\n" gives ["10",
                // "20"].
                string[] values = reader.ReadToEnd().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                SerializationInfo info = new SerializationInfo(typeof(MainForm), new FormatterConverter());
                // A file with fewer than eight values throws IndexOutOfRangeException, and a value
                // that is not a number throws FormatException. Both are caught below and leave
                // form null.
                info.AddValue("Left", int.Parse(values[0], CultureInfo.InvariantCulture));
                info.AddValue("Top", int.Parse(values[1], CultureInfo.InvariantCulture));
                info.AddValue("Width", int.Parse(values[2], CultureInfo.InvariantCulture));
                info.AddValue("Height", int.Parse(values[3], CultureInfo.InvariantCulture));
                // Values 4 and 5 become the plane's top-left corner, and values 6 and 7 (next
                // statement) its width and height.
                info.AddValue("Location", new PointF(float.Parse(values[4], CultureInfo.InvariantCulture),
                    float.Parse(values[5], CultureInfo.InvariantCulture)), typeof(PointF));
                info.AddValue("Size", new SizeF(float.Parse(values[6], CultureInfo.InvariantCulture),
                    float.Parse(values[7], CultureInfo.InvariantCulture)), typeof(SizeF));
                // Goes through the protected constructor with the same SerializationInfo shape
                // that GetObjectData produces.
                form = new MainForm(info, new StreamingContext(StreamingContextStates.File));
            }
            catch(FileNotFoundException fnfe)
            {
                // A missing file is the normal case on a first run; it is printed and null is
                // returned.
                Console.WriteLine("{0}", fnfe);
            }
            catch(Exception e)
            {
                // Any other read or parse failure is printed the same way and also returns null.
                Console.WriteLine("{0}", e);
            }
            finally
            {
                // The reader is closed whether or not parsing succeeded.
                if (reader != null) reader.Close();
            }
            return form;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            this.MainMenu = new System.Windows.Forms.MainMenu();
            this.FileMenu = new System.Windows.Forms.MenuItem();
            this.Notepad = new System.Windows.Forms.MenuItem();
            this.Separator1 = new System.Windows.Forms.MenuItem();
            this.WordPredict = new System.Windows.Forms.MenuItem();
            this.Separator7 = new System.Windows.Forms.MenuItem();
            this.Exit = new System.Windows.Forms.MenuItem();
            this.TouchpadMenu = new System.Windows.Forms.MenuItem();
            this.ModeMenu = new System.Windows.Forms.MenuItem();
            this.EdgeWriteMode = new System.Windows.Forms.MenuItem();
            this.MouseMode = new System.Windows.Forms.MenuItem();
            this.MoveMenu = new System.Windows.Forms.MenuItem();
            this.Move0 = new System.Windows.Forms.MenuItem();
            this.Move5 = new System.Windows.Forms.MenuItem();
            this.Move10 = new System.Windows.Forms.MenuItem();
            this.Move50 = new System.Windows.Forms.MenuItem();
            this.Move100 = new System.Windows.Forms.MenuItem();
            this.Move500 = new System.Windows.Forms.MenuItem();
            this.LiftMenu = new System.Windows.Forms.MenuItem();
            this.Lift25 = new System.Windows.Forms.MenuItem();
            this.Lift50 = new System.Windows.Forms.MenuItem();
            this.Lift100 = new System.Windows.Forms.MenuItem();
            this.Lift250 = new System.Windows.Forms.MenuItem();
            this.Lift500 = new System.Windows.Forms.MenuItem();
            this.RotationMenu = new System.Windows.Forms.MenuItem();
            this.Rotate0 = new System.Windows.Forms.MenuItem();
            this.Rotate90 = new System.Windows.Forms.MenuItem();
            this.Rotate180 = new System.Windows.Forms.MenuItem();
            this.Rotate270 = new System.Windows.Forms.MenuItem();
            this.Separator4 = new System.Windows.Forms.MenuItem();
            this.RotateBack = new System.Windows.Forms.MenuItem();
            this.Separator2 = new System.Windows.Forms.MenuItem();
            this.ChooseDevice = new System.Windows.Forms.MenuItem();
            this.EdgeWriteMenu = new System.Windows.Forms.MenuItem();
            this.NoModes = new System.Windows.Forms.MenuItem();
            this.NoAccents = new System.Windows.Forms.MenuItem();
            this.Separator9 = new System.Windows.Forms.MenuItem();
            this.DefineSquare = new System.Windows.Forms.MenuItem();
            this.FillForm = new System.Windows.Forms.MenuItem();
            this.DrawOutside = new System.Windows.Forms.MenuItem();
            this.Separator3 = new System.Windows.Forms.MenuItem();
            this.DimensionsMenu = new System.Windows.Forms.MenuItem();
            this.InflatedMenu = new System.Windows.Forms.MenuItem();
            this.Inflate10 = new System.Windows.Forms.MenuItem();
            this.Inflate25 = new System.Windows.Forms.MenuItem();
            this.Inflate35 = new System.Windows.Forms.MenuItem();
            this.Inflate50 = new System.Windows.Forms.MenuItem();
            this.Inflate75 = new System.Windows.Forms.MenuItem();
            this.DeflatedMenu = new System.Windows.Forms.MenuItem();
            this.Deflate10 = new System.Windows.Forms.MenuItem();
            this.Deflate25 = new System.Windows.Forms.MenuItem();
            this.Deflate40 = new System.Windows.Forms.MenuItem();
            this.Deflate50 = new System.Windows.Forms.MenuItem();
            this.Deflate75 = new System.Windows.Forms.MenuItem();
            this.CenterMenu = new System.Windows.Forms.MenuItem();
            this.Center05 = new System.Windows.Forms.MenuItem();
            this.Center10 = new System.Windows.Forms.MenuItem();
            this.Center25 = new System.Windows.Forms.MenuItem();
            this.Center50 = new System.Windows.Forms.MenuItem();
            this.EdgesMenu = new System.Windows.Forms.MenuItem();
            this.Edges05 = new System.Windows.Forms.MenuItem();
            this.Edges10 = new System.Windows.Forms.MenuItem();
            this.Edges25 = new System.Windows.Forms.MenuItem();
            this.Edges50 = new System.Windows.Forms.MenuItem();
            this.LockMenu = new System.Windows.Forms.MenuItem();
            this.LockInflated = new System.Windows.Forms.MenuItem();
            this.LockDeflated = new System.Windows.Forms.MenuItem();
            this.LockUnlock = new System.Windows.Forms.MenuItem();
            this.DrawingMenu = new System.Windows.Forms.MenuItem();
            this.DrawCorner = new System.Windows.Forms.MenuItem();
            this.DrawCenter = new System.Windows.Forms.MenuItem();
            this.DrawEdges = new System.Windows.Forms.MenuItem();
            this.Separator8 = new System.Windows.Forms.MenuItem();
            this.DrawNone = new System.Windows.Forms.MenuItem();
            this.DrawAll = new System.Windows.Forms.MenuItem();
            this.Separator6 = new System.Windows.Forms.MenuItem();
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
            this.DrawConnected = new System.Windows.Forms.MenuItem();
            this.Separator5 = new System.Windows.Forms.MenuItem();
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
            // 
            // MainMenu
            // 
            this.MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.FileMenu,
                                                                                     this.TouchpadMenu,
                                                                                     this.EdgeWriteMenu,
                                                                                     this.WindowMenu,
                                                                                     this.HelpMenu});
            // 
            // FileMenu
            // 
            this.FileMenu.Index = 0;
            this.FileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.Notepad,
                                                                                      this.Separator1,
                                                                                      this.WordPredict,
                                                                                      this.Separator7,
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
            // Separator1
            // 
            this.Separator1.Index = 1;
            this.Separator1.Text = "-";
            // 
            // WordPredict
            // 
            this.WordPredict.Index = 2;
            this.WordPredict.Text = "&Word Prediction...";
            this.WordPredict.Click += new System.EventHandler(this.WordPredict_Click);
            // 
            // Separator7
            // 
            this.Separator7.Index = 3;
            this.Separator7.Text = "-";
            // 
            // Exit
            // 
            this.Exit.Index = 4;
            this.Exit.Text = "E&xit";
            this.Exit.Click += new System.EventHandler(this.Exit_Click);
            // 
            // TouchpadMenu
            // 
            this.TouchpadMenu.Index = 1;
            this.TouchpadMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.ModeMenu,
                                                                                         this.MoveMenu,
                                                                                         this.LiftMenu,
                                                                                         this.RotationMenu,
                                                                                         this.Separator2,
                                                                                         this.ChooseDevice});
            this.TouchpadMenu.Text = "&Touchpad";
            // 
            // ModeMenu
            // 
            this.ModeMenu.Index = 0;
            this.ModeMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.EdgeWriteMode,
                                                                                      this.MouseMode});
            this.ModeMenu.Text = "Mode";
            // 
            // EdgeWriteMode
            // 
            this.EdgeWriteMode.Checked = true;
            this.EdgeWriteMode.Index = 0;
            this.EdgeWriteMode.RadioCheck = true;
            this.EdgeWriteMode.Text = "&EdgeWrite";
            this.EdgeWriteMode.Click += new System.EventHandler(this.EdgeWriteMode_Click);
            // 
            // MouseMode
            // 
            this.MouseMode.Index = 1;
            this.MouseMode.RadioCheck = true;
            this.MouseMode.Text = "&Mouse";
            this.MouseMode.Click += new System.EventHandler(this.MouseMode_Click);
            // 
            // MoveMenu
            // 
            this.MoveMenu.Index = 1;
            this.MoveMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.Move0,
                                                                                     this.Move5,
                                                                                     this.Move10,
                                                                                     this.Move50,
                                                                                     this.Move100,
                                                                                     this.Move500});
            this.MoveMenu.Text = "Move Threshold";
            this.MoveMenu.Popup += new System.EventHandler(this.MoveMenu_Popup);
            // 
            // Move0
            // 
            this.Move0.Index = 0;
            this.Move0.RadioCheck = true;
            this.Move0.Text = "0";
            this.Move0.Click += new System.EventHandler(this.Move0_Click);
            // 
            // Move5
            // 
            this.Move5.Index = 1;
            this.Move5.RadioCheck = true;
            this.Move5.Text = "5";
            this.Move5.Click += new System.EventHandler(this.Move5_Click);
            // 
            // Move10
            // 
            this.Move10.Checked = true;
            this.Move10.Index = 2;
            this.Move10.RadioCheck = true;
            this.Move10.Text = "10";
            this.Move10.Click += new System.EventHandler(this.Move10_Click);
            // 
            // Move50
            // 
            this.Move50.Index = 3;
            this.Move50.RadioCheck = true;
            this.Move50.Text = "50";
            this.Move50.Click += new System.EventHandler(this.Move50_Click);
            // 
            // Move100
            // 
            this.Move100.Index = 4;
            this.Move100.RadioCheck = true;
            this.Move100.Text = "100";
            this.Move100.Click += new System.EventHandler(this.Move100_Click);
            // 
            // Move500
            // 
            this.Move500.Index = 5;
            this.Move500.Text = "500";
            this.Move500.Click += new System.EventHandler(this.Move500_Click);
            // 
            // LiftMenu
            // 
            this.LiftMenu.Index = 2;
            this.LiftMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.Lift25,
                                                                                      this.Lift50,
                                                                                      this.Lift100,
                                                                                      this.Lift250,
                                                                                      this.Lift500});
            this.LiftMenu.Text = "Lift Delay";
            this.LiftMenu.Popup += new System.EventHandler(this.LiftMenu_Popup);
            // 
            // Lift25
            // 
            this.Lift25.Index = 0;
            this.Lift25.RadioCheck = true;
            this.Lift25.Text = "25 ms";
            this.Lift25.Click += new System.EventHandler(this.Lift25_Click);
            // 
            // Lift50
            // 
            this.Lift50.Index = 1;
            this.Lift50.RadioCheck = true;
            this.Lift50.Text = "50 ms";
            this.Lift50.Click += new System.EventHandler(this.Lift50_Click);
            // 
            // Lift100
            // 
            this.Lift100.Checked = true;
            this.Lift100.Index = 2;
            this.Lift100.RadioCheck = true;
            this.Lift100.Text = "100 ms";
            this.Lift100.Click += new System.EventHandler(this.Lift100_Click);
            // 
            // Lift250
            // 
            this.Lift250.Index = 3;
            this.Lift250.RadioCheck = true;
            this.Lift250.Text = "250 ms";
            this.Lift250.Click += new System.EventHandler(this.Lift250_Click);
            // 
            // Lift500
            // 
            this.Lift500.Index = 4;
            this.Lift500.RadioCheck = true;
            this.Lift500.Text = "500 ms";
            this.Lift500.Click += new System.EventHandler(this.Lift500_Click);
            // 
            // RotationMenu
            // 
            this.RotationMenu.Index = 3;
            this.RotationMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.Rotate0,
                                                                                         this.Rotate90,
                                                                                         this.Rotate180,
                                                                                         this.Rotate270,
                                                                                         this.Separator4,
                                                                                         this.RotateBack});
            this.RotationMenu.Text = "Rotation";
            this.RotationMenu.Popup += new System.EventHandler(this.RotationMenu_Popup);
            // 
            // Rotate0
            // 
            this.Rotate0.Checked = true;
            this.Rotate0.Index = 0;
            this.Rotate0.RadioCheck = true;
            this.Rotate0.Text = "0 deg";
            this.Rotate0.Click += new System.EventHandler(this.Rotate0_Click);
            // 
            // Rotate90
            // 
            this.Rotate90.Index = 1;
            this.Rotate90.RadioCheck = true;
            this.Rotate90.Text = "90 deg";
            this.Rotate90.Click += new System.EventHandler(this.Rotate90_Click);
            // 
            // Rotate180
            // 
            this.Rotate180.Index = 2;
            this.Rotate180.RadioCheck = true;
            this.Rotate180.Text = "180 deg";
            this.Rotate180.Click += new System.EventHandler(this.Rotate180_Click);
            // 
            // Rotate270
            // 
            this.Rotate270.Index = 3;
            this.Rotate270.RadioCheck = true;
            this.Rotate270.Text = "270 deg";
            this.Rotate270.Click += new System.EventHandler(this.Rotate270_Click);
            // 
            // Separator4
            // 
            this.Separator4.Index = 4;
            this.Separator4.Text = "-";
            // 
            // RotateBack
            // 
            this.RotateBack.Index = 5;
            this.RotateBack.Text = "Back of Device";
            this.RotateBack.Click += new System.EventHandler(this.RotateBack_Click);
            // 
            // Separator2
            // 
            this.Separator2.Index = 4;
            this.Separator2.Text = "-";
            // 
            // ChooseDevice
            // 
            this.ChooseDevice.Index = 5;
            this.ChooseDevice.Text = "&Choose Touchpad...";
            this.ChooseDevice.Click += new System.EventHandler(this.ChooseDevice_Click);
            // 
            // EdgeWriteMenu
            // 
            this.EdgeWriteMenu.Index = 2;
            this.EdgeWriteMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                           this.NoModes,
                                                                                           this.NoAccents,
                                                                                           this.Separator9,
                                                                                           this.DefineSquare,
                                                                                           this.FillForm,
                                                                                           this.DrawOutside,
                                                                                           this.Separator3,
                                                                                           this.DimensionsMenu,
                                                                                           this.LockMenu,
                                                                                           this.DrawingMenu,
                                                                                           this.Separator5,
                                                                                           this.CharsetMenu,
                                                                                           this.LoggingMenu});
            this.EdgeWriteMenu.Text = "&EdgeWrite";
            this.EdgeWriteMenu.Popup += new System.EventHandler(this.EdgeWriteMenu_Popup);
            // 
            // NoModes
            // 
            this.NoModes.Index = 0;
            this.NoModes.Text = "No &Modes";
            this.NoModes.Click += new System.EventHandler(this.NoModes_Click);
            // 
            // NoAccents
            // 
            this.NoAccents.Index = 1;
            this.NoAccents.Text = "No &Accents";
            this.NoAccents.Click += new System.EventHandler(this.NoAccents_Click);
            // 
            // Separator9
            // 
            this.Separator9.Index = 2;
            this.Separator9.Text = "-";
            // 
            // DefineSquare
            // 
            this.DefineSquare.Index = 3;
            this.DefineSquare.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            this.DefineSquare.Text = "&Define Square";
            this.DefineSquare.Click += new System.EventHandler(this.DefineSquare_Click);
            // 
            // FillForm
            // 
            this.FillForm.Index = 4;
            this.FillForm.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            this.FillForm.Text = "Square &Fills Dialog";
            this.FillForm.Click += new System.EventHandler(this.FillForm_Click);
            // 
            // DrawOutside
            // 
            this.DrawOutside.Index = 5;
            this.DrawOutside.Text = "Draw Words &Outside";
            this.DrawOutside.Click += new System.EventHandler(this.DrawOutside_Click);
            // 
            // Separator3
            // 
            this.Separator3.Index = 6;
            this.Separator3.Text = "-";
            // 
            // DimensionsMenu
            // 
            this.DimensionsMenu.Index = 7;
            this.DimensionsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                            this.InflatedMenu,
                                                                                            this.DeflatedMenu,
                                                                                            this.CenterMenu,
                                                                                            this.EdgesMenu});
            this.DimensionsMenu.Text = "Dimensions";
            // 
            // InflatedMenu
            // 
            this.InflatedMenu.Index = 0;
            this.InflatedMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.Inflate10,
                                                                                         this.Inflate25,
                                                                                         this.Inflate35,
                                                                                         this.Inflate50,
                                                                                         this.Inflate75});
            this.InflatedMenu.Text = "Inflated";
            this.InflatedMenu.Popup += new System.EventHandler(this.InflatedMenu_Popup);
            // 
            // Inflate10
            // 
            this.Inflate10.Index = 0;
            this.Inflate10.RadioCheck = true;
            this.Inflate10.Text = "10%";
            this.Inflate10.Click += new System.EventHandler(this.Inflate10_Click);
            // 
            // Inflate25
            // 
            this.Inflate25.Index = 1;
            this.Inflate25.RadioCheck = true;
            this.Inflate25.Text = "25%";
            this.Inflate25.Click += new System.EventHandler(this.Inflate25_Click);
            // 
            // Inflate35
            // 
            this.Inflate35.Checked = true;
            this.Inflate35.Index = 2;
            this.Inflate35.RadioCheck = true;
            this.Inflate35.Text = "35%";
            this.Inflate35.Click += new System.EventHandler(this.Inflate35_Click);
            // 
            // Inflate50
            // 
            this.Inflate50.Index = 3;
            this.Inflate50.RadioCheck = true;
            this.Inflate50.Text = "50%";
            this.Inflate50.Click += new System.EventHandler(this.Inflate50_Click);
            // 
            // Inflate75
            // 
            this.Inflate75.Index = 4;
            this.Inflate75.RadioCheck = true;
            this.Inflate75.Text = "75%";
            this.Inflate75.Click += new System.EventHandler(this.Inflate75_Click);
            // 
            // DeflatedMenu
            // 
            this.DeflatedMenu.Index = 1;
            this.DeflatedMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.Deflate10,
                                                                                         this.Deflate25,
                                                                                         this.Deflate40,
                                                                                         this.Deflate50,
                                                                                         this.Deflate75});
            this.DeflatedMenu.Text = "Deflated";
            this.DeflatedMenu.Popup += new System.EventHandler(this.DeflatedMenu_Popup);
            // 
            // Deflate10
            // 
            this.Deflate10.Index = 0;
            this.Deflate10.RadioCheck = true;
            this.Deflate10.Text = "10%";
            this.Deflate10.Click += new System.EventHandler(this.Deflate10_Click);
            // 
            // Deflate25
            // 
            this.Deflate25.Index = 1;
            this.Deflate25.RadioCheck = true;
            this.Deflate25.Text = "25%";
            this.Deflate25.Click += new System.EventHandler(this.Deflate25_Click);
            // 
            // Deflate40
            // 
            this.Deflate40.Checked = true;
            this.Deflate40.Index = 2;
            this.Deflate40.RadioCheck = true;
            this.Deflate40.Text = "40%";
            this.Deflate40.Click += new System.EventHandler(this.Deflate40_Click);
            // 
            // Deflate50
            // 
            this.Deflate50.Index = 3;
            this.Deflate50.RadioCheck = true;
            this.Deflate50.Text = "50%";
            this.Deflate50.Click += new System.EventHandler(this.Deflate50_Click);
            // 
            // Deflate75
            // 
            this.Deflate75.Index = 4;
            this.Deflate75.RadioCheck = true;
            this.Deflate75.Text = "75%";
            this.Deflate75.Click += new System.EventHandler(this.Deflate75_Click);
            // 
            // CenterMenu
            // 
            this.CenterMenu.Index = 2;
            this.CenterMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                       this.Center05,
                                                                                       this.Center10,
                                                                                       this.Center25,
                                                                                       this.Center50});
            this.CenterMenu.Text = "Center";
            this.CenterMenu.Popup += new System.EventHandler(this.CenterMenu_Popup);
            // 
            // Center05
            // 
            this.Center05.Checked = true;
            this.Center05.Index = 0;
            this.Center05.RadioCheck = true;
            this.Center05.Text = "5%";
            this.Center05.Click += new System.EventHandler(this.Center05_Click);
            // 
            // Center10
            // 
            this.Center10.Index = 1;
            this.Center10.RadioCheck = true;
            this.Center10.Text = "10%";
            this.Center10.Click += new System.EventHandler(this.Center10_Click);
            // 
            // Center25
            // 
            this.Center25.Index = 2;
            this.Center25.RadioCheck = true;
            this.Center25.Text = "25%";
            this.Center25.Click += new System.EventHandler(this.Center25_Click);
            // 
            // Center50
            // 
            this.Center50.Index = 3;
            this.Center50.RadioCheck = true;
            this.Center50.Text = "50%";
            this.Center50.Click += new System.EventHandler(this.Center50_Click);
            // 
            // EdgesMenu
            // 
            this.EdgesMenu.Index = 3;
            this.EdgesMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.Edges05,
                                                                                      this.Edges10,
                                                                                      this.Edges25,
                                                                                      this.Edges50});
            this.EdgesMenu.Text = "Edges";
            this.EdgesMenu.Popup += new System.EventHandler(this.EdgesMenu_Popup);
            // 
            // Edges05
            // 
            this.Edges05.Checked = true;
            this.Edges05.Index = 0;
            this.Edges05.RadioCheck = true;
            this.Edges05.Text = "5%";
            this.Edges05.Click += new System.EventHandler(this.Edges05_Click);
            // 
            // Edges10
            // 
            this.Edges10.Index = 1;
            this.Edges10.RadioCheck = true;
            this.Edges10.Text = "10%";
            this.Edges10.Click += new System.EventHandler(this.Edges10_Click);
            // 
            // Edges25
            // 
            this.Edges25.Index = 2;
            this.Edges25.RadioCheck = true;
            this.Edges25.Text = "25%";
            this.Edges25.Click += new System.EventHandler(this.Edges25_Click);
            // 
            // Edges50
            // 
            this.Edges50.Index = 3;
            this.Edges50.RadioCheck = true;
            this.Edges50.Text = "50%";
            this.Edges50.Click += new System.EventHandler(this.Edges50_Click);
            // 
            // LockMenu
            // 
            this.LockMenu.Index = 8;
            this.LockMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.LockInflated,
                                                                                     this.LockDeflated,
                                                                                     this.LockUnlock});
            this.LockMenu.Text = "Lock";
            this.LockMenu.Popup += new System.EventHandler(this.LockMenu_Popup);
            // 
            // LockInflated
            // 
            this.LockInflated.Index = 0;
            this.LockInflated.RadioCheck = true;
            this.LockInflated.Text = "Inflated";
            this.LockInflated.Click += new System.EventHandler(this.LockInflated_Click);
            // 
            // LockDeflated
            // 
            this.LockDeflated.Index = 1;
            this.LockDeflated.RadioCheck = true;
            this.LockDeflated.Text = "Deflated";
            this.LockDeflated.Click += new System.EventHandler(this.LockDeflated_Click);
            // 
            // LockUnlock
            // 
            this.LockUnlock.Checked = true;
            this.LockUnlock.Index = 2;
            this.LockUnlock.RadioCheck = true;
            this.LockUnlock.Text = "Unlocked";
            this.LockUnlock.Click += new System.EventHandler(this.LockUnlock_Click);
            // 
            // DrawingMenu
            // 
            this.DrawingMenu.Index = 9;
            this.DrawingMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                        this.DrawCorner,
                                                                                        this.DrawCenter,
                                                                                        this.DrawEdges,
                                                                                        this.Separator8,
                                                                                        this.DrawNone,
                                                                                        this.DrawAll,
                                                                                        this.Separator6,
                                                                                        this.ColorMenu,
                                                                                        this.PointSizeMenu,
                                                                                        this.DrawConnected});
            this.DrawingMenu.Text = "Drawing";
            this.DrawingMenu.Popup += new System.EventHandler(this.DrawingMenu_Popup);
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
            // Separator8
            // 
            this.Separator8.Index = 3;
            this.Separator8.Text = "-";
            // 
            // DrawNone
            // 
            this.DrawNone.Index = 4;
            this.DrawNone.RadioCheck = true;
            this.DrawNone.Text = "None";
            this.DrawNone.Click += new System.EventHandler(this.DrawNone_Click);
            // 
            // DrawAll
            // 
            this.DrawAll.Index = 5;
            this.DrawAll.RadioCheck = true;
            this.DrawAll.Text = "All";
            this.DrawAll.Click += new System.EventHandler(this.DrawAll_Click);
            // 
            // Separator6
            // 
            this.Separator6.Index = 6;
            this.Separator6.Text = "-";
            // 
            // ColorMenu
            // 
            this.ColorMenu.Index = 7;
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
            this.PointSizeMenu.Index = 8;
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
            this.Point3.Checked = true;
            this.Point3.Index = 2;
            this.Point3.RadioCheck = true;
            this.Point3.Text = "3";
            this.Point3.Click += new System.EventHandler(this.Point3_Click);
            // 
            // Point4
            // 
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
            // DrawConnected
            // 
            this.DrawConnected.Index = 9;
            this.DrawConnected.Text = "Connected";
            this.DrawConnected.Click += new System.EventHandler(this.DrawConnected_Click);
            // 
            // Separator5
            // 
            this.Separator5.Index = 10;
            this.Separator5.Text = "-";
            // 
            // CharsetMenu
            // 
            this.CharsetMenu.Index = 11;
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
            this.LoggingMenu.Index = 12;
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
            this.Web.Text = "&handwriting.example";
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
            this.ClientSize = new System.Drawing.Size(240, 151);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.MainMenu;
            this.MinimumSize = new System.Drawing.Size(248, 226);
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EdgeWrite";
            this.TopMost = true;
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);

        }
        #endregion

        /// <summary>
        /// If minimised, we don't care.
        /// If square not fill then leave the drawing origin alone.
        /// Else set drawing to form size.
        /// </summary>
        private void MainForm_Resize(object sender, System.EventArgs e)
        {
            // When minimized the client area collapses, so it must not become the plane. When fill
            // mode is off, the plane keeps its size and position whatever the window does.
            if (WindowState != FormWindowState.Minimized && _fillForm)
            {
                _ew.Plane = ClientRectangle;
                _pw.CenterResultAt = _ew.Plane.Center;
                // The whole client area is repainted because the plane and the centre of the
                // result both moved.
                Invalidate();
            }
        }

        /// <summary>
        /// Provide the opportunity for our painter to draw. 
        /// </summary>
        private void MainForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // All drawing of the plane, regions, points and results is left to the Painter; the
            // double buffering set in the constructor applies to this Graphics.
            _pw.Paint(e.Graphics);
        }

        /// <summary>
        /// If finger down, scale from touchpad coordinates and add the point to the recognizer.
        /// </summary>
        private void OnTouchpadFingerDown(Touchpad.Touchpad_EventArgs e)
        {
            // Turns the raw touchpad point into plane coordinates, using the touchpad's Bezel and
            // the current client rectangle.
            PointF pt = _ew.MapToPlane(e.Pt, _touchpad.Bezel, ClientRectangle);
            // The point is added to the recognizer's current input; down and move handle it the
            // same way, so a stroke begins with the first point that arrives.
            _ew.AddPoint(pt);
            this.Invalidate();
        }

        /// <summary>
        /// If finger move, scale from touchpad coordinates and add the point to the recognizer.
        /// </summary>
        private void OnTouchpadFingerMove(Touchpad.Touchpad_EventArgs e)
        {
            // Same mapping and adding as OnTouchpadFingerDown, so each reported move adds one more
            // point.
            PointF pt = _ew.MapToPlane(e.Pt, _touchpad.Bezel, ClientRectangle);
            _ew.AddPoint(pt);
            this.Invalidate();
        }

        /// <summary>
        /// If finger up and not defining the square, recognize the stroke.
        /// </summary>
        private void OnTouchpadFingerUp(Touchpad.Touchpad_EventArgs e)
        {
            // the touchpad's lift timer raises this on a pool thread
            if (InvokeRequired) { BeginInvoke(new Touchpad.Touchpad_Event(OnTouchpadFingerUp), e); return; }
            // While the square is being defined, the collected points are left for StopDefine in
            // DefineSquare_Click and are not recognized as a character.
            if (!_ew.IsDefining) _ew.Recognize(true);
            // Repaints in both cases, so the finished stroke or the square being defined shows up.
            Invalidate();
        }

        /// <summary>
        /// File menu opens.
        /// Check if NotePad is still alive.
        /// </summary>
        private void FileMenu_Popup(object sender, System.EventArgs e)
        {
            // The user may close the editor themselves, so the check mark is worked out from
            // HasExited each time the menu opens.
            Notepad.Checked = (_noteProc != null && !_noteProc.HasExited);
            // Shows whether WordPredict_Click last started or stopped the engine.
            WordPredict.Checked = _ew.IsWordEngineStarted;
        }

        /// <summary>
        /// File->Exit - well, exit.
        /// </summary>
        private void Exit_Click(object sender, System.EventArgs e)
        {
            // Close raises Closing, which saves the state file.
            Close();
        }

        /// <summary>
        /// If NotePad is not running, run it.
        /// If it is running, bring it forward.
        /// </summary>
        private void Notepad_Click(object sender, System.EventArgs e)
        {
            // The check mark is flipped first and then read as the wanted state: checked means
            // start or bring forward, unchecked means close.
            Notepad.Checked = !Notepad.Checked;
            if (Notepad.Checked)
            {
                // A new process is started only if none is tracked or the tracked one has exited;
                // otherwise its main window is brought to the foreground.
                if (_noteProc == null || _noteProc.HasExited)
                    _noteProc = Process.Start("notepad.exe");
                else
                    Win32.SetForegroundWindow(_noteProc.MainWindowHandle);
            }
            else
            {
                // CloseMainWindow only sends a close message to the editor's main window, which
                // may still prompt the user. The field is cleared anyway, so a process that keeps
                // running is no longer tracked.
                if (_noteProc != null)
                {
                    if (!_noteProc.HasExited)
                        _noteProc.CloseMainWindow();
                    _noteProc = null;
                }
            }
        }

        /// <summary>
        /// Toggles the word engine. If it is running it is stopped; otherwise the user picks a
        /// vocabulary file, a trigram file and an optional user file in turn, and a cancel at
        /// either of the first two dialogs aborts before anything starts.
        /// </summary>
        private void WordPredict_Click(object sender, System.EventArgs e)
        {
            if (_ew.IsWordEngineStarted)
            {
                _ew.StopWordEngine();
                return;
            }

            // Proposed as the file name in the dialog; OpenFileHelper replaces it only when the
            // user confirms.
            string vocab = "News.vfreq";
            if (OpenFileHelper("Open Vocabulary File", "Vocabulary File (*.vfreq)|*.vfreq", ref vocab) == DialogResult.OK)
            {
                string trigram = "News.id3gram";
                if (OpenFileHelper("Open Trigram File", "Trigram File (*.id3gram)|*.id3gram", ref trigram) == DialogResult.OK)
                {
                    // Stays empty when the user answers No, or answers Yes but then cancels the
                    // file dialog.
                    string user = string.Empty;
                    DialogResult choice = MessageBox.Show(this, "Would you like to provide an optional user vocabulary file (*.ufreq)?",
                        "User File", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    // The result of this dialog is not checked, so cancelling it still starts the
                    // engine with an empty user file name.
                    if (choice == DialogResult.Yes)
                    {
                        OpenFileHelper("Open User Vocabulary File", "User Vocabulary File (*.ufreq)|*.ufreq", ref user);
                    }
                    // Yes and No both start the engine; only Cancel on the question stops here.
                    if (choice != DialogResult.Cancel)
                    {
                        _ew.StartWordEngine(vocab, trigram, user, true);
                    }
                }
            }
        }

        /// <summary>
        /// Shows a modal open-file dialog with the given title and filter, pre-filled with
        /// filename. filename is written back only on OK, so the caller's value survives a cancel,
        /// and the dialog is disposed before the result is returned.
        /// </summary>
        private DialogResult OpenFileHelper(string caption, string filter, ref string filename)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = caption;
            ofd.Filter = filter;
            ofd.FileName = filename;
            DialogResult result = ofd.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                filename = ofd.FileName;
            }
            ofd.Dispose();
            return result;
        }

        /// <summary>
        /// Lets the user pick a touchpad device; on OK the touchpad is shut down and reinitialized
        /// with that device, keeping its user settings.
        /// </summary>
        private void ChooseDevice_Click(object sender, System.EventArgs e)
        {
            DeviceForm device = new DeviceForm(_touchpad);
            if (device.ShowDialog(this) == DialogResult.OK)
            {
                // Save the settings so they survive reinitializing the touchpad
                int move = _touchpad.MoveThreshold;
                // These four values are read before Shutdown because reinitializing would
                // otherwise reset them.
                bool back = _touchpad.BackOfDevice;
                long lift = _touchpad.LiftDelay;
                int rotate = _touchpad.Rotation;

                // Shutdown must come before Initialize so the same wrapper object can be reused
                // for the new device.
                _touchpad.Shutdown();
                _touchpad.Initialize(device.Device);

                // Restore touchpad properties
                _touchpad.MoveThreshold = move;
                // Written back after Initialize so the new device uses the same move threshold,
                // back-of-device flag, lift delay and rotation as before.
                _touchpad.BackOfDevice = back;
                _touchpad.LiftDelay = lift;
                _touchpad.Rotation = rotate;
            }
            // The dialog is disposed whether the user confirmed or cancelled.
            device.Dispose();
        }

        /// <summary>
        /// The Mode submenu has no Popup handler, so both radio checks are set here by hand to stay
        /// consistent with MoveMouse.
        /// </summary>
        private void EdgeWriteMode_Click(object sender, System.EventArgs e)
        {
            EdgeWriteMode.Checked = true;
            MouseMode.Checked = false;
            _touchpad.MoveMouse = false;
        }

        /// <summary>
        /// Mirror of EdgeWriteMode_Click, with the touchpad's MoveMouse flag turned on.
        /// </summary>
        private void MouseMode_Click(object sender, System.EventArgs e)
        {
            EdgeWriteMode.Checked = false;
            MouseMode.Checked = true;
            _touchpad.MoveMouse = true;
        }

        /// <summary>
        /// The check marks come from the touchpad's current threshold, so a value outside this list
        /// leaves none checked.
        /// </summary>
        private void MoveMenu_Popup(object sender, System.EventArgs e)
        {
            Move0.Checked = _touchpad.MoveThreshold == 0;
            Move5.Checked = _touchpad.MoveThreshold == 5;
            Move10.Checked = _touchpad.MoveThreshold == 10;
            Move50.Checked = _touchpad.MoveThreshold == 50;
            Move100.Checked = _touchpad.MoveThreshold == 100;
            Move500.Checked = _touchpad.MoveThreshold == 500;
        }

        /// <summary>
        /// The Move handlers only set the threshold; the check mark moves the next time
        /// MoveMenu_Popup runs.
        /// </summary>
        private void Move0_Click(object sender, System.EventArgs e)
        {
            _touchpad.MoveThreshold = 0;
        }

        private void Move5_Click(object sender, System.EventArgs e)
        {
            _touchpad.MoveThreshold = 5;
        }

        private void Move10_Click(object sender, System.EventArgs e)
        {
            _touchpad.MoveThreshold = 10;
        }

        private void Move50_Click(object sender, System.EventArgs e)
        {
            _touchpad.MoveThreshold = 50;
        }

        private void Move100_Click(object sender, System.EventArgs e)
        {
            _touchpad.MoveThreshold = 100;
        }

        private void Move500_Click(object sender, System.EventArgs e)
        {
            _touchpad.MoveThreshold = 500;
        }

        /// <summary>
        /// LiftDelay is compared in the same units as the item texts (25 to 500 ms); a value not in
        /// the list leaves no item checked.
        /// </summary>
        private void LiftMenu_Popup(object sender, System.EventArgs e)
        {
            Lift25.Checked = _touchpad.LiftDelay == 25;
            Lift50.Checked = _touchpad.LiftDelay == 50;
            Lift100.Checked = _touchpad.LiftDelay == 100;
            Lift250.Checked = _touchpad.LiftDelay == 250;
            Lift500.Checked = _touchpad.LiftDelay == 500;
        }

        /// <summary>
        /// The Lift handlers only set the delay; LiftMenu_Popup shows the change when the menu next
        /// opens.
        /// </summary>
        private void Lift25_Click(object sender, System.EventArgs e)
        {
            _touchpad.LiftDelay = 25;
        }

        private void Lift50_Click(object sender, System.EventArgs e)
        {
            _touchpad.LiftDelay = 50;
        }

        private void Lift100_Click(object sender, System.EventArgs e)
        {
            _touchpad.LiftDelay = 100;
        }

        private void Lift250_Click(object sender, System.EventArgs e)
        {
            _touchpad.LiftDelay = 250;
        }

        private void Lift500_Click(object sender, System.EventArgs e)
        {
            _touchpad.LiftDelay = 500;
        }


        /// <summary>
        /// Rotation and the back-of-device flag are shown separately: one radio check for the
        /// angle, and RotateBack as an independent toggle.
        /// </summary>
        private void RotationMenu_Popup(object sender, System.EventArgs e)
        {
            Rotate0.Checked = _touchpad.Rotation == 0;
            Rotate90.Checked = _touchpad.Rotation == 90;
            Rotate180.Checked = _touchpad.Rotation == 180;
            Rotate270.Checked = _touchpad.Rotation == 270;
            RotateBack.Checked = _touchpad.BackOfDevice;
        }

        /// <summary>
        /// The handlers change the angle through Rotate; the Rotation property is what the popup
        /// reads back.
        /// </summary>
        private void Rotate0_Click(object sender, System.EventArgs e)
        {
            _touchpad.Rotate(0);
        }

        private void Rotate90_Click(object sender, System.EventArgs e)
        {
            _touchpad.Rotate(90);
        }

        private void Rotate180_Click(object sender, System.EventArgs e)
        {
            _touchpad.Rotate(180);
        }

        private void Rotate270_Click(object sender, System.EventArgs e)
        {
            _touchpad.Rotate(270);
        }

        /// <summary>
        /// Flips the flag without touching the rotation angle.
        /// </summary>
        private void RotateBack_Click(object sender, System.EventArgs e)
        {
            _touchpad.BackOfDevice = !_touchpad.BackOfDevice;
        }

        /// <summary>
        /// Every check mark is recomputed from the current state each time the menu opens, so the
        /// click handlers below only have to change the state.
        /// </summary>
        private void EdgeWriteMenu_Popup(object sender, System.EventArgs e)
        {
            NoModes.Checked = _ew.DisableModes;
            NoAccents.Checked = _ew.DisableAccents;
            DefineSquare.Checked = _ew.IsDefining;
            FillForm.Checked = _fillForm;
            DrawOutside.Checked = _pw.DrawOutside;
        }

        /// <summary>
        /// Toggles the recognizer flag; NoModes shows it the next time EdgeWriteMenu_Popup runs.
        /// </summary>
        private void NoModes_Click(object sender, System.EventArgs e)
        {
            _ew.DisableModes = !_ew.DisableModes;
        }

        /// <summary>
        /// Toggles the flag that EdgeWriteMenu_Popup shows as NoAccents.
        /// </summary>
        private void NoAccents_Click(object sender, System.EventArgs e)
        {
            _ew.DisableAccents = !_ew.DisableAccents;
        }

        /// <summary>
        /// The first click starts defining and turns the background white while points are
        /// collected. The second click hands the client rectangle to StopDefine, centres results on
        /// the new plane and restores the normal background. OnTouchpadFingerUp skips recognition
        /// in between.
        /// </summary>
        private void DefineSquare_Click(object sender, System.EventArgs e)
        {
            if (!_ew.IsDefining)
            {
                _ew.StartDefine();
                BackColor = Color.White;
            }
            else
            {
                _ew.StopDefine(ClientRectangle);
                // StopDefine may have changed the plane, so the centre of the result is taken from
                // it again.
                _pw.CenterResultAt = _ew.Plane.Center;
                BackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// Turning fill mode on resizes the plane to the client area at once. Turning it off leaves
        /// the plane as it is; only later resizes are ignored.
        /// </summary>
        private void FillForm_Click(object sender, System.EventArgs e)
        {
            _fillForm = !_fillForm;
            if (_fillForm)
            {
                _ew.Plane = ClientRectangle;
                _pw.CenterResultAt = _ew.Plane.Center;
                Invalidate();
            }
        }

        /// <summary>
        /// Only toggles the Painter flag; nothing is repainted until the next invalidation.
        /// </summary>
        private void DrawOutside_Click(object sender, System.EventArgs e)
        {
            _pw.DrawOutside = !_pw.DrawOutside;
        }

        /// <summary>
        /// None and All are compared exactly, while Corners, Center and Edges are tested as bits.
        /// For example, Regions = Corners | Center checks those two items and neither None nor All.
        /// </summary>
        private void DrawingMenu_Popup(object sender, System.EventArgs e)
        {
            DrawNone.Checked = (_pw.Regions == EwRegion.None);
            DrawAll.Checked = (_pw.Regions == EwRegion.All);
            DrawCorner.Checked = ((_pw.Regions & EwRegion.Corners) != 0);
            DrawCenter.Checked = ((_pw.Regions & EwRegion.Center) != 0);
            DrawEdges.Checked = ((_pw.Regions & EwRegion.Edges) != 0);
        }

        /// <summary>
        /// Clears the Corners bits if any are set, otherwise sets them; only the plane's area is
        /// repainted, after casting it to a Rectangle.
        /// </summary>
        private void DrawCorner_Click(object sender, System.EventArgs e)
        {
            if ((_pw.Regions & EwRegion.Corners) != 0)
                _pw.Regions &= ~EwRegion.Corners;
            else
                _pw.Regions |= EwRegion.Corners;
            this.Invalidate((Rectangle)_ew.Plane);
        }

        /// <summary>
        /// Same bit toggle as DrawCorner_Click, for the Center region.
        /// </summary>
        private void DrawCenter_Click(object sender, System.EventArgs e)
        {
            if ((_pw.Regions & EwRegion.Center) != 0)
                _pw.Regions &= ~EwRegion.Center;
            else
                _pw.Regions |= EwRegion.Center;
            this.Invalidate((Rectangle)_ew.Plane);
        }

        /// <summary>
        /// Same bit toggle as DrawCorner_Click, for the Edges region.
        /// </summary>
        private void DrawEdges_Click(object sender, System.EventArgs e)
        {
            if ((_pw.Regions & EwRegion.Edges) != 0)
                _pw.Regions &= ~EwRegion.Edges;
            else
                _pw.Regions |= EwRegion.Edges;
            this.Invalidate((Rectangle)_ew.Plane);
        }

        /// <summary>
        /// Clears every region so only points and results are drawn; DrawAll_Click does the
        /// opposite.
        /// </summary>
        private void DrawNone_Click(object sender, System.EventArgs e)
        {
            _pw.Regions = EwRegion.None;
            this.Invalidate((Rectangle)_ew.Plane);
        }

        private void DrawAll_Click(object sender, System.EventArgs e)
        {
            _pw.Regions = EwRegion.All;
            this.Invalidate((Rectangle)_ew.Plane);
        }

        /// <summary>
        /// DrawConnected has no Popup handler, so its own check mark holds the state. Zero, cast to
        /// the enum, turns connections off.
        /// </summary>
        private void DrawConnected_Click(object sender, System.EventArgs e)
        {
            DrawConnected.Checked = !DrawConnected.Checked;
            _pw.PointConnection = (DrawConnected.Checked ? Painter.PointConnectionStyle.Straight : 0);
            this.Invalidate();
        }

        /// <summary>
        /// Color's == compares the name as well as the ARGB value, so only colours set by the
        /// handlers below (including DarkGreen for Green) will match; a colour that is equal only
        /// by ARGB value leaves nothing checked.
        /// </summary>
        private void ColorMenu_Popup(object sender, System.EventArgs e)
        {
            Red.Checked = _pw.PointColor == Color.Red;
            Blue.Checked = _pw.PointColor == Color.Blue;
            Green.Checked = _pw.PointColor == Color.DarkGreen;
            Goldenrod.Checked = _pw.PointColor == Color.Goldenrod;
            Black.Checked = _pw.PointColor == Color.Black;
            Silver.Checked = _pw.PointColor == Color.Silver;
        }

        /// <summary>
        /// Sizes an owner-drawn colour item from its label in an 8.25-point sans-serif font, plus
        /// padding. For example, a label 30.2 pixels wide gives ItemWidth = 31 + 10 = 41. The font
        /// is made and disposed on each call.
        /// </summary>
        private void MeasureItemHelper(MeasureItemEventArgs e, string item)
        {
            Font font = new Font(FontFamily.GenericSansSerif, 8.25F);
            SizeF size = e.Graphics.MeasureString(item, font);
            e.ItemWidth = (int)Math.Ceiling(size.Width) + 10;
            e.ItemHeight = (int)Math.Ceiling(size.Height) + 3;
            font.Dispose();
        }

        /// <summary>
        /// Paints a colour item. A selected item gets the highlight background with white text;
        /// otherwise the text is drawn in the item's own colour. The 14-pixel text offset leaves
        /// room for the check dot.
        /// </summary>
        private void DrawItemHelper(DrawItemEventArgs e, string item, Color color)
        {
            Font font = new Font(FontFamily.GenericSansSerif, 8.25F);
            if ((e.State & DrawItemState.Selected) != 0)
            {
                SolidBrush brush = new SolidBrush(SystemColors.Highlight);
                e.Graphics.FillRectangle(brush, e.Bounds);
                e.Graphics.DrawString(item, font, Brushes.White, e.Bounds.X + 14, e.Bounds.Y + 1);
                brush.Dispose();
            }
            else
            {
                SolidBrush back = new SolidBrush(e.BackColor);
                SolidBrush fore = new SolidBrush(color);
                e.Graphics.FillRectangle(back, e.Bounds);
                e.Graphics.DrawString(item, font, fore, e.Bounds.X + 14, e.Bounds.Y + 1);
                fore.Dispose();
                back.Dispose();
            }
            // Owner-drawn items do not get the system check mark, so a checked item is shown as a
            // 7-pixel black dot at the left.
            if ((e.State & DrawItemState.Checked) != 0)
            {
                e.Graphics.FillEllipse(Brushes.Black, e.Bounds.X + 4, e.Bounds.Y + 4, 7, 7);
            }
            font.Dispose();
        }

        /// <summary>
        /// Each colour has three handlers: measure and draw pass the same label to the helpers, and
        /// click sets the Painter colour and repaints.
        /// </summary>
        private void Red_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            MeasureItemHelper(e, "Red");
        }

        private void Red_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            DrawItemHelper(e, "Red", Color.Red);
        }

        private void Red_Click(object sender, System.EventArgs e)
        {
            _pw.PointColor = Color.Red;
            Invalidate();
        }

        private void Blue_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            MeasureItemHelper(e, "Blue");
        }

        private void Blue_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            DrawItemHelper(e, "Blue", Color.Blue);
        }

        private void Blue_Click(object sender, System.EventArgs e)
        {
            _pw.PointColor = Color.Blue;
            Invalidate();
        }

        private void Green_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            MeasureItemHelper(e, "Green");
        }

        private void Green_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // Uses DarkGreen, which must match Green_Click and ColorMenu_Popup, or the item would
            // never show as checked.
            DrawItemHelper(e, "Green", Color.DarkGreen);
        }

        private void Green_Click(object sender, System.EventArgs e)
        {
            _pw.PointColor = Color.DarkGreen;
            Invalidate();
        }

        private void Goldenrod_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // The Goldenrod item is labelled "Gold", as in its designer Text.
            MeasureItemHelper(e, "Gold");
        }

        private void Goldenrod_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            DrawItemHelper(e, "Gold", Color.Goldenrod);
        }

        private void Goldenrod_Click(object sender, System.EventArgs e)
        {
            _pw.PointColor = Color.Goldenrod;
            Invalidate();
        }

        private void Black_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            MeasureItemHelper(e, "Black");
        }

        private void Black_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            DrawItemHelper(e, "Black", Color.Black);
        }

        private void Black_Click(object sender, System.EventArgs e)
        {
            _pw.PointColor = Color.Black;
            Invalidate();
        }

        private void Silver_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            MeasureItemHelper(e, "Silver");
        }

        private void Silver_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            DrawItemHelper(e, "Silver", Color.Silver);
        }

        private void Silver_Click(object sender, System.EventArgs e)
        {
            _pw.PointColor = Color.Silver;
            Invalidate();
        }

        /// <summary>
        /// PointRadius is a float compared with whole numbers; only the values set by Point1 to
        /// Point5 (and the 3 from MainForm_Load) match exactly.
        /// </summary>
        private void PointSizeMenu_Popup(object sender, System.EventArgs e)
        {
            Point1.Checked = (_pw.PointRadius == 1);
            Point2.Checked = (_pw.PointRadius == 2);
            Point3.Checked = (_pw.PointRadius == 3);
            Point4.Checked = (_pw.PointRadius == 4);
            Point5.Checked = (_pw.PointRadius == 5);
        }

        /// <summary>
        /// Each size handler sets the radius and repaints the whole client area.
        /// </summary>
        private void Point1_Click(object sender, System.EventArgs e)
        {
            _pw.PointRadius = 1;
            Invalidate();
        }

        private void Point2_Click(object sender, System.EventArgs e)
        {
            _pw.PointRadius = 2;
            Invalidate();
        }

        private void Point3_Click(object sender, System.EventArgs e)
        {
            _pw.PointRadius = 3;
            Invalidate();
        }

        private void Point4_Click(object sender, System.EventArgs e)
        {
            _pw.PointRadius = 4;
            Invalidate();
        }

        private void Point5_Click(object sender, System.EventArgs e)
        {
            _pw.PointRadius = 5;
            Invalidate();
        }

        /// <summary>
        /// Reads only the top-left corner's inflated width. The Inflate handlers always set all
        /// Corners with equal width and height, and the exact float compare works because the same
        /// literals are used on both sides.
        /// </summary>
        private void InflatedMenu_Popup(object sender, System.EventArgs e)
        {
            SizeF percent = _ew.GetPercent(EwRegion.TopLeft, true);
            Inflate10.Checked = (percent.Width == 0.10F);
            Inflate25.Checked = (percent.Width == 0.25F);
            Inflate35.Checked = (percent.Width == 0.35F);
            Inflate50.Checked = (percent.Width == 0.50F);
            Inflate75.Checked = (percent.Width == 0.75F);
        }

        private void Inflate10_Click(object sender, System.EventArgs e)
        {
            // true selects the inflated set. Only the plane's area is repainted, since only the
            // regions inside it change.
            _ew.SetPercent(EwRegion.Corners, new SizeF(0.10F, 0.10F), true);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        private void Inflate25_Click(object sender, System.EventArgs e)
        {
            _ew.SetPercent(EwRegion.Corners, new SizeF(0.25F, 0.25F), true);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        private void Inflate35_Click(object sender, System.EventArgs e)
        {
            _ew.SetPercent(EwRegion.Corners, new SizeF(0.35F, 0.35F), true);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        private void Inflate50_Click(object sender, System.EventArgs e)
        {
            _ew.SetPercent(EwRegion.Corners, new SizeF(0.50F, 0.50F), true);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        private void Inflate75_Click(object sender, System.EventArgs e)
        {
            _ew.SetPercent(EwRegion.Corners, new SizeF(0.75F, 0.75F), true);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        /// <summary>
        /// Same as InflatedMenu_Popup, but reads the deflated set (false).
        /// </summary>
        private void DeflatedMenu_Popup(object sender, System.EventArgs e)
        {
            SizeF percent = _ew.GetPercent(EwRegion.TopLeft, false);
            Deflate10.Checked = (percent.Width == 0.10F);
            Deflate25.Checked = (percent.Width == 0.25F);
            Deflate40.Checked = (percent.Width == 0.40F);
            Deflate50.Checked = (percent.Width == 0.50F);
            Deflate75.Checked = (percent.Width == 0.75F);
        }

        private void Deflate10_Click(object sender, System.EventArgs e)
        {
            // false selects the deflated set of corner percentages.
            _ew.SetPercent(EwRegion.Corners, new SizeF(0.10F, 0.10F), false);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        private void Deflate25_Click(object sender, System.EventArgs e)
        {
            _ew.SetPercent(EwRegion.Corners, new SizeF(0.25F, 0.25F), false);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        private void Deflate40_Click(object sender, System.EventArgs e)
        {
            _ew.SetPercent(EwRegion.Corners, new SizeF(0.40F, 0.40F), false);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        private void Deflate50_Click(object sender, System.EventArgs e)
        {
            _ew.SetPercent(EwRegion.Corners, new SizeF(0.50F, 0.50F), false);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        private void Deflate75_Click(object sender, System.EventArgs e)
        {
            _ew.SetPercent(EwRegion.Corners, new SizeF(0.75F, 0.75F), false);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        /// <summary>
        /// The centre percentage is always stored in the deflated set (false), both here and in
        /// MainForm_Load.
        /// </summary>
        private void CenterMenu_Popup(object sender, System.EventArgs e)
        {
            SizeF percent = _ew.GetPercent(EwRegion.Center, false);
            Center05.Checked = (percent.Width == 0.05F);
            Center10.Checked = (percent.Width == 0.10F);
            Center25.Checked = (percent.Width == 0.25F);
            Center50.Checked = (percent.Width == 0.50F);
        }

        private void Center05_Click(object sender, System.EventArgs e)
        {
            // Sets the centre region's size in the deflated set, which CenterMenu_Popup reads
            // back.
            _ew.SetPercent(EwRegion.Center, new SizeF(0.05F, 0.05F), false);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        private void Center10_Click(object sender, System.EventArgs e)
        {
            _ew.SetPercent(EwRegion.Center, new SizeF(0.10F, 0.10F), false);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        private void Center25_Click(object sender, System.EventArgs e)
        {
            _ew.SetPercent(EwRegion.Center, new SizeF(0.25F, 0.25F), false);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        private void Center50_Click(object sender, System.EventArgs e)
        {
            _ew.SetPercent(EwRegion.Center, new SizeF(0.50F, 0.50F), false);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        private void EdgesMenu_Popup(object sender, System.EventArgs e)
        {
            SizeF percent = _ew.GetPercent(EwRegion.LeftEdge, false);
            Edges05.Checked = (percent.Width == 0.05F);
            Edges10.Checked = (percent.Width == 0.10F);
            Edges25.Checked = (percent.Width == 0.25F);
            Edges50.Checked = (percent.Width == 0.50F);
        }

        private void Edges05_Click(object sender, System.EventArgs e)
        {
            _ew.SetPercent(EwRegion.Edges, new SizeF(0.05F, 0.05F), false);
            // Unlike the other dimension handlers, the edge handlers repaint the whole client
            // area, not just the plane.
            this.Invalidate();
        }

        private void Edges10_Click(object sender, System.EventArgs e)
        {
            _ew.SetPercent(EwRegion.Edges, new SizeF(0.10F, 0.10F), false);
            this.Invalidate();
        }

        private void Edges25_Click(object sender, System.EventArgs e)
        {
            _ew.SetPercent(EwRegion.Edges, new SizeF(0.25F, 0.25F), false);
            this.Invalidate();
        }

        private void Edges50_Click(object sender, System.EventArgs e)
        {
            _ew.SetPercent(EwRegion.Edges, new SizeF(0.50F, 0.50F), false);
            this.Invalidate();
        }

        /// <summary>
        /// Unlocked overrides the inflated flag: LockUnlock is checked whenever the corners are
        /// unlocked, whatever AreCornersInflated says.
        /// </summary>
        private void LockMenu_Popup(object sender, System.EventArgs e)
        {
            LockInflated.Checked = _ew.AreCornersLocked && _ew.AreCornersInflated;
            LockDeflated.Checked = _ew.AreCornersLocked && !_ew.AreCornersInflated;
            LockUnlock.Checked = !_ew.AreCornersLocked;
        }

        private void LockInflated_Click(object sender, System.EventArgs e)
        {
            // First argument locks, second picks inflated (true) or deflated (false).
            _ew.LockCorners(true, true);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        private void LockDeflated_Click(object sender, System.EventArgs e)
        {
            _ew.LockCorners(true, false);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        private void LockUnlock_Click(object sender, System.EventArgs e)
        {
            // Unlocks; the second argument is passed as true but LockMenu_Popup ignores it while
            // unlocked.
            _ew.LockCorners(false, true);
            this.Invalidate((Rectangle)_ew.Plane);
        }

        /// <summary>
        /// An empty CharsetFile stands for the default charset, and any other value for a custom
        /// file.
        /// </summary>
        private void CharsetMenu_Popup(object sender, System.EventArgs e)
        {
            CharsetDefault.Checked = (_ew.CharsetFile == string.Empty);
            CharsetCustom.Checked = (_ew.CharsetFile != string.Empty);
        }

        private void CharsetDefault_Click(object sender, System.EventArgs e)
        {
            _ew.CharsetFile = string.Empty;
        }

        /// <summary>
        /// A cancelled dialog leaves the previous charset file in place.
        /// </summary>
        private void CharsetCustom_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Open Charset File";
            openFileDialog.Filter = "Charset File (*.xml)|*.xml";
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                _ew.CharsetFile = openFileDialog.FileName;
            }
            openFileDialog.Dispose();
        }

        /// <summary>
        /// The Logging check mark is the only record of whether this menu opened the log:
        /// unchecking closes it, and checking asks for a file name first.
        /// </summary>
        private void Logging_Click(object sender, System.EventArgs e)
        {
            if (Logging.Checked)
            {
                _lw.Close();
                Logging.Checked = false;
            }
            else 
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = "Name Log File";
                saveFileDialog.Filter = "Log File (*.xml)|*.xml";
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Open reports failure by returning false; the item then stays unchecked and
                    // an error box is shown.
                    if (_lw.Open(saveFileDialog.FileName))
                    {
                        Logging.Checked = true;
                    }
                    else
                    {
                        MessageBox.Show(this, "Failed to write log. Perhaps file permissions are set incorrectly.", 
                            "Failed to Log", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                // The save dialog is disposed whether or not a file was chosen.
                saveFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Runs the Logger's analysis on a chosen log file and reports only success or failure in a
        /// message box.
        /// </summary>
        private void AnalyzeLog_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Open Log File";
            openFileDialog.Filter = "Log File (*.xml)|*.xml";
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                bool success = _lw.Analyze(openFileDialog.FileName);
                if (success)
                {
                    MessageBox.Show(this, "Log parsed and analyzed successfully.", "Success", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, "Log was unable to be accessed or contained an error.",
                        "Failure", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            openFileDialog.Dispose();
        }

        private void LogCustom_Click(object sender, System.EventArgs e)
        {
            // The VB InputBox returns an empty string on Cancel, so a cancelled prompt still
            // passes "" to Custom.
            string text = Microsoft.VisualBasic.Interaction.InputBox("Enter custom string to log:", "Log String", "", -1, -1);
            _lw.Custom(text);
        }

        /// <summary>
        /// The check mark holds the state and is copied to TopMost; the designer starts both as
        /// true.
        /// </summary>
        private void OnTop_Click(object sender, System.EventArgs e)
        {
            OnTop.Checked = !OnTop.Checked;
            TopMost = OnTop.Checked;
        }

        /// <summary>
        /// Same pattern for ShowInTaskbar, which also starts checked.
        /// </summary>
        private void InTaskbar_Click(object sender, System.EventArgs e)
        {
            InTaskbar.Checked = !InTaskbar.Checked;
            ShowInTaskbar = InTaskbar.Checked;
        }

        /// <summary>
        /// The Painter shows the character chart, with this form passed as the owner.
        /// </summary>
        private void Chart_Click(object sender, System.EventArgs e)
        {
            _pw.ShowCharset(this);
        }

        /// <summary>
        /// Process.Start hands the web address to the shell, which opens it in the default browser.
        /// </summary>
        private void Web_Click(object sender, System.EventArgs e)
        {
            Process.Start("http://www.handwriting.example/");
        }

        /// <summary>
        /// A modal About box, disposed as soon as it is closed.
        /// </summary>
        private void About_Click(object sender, System.EventArgs e)
        {
            AboutForm about = new AboutForm();
            about.ShowDialog(this);
            about.Dispose();
        }
    }
}
