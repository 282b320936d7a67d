/*
 * Runs a corner-gesture text-entry window driven by a system-wide mouse hook. Pointer moves are
 * hit-tested against the form's corner regions, each change of corner is fed to the recognizer,
 * and a dwell timer turns a pause outside the corners into a recognition. OnHookMouseMove and
 * OnHookKeyDown arrive from the low-level hooks and OnTimer from a forms timer; all three lock
 * _lockObject and share the timing fields that ResetTiming clears. CaptureMouse and ReleaseMouse
 * flip _active, which gates all hook processing. Settings round-trip through a binary
 * settings.ini, read in Main and written when the form closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using WobbrockLib.Devices;
using WobbrockLib.Types;

namespace EdgeWrite.EyeWrite {
  /// <summary>
  /// Serialization is custom: GetObjectData writes named values and the protected constructor reads
  /// the same names back, so a key added to one must be added to the other or restoring throws and
  /// Main falls back to defaults.
  /// </summary>
  [System.Serializable]
  public class MainForm : System.Windows.Forms.Form, ISerializable {

    // constants
    private const int LookAwayThreshold = 100;

    // fields
    private Recognizer _ew;                               // EdgeWrite recognizer
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.MenuStrip MainMenu;
    private System.Windows.Forms.ToolStripMenuItem FileMenu;
    private System.Windows.Forms.ToolStripMenuItem Exit;
    private System.Windows.Forms.ToolStripMenuItem HelpMenu;
    private System.Windows.Forms.ToolStripMenuItem About;
    private System.Windows.Forms.StatusStrip StatusBar;
    private System.Windows.Forms.ToolStripStatusLabel StatusLabel;

    private LowLevelMouseHook _mouse;                     // low-level system-wide mouse hooker
    private LowLevelKeyboardHook _keyboard;               // low-level system-wide keyboard hooker
    private System.Windows.Forms.ToolStripMenuItem ActivateMouse;
    private System.Windows.Forms.ToolStripMenuItem HideMouse;
    private System.Windows.Forms.ToolStripSeparator Separator0;
    private System.Windows.Forms.ToolStripSeparator Separator1;
    private System.Windows.Forms.ToolStripMenuItem Chart;
    private System.Windows.Forms.ToolStripMenuItem Website;
    /// <summary>
    /// Written by MainForm_Paint when it measures the preview text, and read by OnHookMouseMove to
    /// invalidate that same area around the cursor.
    /// </summary>
    private System.Drawing.SizeF _szPreview;              // size of preview text
    private object _lockObject;                           // used to lock code within events so that events are processed serially since they are received on multiple threads
    private System.Windows.Forms.ToolStripMenuItem ToolsMenu;
    private System.Windows.Forms.ToolStripMenuItem Options;
    private System.Windows.Forms.ToolStripMenuItem Notepad;
    private System.Windows.Forms.ToolStripMenuItem FontItem;
    private System.Windows.Forms.ToolStripMenuItem SetWindow;
    private System.Windows.Forms.Timer _timer;            // indicates cursor has dwelled in a corner long enough
    /// <summary>
    /// Multiplier applied to the average inter-corner saccade time to get the dwell timeout.
    /// </summary>
    private float _timeFactor;                            // factored timeout for dwell recognition
    private int _minimumTimeout;                          // minimum dwell timeout in milliseconds
    /// <summary>
    /// -1 means the pointer is not currently counted as inside a corner; otherwise a TickCount
    /// value in ms.
    /// </summary>
    private int _entryTime;                               // time when dwelling began
    /// <summary>
    /// -1 means there is no pending exit from a corner; otherwise the TickCount value at which the
    /// pointer left one.
    /// </summary>
    private int _exitTime;                                // time when dwelling ended
    /// <summary>
    /// Sum of the corner-to-corner travel times for the current gesture; divided by NumCorners - 1
    /// to get the average.
    /// </summary>
    private int _totalSaccadeTime;                        // accumulates ms
    private bool _active;                                 // true when EyeWrite mouse hook has captured mouse
    private bool _visible;                                // true when mouse cursor is visible
    private bool _lookingAway;                            // true when user has looked away to adjust body position
    private bool _resultsInCorners;                       // true when token results are in corners; else, false
    private bool _playSounds;                             // true to play interaction sounds; otherwise, false
    private bool _flashBoundary;                          // true to flash boundary when lookaway occurs; else, false
    private System.Windows.Forms.ToolStripMenuItem DeactivateMouse;
    private System.Windows.Forms.ToolStripSeparator Separator2;
    private Process _notepad;                             // notepad process
    /// <summary>
    /// Holds the recognizer's peek or final result so that Paint can draw it at the cursor; null
    /// draws no preview.
    /// </summary>
    private EwResult _lastPeek;                           // last popped gesture
    private System.Windows.Forms.ToolStripMenuItem WordPrediction;
    private System.Windows.Forms.ToolStripSeparator Separator3;
    private string _vfreq;                                // most recently loaded frequency file
    private string _id3gram;                              // most recently loaded n-gram file
    private string _ufreq;                                // most recently loaded user frequency file
    private byte[] _sndCorner;                            // corner sound bytes
    private byte[] _sndNonrec;                            // non-recognition sound bytes
    private byte[] _sndRec;                               // recognition sound bytes

    [STAThread]
    static void Main() {
      // Deserialize returns null on any read or type failure, including a missing file, which
      // sends startup to the default constructor.
      MainForm form = Deserialize(Path.Combine(Application.StartupPath, "settings.ini"));
      if(form == null) form = new MainForm();
      Application.Run(form);
    }

    public MainForm() {
      // 
      // constructor
      //

      // do common ctor
      CtorCommon();

      //
      // initialize displaying fields
      //
      _visible = true;
      _resultsInCorners = true;
      _playSounds = true;
      _flashBoundary = true;

      //
      // initialize recognition timing fields
      //
      _timeFactor = 2;
      // With a factor of 2, a single-corner gesture gets max(220, 2*220) = 440 ms of dwell before
      // recognition.
      _minimumTimeout = 220;

      //
      // initialize recognition fields
      //
      _ew.DisableModes = true;
      // Each corner region spans 40% of the plane's width and height.
      _ew.SetPercent(EwRegion.Corners, new SizeF(0.40F, 0.40F), false);
      _ew.Painter.Regions |= EwRegion.Corners;

      //
      // center the EyeWrite window
      //
      this.Size = new Size(450, 450);
      // Centers on the primary screen. On a 1920x1080 display this gives X = 960 - 225 = 735 and Y
      // = 540 - 225 = 315.
      this.Location = new Point(Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2, Screen.PrimaryScreen.Bounds.Height / 2 - this.Height / 2);

      // Use a larger font initially.
      _ew.Painter.ResultFont = new Font(FontFamily.GenericMonospace, 18F, FontStyle.Bold);
    }

    /// <summary>
    /// Shared by both constructors. It builds the recognizer, controls, timer, sounds, lock and
    /// hooks, but does not install the hooks; MainForm_Load does that.
    /// </summary>
    private void CtorCommon() {
      //
      // common constructor called by other constructors
      //

      // build controls (the recognizer first: Mono's font scaling resizes the form while it is built)
      _ew = new Recognizer();
      _ew.IsInfinite = true;
      _ew.LockCorners(true, false);
      _ew.CancelOutside = false;
      _ew.Painter.PointConnection = Painter.PointConnectionStyle.Straight;
      _ew.Painter.PointRadius = 4;
      _ew.Painter.DrawResult = false;

      this.InitializeComponent();
      this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

      // initialize  fields
      _active = false;
      _lookingAway = false;
      _lastPeek = null;
      _notepad = null;

      // A forms timer raises Tick on the UI thread. It stays disabled until OnHookMouseMove sees
      // the pointer leave a corner.
      _timer = new System.Windows.Forms.Timer();
      _timer.Enabled = false;
      _timer.Tick += this.OnTimer;
      // Must follow the timer's creation because ResetTiming disables _timer; it also sets the -1
      // sentinels used by OnHookMouseMove.
      this.ResetTiming();

      // compile _sounds from resources
      _sndCorner = WobbrockLib.Devices.SoundEx.LoadSoundResource(typeof(MainForm), "rsc.Corner.wav");
      _sndNonrec = WobbrockLib.Devices.SoundEx.LoadSoundResource(typeof(MainForm), "rsc.Nonrec.wav");
      _sndRec = WobbrockLib.Devices.SoundEx.LoadSoundResource(typeof(MainForm), "rsc.Rec.wav");

      // Initialize object used to synchronize access to events.
      // Failure to synchronize access to these events will lead to errors when
      // simultaneous calls are made to the event when it handles calls on multiple threads.
      _lockObject = new Object();

      //
      // mouse hook
      //

      // wire low-level system-wide mouse hook
      _mouse = new LowLevelMouseHook("EyeWrite mouse hook");
      // The handler fires for moves anywhere on the screen, not only over this form, so it
      // converts positions with PointToClient itself.
      _mouse.HookMouseMove += new EventHandler<MouseEventArgs>(this.OnHookMouseMove);

      // wire low-level system-wide keyboard hook
      _keyboard = new LowLevelKeyboardHook("EyeWrite keyboard hook");
      // Lets F11, F12 and Escape reach OnHookKeyDown even when another window has focus.
      _keyboard.HookKeyDown += new EventHandler<KeyEventArgs>(this.OnHookKeyDown);
    }

    /// <summary>
    /// FileMode.Create overwrites any previous file. A failure is only written to the console, so
    /// the old settings are lost, or nothing is saved.
    /// </summary>
    public void Serialize(string file) {
      //
      // serializes this form to a file using binary format
      //

      Stream stm = null;
      try {
        // open a binary stream for writing
        BinaryFormatter binfmt = new BinaryFormatter();
        stm = new FileStream(file, FileMode.Create, FileAccess.Write);
        binfmt.Serialize(stm, this);
      } catch(Exception ex) {
        Console.WriteLine("{0}", ex);
      } finally {
        // close the stream
        if(stm != null) stm.Close();
      } //try-catch
    }

    /// <summary>
    /// Returns null on any failure, including a type rejected by SettingsBinder, after writing the
    /// exception to the console.
    /// </summary>
    public static MainForm Deserialize(string file) {
      //
      // restores this form from a file using binary format
      //

      EyeWrite.MainForm form = null;
      Stream stm = null;
      try {
        // open a binary stream for reading
        BinaryFormatter binfmt = new BinaryFormatter();
        // Without this binder, the formatter would resolve whatever type names the file contains.
        binfmt.Binder = new SettingsBinder();
        stm = new FileStream(file, FileMode.Open, FileAccess.Read);
        form = (EyeWrite.MainForm) binfmt.Deserialize(stm);
      } catch(FileNotFoundException ex) {
        Console.WriteLine("{0}", ex);
      } catch(Exception ex) {
        Console.WriteLine("{0}", ex);
      } finally {
        // close the stream
        if(stm != null) stm.Close();
      } //try-catch
      return form;
    }

    /// <summary>
    /// Maps a serialized type name to one of the listed types by full name and ignores the assembly
    /// name; any other name throws, which aborts Deserialize.
    /// </summary>
    private sealed class SettingsBinder : SerializationBinder {
      //
      // only admits the types that the settings file is expected to hold
      //
      private static readonly Type[] Allowed = new Type[] {
        typeof(MainForm), typeof(Size), typeof(Point), typeof(Font), typeof(Color), typeof(FontStyle), typeof(GraphicsUnit) };

      public override Type BindToType(string assemblyName, string typeName) {
        foreach(Type t in Allowed) {
          if(t.FullName == typeName) return t;
        }
        throw new SerializationException("Unexpected type in settings file: " + typeName);
      }
    }

    /// <summary>
    /// Keys here must match those read by the protected constructor. Corner size is saved from the
    /// TopLeft region's width only, because every corner is set to the same square percentage.
    /// </summary>
    public void GetObjectData(SerializationInfo info, StreamingContext context) {
      //
      // called by .NET Framework to actually serialize the object
      //

      // store displaying vars
      info.AddValue("Visible", _visible);
      info.AddValue("ResultsInCorners", _resultsInCorners);
      info.AddValue("PlaySounds", _playSounds);
      info.AddValue("FlashBoundary", _flashBoundary);

      // store timing vars
      info.AddValue("TimeFactor", _timeFactor);
      info.AddValue("MinimumTimeout", _minimumTimeout);

      // store recognition vars
      info.AddValue("DisableModes", _ew.DisableModes);
      info.AddValue("CornerSize", _ew.GetPercent(EwRegion.TopLeft, false).Width);
      info.AddValue("DrawCorners", ((_ew.Painter.Regions & EwRegion.Corners) != 0));

      // more vars
      info.AddValue("Size", this.Size);
      info.AddValue("Location", this.Location);
      info.AddValue("Font", _ew.Painter.ResultFont);
      info.AddValue("Color", _ew.Painter.ResultColor);

      // Saves only whether the word engine was running. The three file paths below let the
      // constructor restart it with the same files.
      info.AddValue("UseWordPrediction", _ew.IsWordEngineStarted);
      info.AddValue("vfreq", _vfreq);
      info.AddValue("id3gram", _id3gram);
      info.AddValue("ufreq", _ufreq);

      // NOTE: Not serializing _ew or _lastPeek at this time.
    }
    /// <summary>
    /// Runs CtorCommon first so that _ew and the controls exist before the saved values are
    /// applied. The window position and size come from the file rather than being centered as in
    /// the default constructor.
    /// </summary>
    protected MainForm(SerializationInfo info, StreamingContext context) {
      //
      // protected ctor for deserialization
      //

      // do common ctor
      CtorCommon();

      // restore displaying vars
      _visible = info.GetBoolean("Visible");
      // Visibility is applied at once because the flag alone does not hide the cursor.
      // HideMouse_Click keeps the flag and the cursor state in step afterwards.
      if(!_visible) Cursor.Hide();
      _resultsInCorners = info.GetBoolean("ResultsInCorners");
      _playSounds = info.GetBoolean("PlaySounds");
      _flashBoundary = info.GetBoolean("FlashBoundary");

      // restore timing vars
      _timeFactor = info.GetSingle("TimeFactor");
      _minimumTimeout = info.GetInt32("MinimumTimeout");

      // restore recognition vars
      _ew.DisableModes = info.GetBoolean("DisableModes");
      // Restores one saved percentage as both width and height for all corners.
      _ew.SetPercent(EwRegion.Corners, new SizeF(info.GetSingle("CornerSize"), info.GetSingle("CornerSize")), false);
      if(info.GetBoolean("DrawCorners")) _ew.Painter.Regions |= EwRegion.Corners;
      else _ew.Painter.Regions &= (~EwRegion.Corners);

      // restore other vars
      this.Size = (Size) info.GetValue("Size", this.Size.GetType());
      this.Location = (Point) info.GetValue("Location", this.Location.GetType());
      _ew.Painter.ResultFont = (Font) info.GetValue("Font", typeof(Font));
      _ew.Painter.ResultColor = (Color) info.GetValue("Color", typeof(Color));
      bool useWP = info.GetBoolean("UseWordPrediction");
      _vfreq = info.GetString("vfreq");
      _id3gram = info.GetString("id3gram");
      _ufreq = info.GetString("ufreq");
      if(useWP == true) {
        // Restarts the word engine with the last loaded files whenever it was running at the last
        // save.
        _ew.StartWordEngine(_vfreq, _id3gram, _ufreq, true);
      }
    }

    //
    // Form events
    //

    private void MainForm_Load(object sender, System.EventArgs e) {

      //
      // form recognition regions on form
      //
      _ew.Plane = new EwRectangle(0, SystemInformation.MenuHeight + 4, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - SystemInformation.MenuHeight - StatusBar.Height - 5);
      // The recognition plane leaves out the menu strip band at the top and the status bar at the
      // bottom. The same expression is repeated in MainForm_Resize, so both must change together.
      _ew.Painter.CenterResultAt = _ew.Plane.Center;

      // install mouse hook 
      _mouse.Install();
      // Hooks are installed here rather than in the constructor, so events start only once the
      // form is loading.
      _keyboard.Install();      
    }

    private void MainForm_Resize(object sender, System.EventArgs e) {

      // Releasing first means the gesture and timing state collected against the old plane is
      // discarded.
      if(_active == true) this.ReleaseMouse();

      // resize recognition region
      _ew.Plane = new EwRectangle(0, SystemInformation.MenuHeight + 4, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - SystemInformation.MenuHeight - StatusBar.Height - 5);
      _ew.Painter.CenterResultAt = _ew.Plane.Center;

      this.Invalidate();
    }

    private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {

      // Stops the dwell timer before the hooks are removed so that OnTimer does not act during
      // shutdown.
      this.ResetTiming();

      // uninstall low-level mouse hook
      if(_mouse != null && _mouse.IsActive == true) {
        _mouse.Uninstall();        
      }

      // uninstall low-level keyboard hook
      if(_keyboard != null && _keyboard.IsActive == true) {
        _keyboard.Uninstall();        
      }

      // Settings are saved on every close, including after a failed load that fell back to
      // defaults.
      Serialize(Path.Combine(Application.StartupPath, "settings.ini"));      
    }

    private void MainForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {

      // draw corner regions
      Point pt;

      // While looking away, only a center dot is drawn, signalling that gesturing is paused until
      // the pointer re-enters the form.
      if(_lookingAway == true) {
        pt = this.GetCenterOf(EwRegion.None);
        e.Graphics.FillEllipse(Brushes.Salmon, new Rectangle(pt.X - 8, pt.Y - 8, 16, 16));
      }
      else {
        // Steps by shifting the flag bit left, visiting each single-bit region value from TopLeft
        // through BottomLeft.
        for(EwRegion region = EwRegion.TopLeft; region <= EwRegion.BottomLeft; region = (EwRegion) ((int) region << 1)) {
          pt = this.GetCenterOf(region);
          e.Graphics.FillEllipse(Brushes.MediumBlue, new Rectangle(pt.X-8, pt.Y-8, 16, 16));
        }
        
        pt = this.GetCenterOf(EwRegion.None);
        // The center dot turns salmon once the current gesture has at least one corner.
        e.Graphics.FillEllipse((_ew.HasCorners ? Brushes.Salmon : Brushes.MediumBlue), new Rectangle(pt.X-8, pt.Y-8, 16, 16));
        
        if(_ew.HasPoints == true) {
          SolidBrush sb = new SolidBrush(_ew.Painter.PointColor);
          // Marks the first point of the current stroke.
          e.Graphics.FillEllipse(sb, _ew.Points[0].X-8, _ew.Points[0].Y-8, 16, 16);
          sb.Dispose();
        }
      }

      // draw regions and gestures
      _ew.Painter.Paint(e.Graphics);

      if(_lastPeek != null) {
        pt = this.PointToClient(Cursor.Position);
        SolidBrush sb = new SolidBrush(_ew.Painter.ResultColor);
        // The measured size is kept in _szPreview so that later mouse moves can invalidate just
        // this text area.
        _szPreview = e.Graphics.MeasureString(_lastPeek.DisplayString, _ew.Painter.ResultFont);
        e.Graphics.DrawString(_lastPeek.DisplayString, _ew.Painter.ResultFont, sb, pt.X-(_szPreview.Width / 2.0F), pt.Y-(_szPreview.Height / 2.0F));
        sb.Dispose();      
      }

    }

    private void MainForm_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {

      // handle interaction
      if(e.Button == MouseButtons.Middle || e.Button == MouseButtons.Right) {
        if(_active == true) {
          this.ReleaseMouse();              
        }
        else {
          this.CaptureMouse();
        }
      }
    }
    private void MainForm_MouseEnter(object sender, System.EventArgs e) {
      // Re-entering the form ends a look-away and puts the pointer back at the plane center, so
      // gesturing restarts from a neutral spot.
      if(_active == true && _lookingAway == true) {
        _lookingAway = false;
        Cursor.Position = this.PointToScreen(this.GetCenterOf(EwRegion.None));
        this.Invalidate();
      }
    }

    //
    // mouse hooking methods
    //

    private void OnHookKeyDown(object sender, KeyEventArgs e) {
      //
      // Handle key down events captured by the keyboard hook.
      //

      Monitor.Enter(_lockObject);

      // The _active checks make a repeated key a no-op. That matters because F11 and F12 are also
      // menu shortcuts and can reach both paths.
      if(e.KeyCode == Keys.F11 && _active == false) {
        // F11, and we are inactive
        this.CaptureMouse();
      }
      else if(e.KeyCode == Keys.F12 && _active == true) {
        // F12, and we are active
        this.ReleaseMouse();              
      }
      else if(e.KeyCode == Keys.Escape && _active == true) {
        // Escape, and we are active
          this.ReleaseMouse();              
      }

      Monitor.Exit(_lockObject);
    }

    /// <summary>
    /// Tracks dwell and saccade timing and adds a corner whenever the hit region changes.
    /// _entryTime and _exitTime act as a small state machine with -1 meaning unset.
    /// </summary>
    private void OnHookMouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
      //
      // intercept mouse movements and transfer them to the stylus
      //

      Monitor.Enter(_lockObject);

      // if not active, perform no processing
      if(_active == false || _lookingAway == true) {
        // Every return path must call Monitor.Exit, because the lock is not released in a finally
        // block.
        Monitor.Exit(_lockObject);
        return;
      }

      // determine whether outside window
      if(this.ClientRectangle.Contains(this.PointToClient(e.Location)) == false) {

        // determine if mouse has "escaped" the window
        Rectangle rc = new Rectangle(this.Location, this.Size);
        rc.Inflate(LookAwayThreshold, LookAwayThreshold);
        // The pointer is outside the client area but inside the inflated bounds, so it counts as a
        // small overshoot and is still hit-tested.
        if(rc.Contains(e.Location) == false) {
          //
          // looking away to reposition
          //

          _lookingAway = true;
          // A look-away discards the gesture in progress: timing, recognizer points and preview
          // are all cleared.
          ResetTiming();
          _ew.Reset();
          _lastPeek = null;
          this.Invalidate();

          if(_flashBoundary == true) {
            // flash boundary to let the user know that gesturing is disabled
            ControlPaint.DrawReversibleFrame(rc, Color.Transparent, FrameStyle.Thick);
            // The frame is drawn twice, and a reversible frame drawn twice restores the screen, so
            // it shows for about 55 ms.
            Thread.Sleep(55);
            ControlPaint.DrawReversibleFrame(rc, Color.Transparent, FrameStyle.Thick);
          }

          Monitor.Exit(_lockObject);
          return;
        }

      } // not contains

      // perform hit test
      EwRegion hit = _ew.HitTest(this.PointToClient(e.Location));
      // The pointer is in no corner. If it was in one, this records the exit and arms the dwell
      // timer.
      if((hit & EwRegion.Corners) == 0) {
        // outside regions

        if(_entryTime != -1) {

          _exitTime = Environment.TickCount; // ms
          _entryTime = -1;

          System.Console.WriteLine("exit={0}", _exitTime);

          // start timer
          // if we know more than one corner, then use the average inter-corner saccade time
          // otherwise, use the minimum timeout
          int timeout = Math.Max(_minimumTimeout, _ew.NumCorners > 1 ?
            (int) (_timeFactor * (_totalSaccadeTime / (_ew.NumCorners - 1))) :
            (int) (_timeFactor * 220));
          _timer.Interval = timeout;
          _timer.Enabled = true;

          System.Console.WriteLine("timer={0}", timeout);
        }
      }
      else {
        // inside region

        // stop timer if dwelling
        _timer.Enabled = false;

        // The pointer came from outside the corners: the saccade is the time from leaving the last
        // corner to entering this one, counted only for a different corner.
        if(_exitTime != -1) {

          // this is the first motion in (any) region
          _entryTime = Environment.TickCount; // ms

          System.Console.WriteLine("entry={0}", _entryTime);

          // if out at corner and in at new corner, accumulate saccade time
          if(hit != _ew.LastCorner) {
            System.Console.WriteLine("saccade={0}", (_entryTime - _exitTime));
            _totalSaccadeTime += (_entryTime - _exitTime);
          }

          _exitTime = -1;
        }
        else {

          // this has just entered (any) region
          if(_entryTime != -1 && hit != _ew.LastCorner) {

            // this is a newer region; not the one previously entered
            System.Console.WriteLine("saccade={0}", (Environment.TickCount - _entryTime));
            _totalSaccadeTime += (Environment.TickCount - _entryTime);
          }

          _entryTime = Environment.TickCount; // ms

          System.Console.WriteLine("entry={0}", _entryTime);
        }

        // allow only a change of region with LastCorner
        if(hit != _ew.LastCorner) {

          // Corners are added only on a change of region, so staying in one corner adds nothing.
          // Peek updates the preview without ending the gesture.
          _ew.AddCorner(hit);
          _lastPeek = _ew.Peek();

          this.Invalidate();

        if(_playSounds == true) {
          SoundEx.PlaySound(_sndCorner);
        }
      }

      } // regions

      Point curpt = PointToClient(Cursor.Position);
      // Repaints the preview-sized area around the current cursor so that the text drawn at the
      // cursor follows it.
      Invalidate((Rectangle) new RectangleR(curpt.X-(_szPreview.Width / 2.0F), curpt.Y-(_szPreview.Height / 2.0F), _szPreview.Width, _szPreview.Height));

      Monitor.Exit(_lockObject);
    }

    // callback
    private void OnTimer(object sender, EventArgs e) {
      //
      // called when the user dwells too long in a corner (or outside the corners)
      //
      if(this.IsDisposed == true) return;

      Monitor.Enter(_lockObject);
      this.ResetTiming();

      // reset recognition engine, reset and center the cursor
      Cursor.Position = this.PointToScreen(this.GetCenterOf(EwRegion.None));

      // Recognizes the collected corners. The result replaces the preview, and its Produced flag
      // picks the recognized or unrecognized sound.
      EwResult ewr = _ew.Recognize(true);
      _lastPeek = ewr;
      if(_playSounds == true) {
        SoundEx.PlaySound((ewr.Produced == true ? _sndRec : _sndNonrec));
      }

      this.Invalidate();

      // Runs on the UI thread and holds the lock, so hook moves wait for this pause. The second
      // re-centering then discards any drift made during it.
      Thread.Sleep(200);

      // reset and center the cursor again
      Cursor.Position = this.PointToScreen(GetCenterOf(EwRegion.None));

      Monitor.Exit(_lockObject);
    }

    /// <summary>
    /// Puts the dwell state machine back to "not in a corner, no pending exit" and clears the
    /// accumulated saccade time.
    /// </summary>
    private void ResetTiming() {
      //
      // completely resets timing objects and variables
      //
      _timer.Enabled = false;
      _entryTime = -1;
      _exitTime = -1;
      _totalSaccadeTime = 0;
    }

    private void CaptureMouse() {
      //
      // sets the UI to indicate that the mouse is being tracked
      //
      this.ResetTiming();
      this.BackColor = Color.White;
      StatusLabel.Text = "Active";

      // The cursor is centered before _active becomes true, so tracking begins from the plane
      // center.
      Cursor.Position = this.PointToScreen(this.GetCenterOf(EwRegion.None));
      _active = true;
    }

    private void ReleaseMouse() {
      //
      // sets the UI to indicate that the mouse is no longer being tracked
      //
      this.ResetTiming();
      _ew.Reset();
      // Releasing also resets the recognizer and word engine, so any gesture in progress is lost.
      _ew.ResetWordEngine(false);
      this.BackColor = Color.LightGray;
      StatusLabel.Text = "Inactive";
      _active = false;
    }

    /// <summary>
    /// The result is in form client coordinates, because the plane and corners are client-based.
    /// Callers moving the cursor wrap it in PointToScreen, and Paint uses it as is. Coordinates are
    /// truncated, for example 220.7 becomes 220.
    /// </summary>
    private Point GetCenterOf(EwRegion rgn) {
      //
      // gets the absolute screen coordinates of the center of the given recognition region or the form (if region is Null)
      //

      if(rgn == EwRegion.None) {
        // form region
        PointF ptf = _ew.Plane.Center;
        return new Point((int) ptf.X, (int) ptf.Y);
      }
      else {
        // corner regions
        PointF ptf = _ew.GetDeflatedCorner(rgn).Centroid;
        return new Point((int) ptf.X, (int) ptf.Y);
      }

    }

    //
    // menu events
    //

    private void FileMenu_DropDownOpening(object sender, System.EventArgs e) {
      // Opening any menu releases capture so that menu navigation is not read as gesture input.
      // The checkmarks are then synced to the current state.
      if(_active == true) this.ReleaseMouse();
      HideMouse.Checked = !_visible;
      WordPrediction.Checked = _ew.IsWordEngineStarted;
      // HasExited is read only when _notepad is not null, thanks to the short-circuit &&.
      Notepad.Checked = (_notepad != null) && !_notepad.HasExited;
    }

    private void ActivateMouse_Click(object sender, System.EventArgs e) {
      if(_active == false) this.CaptureMouse();
    }
    private void DeactivateMouse_Click(object sender, System.EventArgs e) {
      if(_active == true) this.ReleaseMouse();
    }

    private void HideMouse_Click(object sender, System.EventArgs e) {
      // The flag is flipped after the call, so _visible always records the state that was just
      // applied.
      if(_visible) Cursor.Hide(); else Cursor.Show();
      _visible = !_visible;
    }

    private void WordPrediction_Click(object sender, System.EventArgs e) {
      // The same item stops a running engine or, otherwise, walks through the file dialogs to
      // start one.
      if(_ew.IsWordEngineStarted == true) _ew.StopWordEngine();
      else {

        string vfreq = "News.vfreq";
        if(this.OpenFileHelper("Open Vocabulary File", "Vocabulary File (*.vfreq)|*.vfreq", ref vfreq) == DialogResult.OK) {
          string id3gram = "News.id3gram";
          if(this.OpenFileHelper("Open Trigram File", "Trigram File (*.id3gram)|*.id3gram", ref id3gram) == DialogResult.OK) {
            string ufreq = String.Empty;
            DialogResult dr = MessageBox.Show(this, "Would you like to provide an optional user vocabulary file (*.ufreq)?", "User File", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if(dr == DialogResult.Yes) {
              this.OpenFileHelper("Open User Vocabulary File", "User Vocabulary File (*.ufreq)|*.ufreq", ref ufreq);
            }
            // Cancel at the user-file prompt aborts the start. No, or a cancelled user-file
            // dialog, starts without a user file.
            if(dr != DialogResult.Cancel) {
              _ew.StartWordEngine(vfreq, id3gram, ufreq, true);
              // Paths are stored only after a start, so GetObjectData saves the files actually in
              // use.
              _vfreq = vfreq;
              _id3gram = id3gram;
              _ufreq = ufreq;
            }
          }
        }
      }
    }

    /// <summary>
    /// The filename argument is in and out: it seeds the dialog and is overwritten only when the
    /// user picks OK.
    /// </summary>
    private DialogResult OpenFileHelper(string caption, string filter, ref string filename) {

      OpenFileDialog ofd = new OpenFileDialog();
      ofd.Title = caption;
      ofd.Filter = filter;
      ofd.FileName = filename;
      DialogResult dr = ofd.ShowDialog(this);
      if(dr == DialogResult.OK) filename = ofd.FileName;
      ofd.Dispose();

      return dr;
    }

    private void Notepad_Click(object sender, System.EventArgs e) {

      // Starts a new process when none exists or the earlier one has exited; otherwise asks the
      // existing one to close its main window.
      if(_notepad == null || _notepad.HasExited == true) {
        _notepad = Process.Start("Notepad.exe");
      }
      else {
        _notepad.CloseMainWindow();
      }
    }
    
    private void Exit_Click(object sender, System.EventArgs e) {
      this.Close();
    }

    private void ToolsMenu_DropDownOpening(object sender, System.EventArgs e) {
      if(_active == true) this.ReleaseMouse();
    }

    private void Options_Click(object sender, System.EventArgs e) {

      OptionsForm f = new OptionsForm();
      f.TimeFactor = _timeFactor;
      f.MinimumTimeout = _minimumTimeout;
      f.ResultsInCorners = _resultsInCorners;
      f.DisableModes = _ew.DisableModes;
      f.PlaySounds = _playSounds;
      f.FlashBoundary = _flashBoundary;
      // The dialog sees one corner size, read from TopLeft, and on OK applies it to all corners as
      // a square percentage.
      f.CornerSize = _ew.GetPercent(EwRegion.TopLeft, false).Width;
      f.DrawCorners = ((_ew.Painter.Regions & EwRegion.Corners) != 0);
      if(f.ShowDialog(this) == DialogResult.OK) {
        _timeFactor = f.TimeFactor;
        _minimumTimeout = f.MinimumTimeout;
        _resultsInCorners = f.ResultsInCorners;
        _ew.DisableModes = f.DisableModes;
        _playSounds = f.PlaySounds;
        _flashBoundary = f.FlashBoundary;
        // Settings change only on OK; the form is invalidated so that corner drawing reflects
        // DrawCorners.
        _ew.SetPercent(EwRegion.Corners, new SizeF(f.CornerSize, f.CornerSize), false);
        if(f.DrawCorners == true) _ew.Painter.Regions |= EwRegion.Corners;
        else _ew.Painter.Regions &= (~EwRegion.Corners);
        this.Invalidate();
      }
    }

    private void FontItem_Click(object sender, System.EventArgs e) {

      FontDialog f = new FontDialog();
      f.FontMustExist = true;
      f.ShowApply = false;
      f.ShowEffects = true;
      f.ShowHelp = false;
      f.ShowColor = true;
      f.AllowVerticalFonts = false;
      f.AllowSimulations = true;
      f.Color = _ew.Painter.ResultColor;
      f.Font = _ew.Painter.ResultFont;
      // Font and color are replaced together only on OK; they affect the preview and result
      // drawing.
      if(f.ShowDialog(this) == DialogResult.OK) {
        _ew.Painter.ResultFont = f.Font;
        _ew.Painter.ResultColor = f.Color;
      }
    }

    private void SetWindow_Click(object sender, System.EventArgs e) {

      WindowForm f = new WindowForm();
      f.ResultLeft = this.Left;
      f.ResultTop = this.Top;
      f.ResultWidth = this.Width;
      f.ResultHeight = this.Height;
      // Changing the size raises Resize, which releases capture and recomputes the recognition
      // plane.
      if(f.ShowDialog(this) == DialogResult.OK) {
        this.Left = f.ResultLeft;
        this.Top = f.ResultTop;
        this.Width = f.ResultWidth;
        this.Height = f.ResultHeight;
      }
    }

    private void HelpMenu_DropDownOpening(object sender, System.EventArgs e) {
      if(_active == true) this.ReleaseMouse();
    }

    private void Chart_Click(object sender, System.EventArgs e) {
      _ew.Painter.ShowCharset(this);
    }

    private void Website_Click(object sender, System.EventArgs e) {
      System.Diagnostics.Process.Start("http://www.gesture-text-entry.example/");
    }

    private void About_Click(object sender, System.EventArgs e) {
      AboutForm f = new AboutForm();
      f.ShowDialog(this);
    }

    /// <summary>
    /// Double-clicking the status bar toggles capture in the same way as the middle and right click
    /// on the form.
    /// </summary>
    private void StatusBar_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e) {
      if(_active == true) this.ReleaseMouse();
      else this.CaptureMouse();
    }

    //
    // component designer generated code
    //
    protected override void Dispose(bool disposing) {
      // Only the designer container is disposed here; the hooks are uninstalled in
      // MainForm_FormClosing.
      if(disposing) {
        if(components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Builds the menus, the status bar and the event wiring. The F11 and F12 shortcuts match the
    /// keys handled in OnHookKeyDown, and TopMost keeps the window above the text target.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.MainMenu = new System.Windows.Forms.MenuStrip();
      this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.ActivateMouse = new System.Windows.Forms.ToolStripMenuItem();
      this.DeactivateMouse = new System.Windows.Forms.ToolStripMenuItem();
      this.Separator0 = new System.Windows.Forms.ToolStripSeparator();
      this.HideMouse = new System.Windows.Forms.ToolStripMenuItem();
      this.Separator1 = new System.Windows.Forms.ToolStripSeparator();
      this.Notepad = new System.Windows.Forms.ToolStripMenuItem();
      this.Separator2 = new System.Windows.Forms.ToolStripSeparator();
      this.Exit = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolsMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.Options = new System.Windows.Forms.ToolStripMenuItem();
      this.SetWindow = new System.Windows.Forms.ToolStripMenuItem();
      this.FontItem = new System.Windows.Forms.ToolStripMenuItem();
      this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.Chart = new System.Windows.Forms.ToolStripMenuItem();
      this.Website = new System.Windows.Forms.ToolStripMenuItem();
      this.About = new System.Windows.Forms.ToolStripMenuItem();
      this.StatusBar = new System.Windows.Forms.StatusStrip();
      this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.WordPrediction = new System.Windows.Forms.ToolStripMenuItem();
      this.Separator3 = new System.Windows.Forms.ToolStripSeparator();
      this.MainMenu.SuspendLayout();
      this.StatusBar.SuspendLayout();
      this.SuspendLayout();
      //
      // MainMenu
      //
      this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.ToolsMenu,
            this.HelpMenu});
      this.MainMenu.Location = new System.Drawing.Point(0, 0);
      this.MainMenu.Name = "MainMenu";
      this.MainMenu.Size = new System.Drawing.Size(442, 24);
      this.MainMenu.TabIndex = 0;
      this.MainMenu.Text = "menuStrip1";
      //
      // FileMenu
      //
      this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ActivateMouse,
            this.DeactivateMouse,
            this.Separator0,
            this.HideMouse,
            this.Separator1,
            this.WordPrediction,
            this.Separator2,
            this.Notepad,
            this.Separator3,
            this.Exit});
      this.FileMenu.Name = "FileMenu";
      this.FileMenu.Size = new System.Drawing.Size(37, 20);
      this.FileMenu.Text = "&File";
      this.FileMenu.DropDownOpening += new System.EventHandler(this.FileMenu_DropDownOpening);
      //
      // ActivateMouse
      //
      this.ActivateMouse.Name = "ActivateMouse";
      this.ActivateMouse.ShortcutKeys = System.Windows.Forms.Keys.F11;
      this.ActivateMouse.Size = new System.Drawing.Size(181, 22);
      this.ActivateMouse.Text = "&Activate";
      this.ActivateMouse.Click += new System.EventHandler(this.ActivateMouse_Click);
      //
      // DeactivateMouse
      //
      this.DeactivateMouse.Name = "DeactivateMouse";
      this.DeactivateMouse.ShortcutKeys = System.Windows.Forms.Keys.F12;
      this.DeactivateMouse.Size = new System.Drawing.Size(181, 22);
      this.DeactivateMouse.Text = "&Deactivate";
      this.DeactivateMouse.Click += new System.EventHandler(this.DeactivateMouse_Click);
      //
      // Separator0
      //
      this.Separator0.Name = "Separator0";
      this.Separator0.Size = new System.Drawing.Size(178, 6);
      //
      // HideMouse
      //
      this.HideMouse.Name = "HideMouse";
      this.HideMouse.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
      this.HideMouse.Size = new System.Drawing.Size(181, 22);
      this.HideMouse.Text = "&Hide Mouse";
      this.HideMouse.Click += new System.EventHandler(this.HideMouse_Click);
      //
      // Separator1
      //
      this.Separator1.Name = "Separator1";
      this.Separator1.Size = new System.Drawing.Size(178, 6);
      //
      // Notepad
      //
      this.Notepad.Name = "Notepad";
      this.Notepad.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
      this.Notepad.Size = new System.Drawing.Size(181, 22);
      this.Notepad.Text = "&Notepad";
      this.Notepad.Click += new System.EventHandler(this.Notepad_Click);
      //
      // Separator2
      //
      this.Separator2.Name = "Separator2";
      this.Separator2.Size = new System.Drawing.Size(178, 6);
      //
      // Exit
      //
      this.Exit.Name = "Exit";
      this.Exit.Size = new System.Drawing.Size(181, 22);
      this.Exit.Text = "E&xit";
      this.Exit.Click += new System.EventHandler(this.Exit_Click);
      //
      // ToolsMenu
      //
      this.ToolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Options,
            this.SetWindow,
            this.FontItem});
      this.ToolsMenu.Name = "ToolsMenu";
      this.ToolsMenu.Size = new System.Drawing.Size(48, 20);
      this.ToolsMenu.Text = "&Tools";
      this.ToolsMenu.DropDownOpening += new System.EventHandler(this.ToolsMenu_DropDownOpening);
      //
      // Options
      //
      this.Options.Name = "Options";
      this.Options.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
      this.Options.Size = new System.Drawing.Size(172, 22);
      this.Options.Text = "&Options...";
      this.Options.Click += new System.EventHandler(this.Options_Click);
      //
      // SetWindow
      //
      this.SetWindow.Name = "SetWindow";
      this.SetWindow.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
      this.SetWindow.Size = new System.Drawing.Size(172, 22);
      this.SetWindow.Text = "Window...";
      this.SetWindow.Click += new System.EventHandler(this.SetWindow_Click);
      //
      // FontItem
      //
      this.FontItem.Name = "FontItem";
      this.FontItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
      this.FontItem.Size = new System.Drawing.Size(172, 22);
      this.FontItem.Text = "&Font...";
      this.FontItem.Click += new System.EventHandler(this.FontItem_Click);
      //
      // HelpMenu
      //
      this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Chart,
            this.Website,
            this.About});
      this.HelpMenu.Name = "HelpMenu";
      this.HelpMenu.Size = new System.Drawing.Size(44, 20);
      this.HelpMenu.Text = "&Help";
      this.HelpMenu.DropDownOpening += new System.EventHandler(this.HelpMenu_DropDownOpening);
      //
      // Chart
      //
      this.Chart.Name = "Chart";
      this.Chart.ShortcutKeys = System.Windows.Forms.Keys.F1;
      this.Chart.Size = new System.Drawing.Size(176, 22);
      this.Chart.Text = "&Character Chart";
      this.Chart.Click += new System.EventHandler(this.Chart_Click);
      //
      // Website
      //
      this.Website.Name = "Website";
      this.Website.Size = new System.Drawing.Size(176, 22);
      this.Website.Text = "&Website...";
      this.Website.Click += new System.EventHandler(this.Website_Click);
      //
      // About
      //
      this.About.Name = "About";
      this.About.Size = new System.Drawing.Size(176, 22);
      this.About.Text = "&About EyeWrite";
      this.About.Click += new System.EventHandler(this.About_Click);
      //
      // StatusBar
      //
      this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel});
      this.StatusBar.Location = new System.Drawing.Point(0, 394);
      this.StatusBar.Name = "StatusBar";
      this.StatusBar.Size = new System.Drawing.Size(442, 22);
      this.StatusBar.TabIndex = 1;
      this.StatusBar.Text = "statusStrip1";
      this.StatusBar.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.StatusBar_MouseDoubleClick);
      //
      // StatusLabel
      //
      this.StatusLabel.BackColor = System.Drawing.SystemColors.Control;
      this.StatusLabel.Name = "StatusLabel";
      this.StatusLabel.Size = new System.Drawing.Size(48, 17);
      this.StatusLabel.Text = "Inactive";
      //
      // WordPrediction
      //
      this.WordPrediction.Name = "WordPrediction";
      this.WordPrediction.Size = new System.Drawing.Size(181, 22);
      this.WordPrediction.Text = "Word &Prediction...";
      this.WordPrediction.Click += new System.EventHandler(this.WordPrediction_Click);
      //
      // Separator3
      //
      this.Separator3.Name = "Separator3";
      this.Separator3.Size = new System.Drawing.Size(178, 6);
      //
      // MainForm
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.LightGray;
      this.ClientSize = new System.Drawing.Size(442, 416);
      this.Controls.Add(this.StatusBar);
      this.Controls.Add(this.MainMenu);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.MainMenu;
      this.Name = "MainForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "EyeWrite";
      this.TopMost = true;
      this.Load += new System.EventHandler(this.MainForm_Load);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
      this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseClick);
      this.MouseEnter += new System.EventHandler(this.MainForm_MouseEnter);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
      this.Resize += new System.EventHandler(this.MainForm_Resize);
      this.MainMenu.ResumeLayout(false);
      this.MainMenu.PerformLayout();
      this.StatusBar.ResumeLayout(false);
      this.StatusBar.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
