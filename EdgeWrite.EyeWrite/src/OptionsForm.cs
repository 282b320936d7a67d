/*
 * Builds the options dialog in code: three number rows, five check rows, then OK and Cancel. A
 * running vertical offset goes to each row builder, which places its controls there and moves it
 * down, so rows appear in the order they are added. The properties read and write the controls
 * directly, and the number setters clamp into each box's range. The row and button helpers are
 * internal static so other dialogs share the layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EdgeWrite.EyeWrite {
  /// <summary>
  /// The EyeWrite options: recognition timing, what is shown and heard, and the corner size.
  /// </summary>
  public class OptionsForm : Form {
    private NumericUpDown _timeFactor;
    private NumericUpDown _minimumTimeout;
    private NumericUpDown _cornerSize;
    private CheckBox _resultsInCorners;
    private CheckBox _disableModes;
    private CheckBox _playSounds;
    private CheckBox _flashBoundary;
    private CheckBox _drawCorners;
    /// <summary>
    /// Top of the next row. Starting from 8, three number rows of 28 and five check rows of 26
    /// bring it to 222.
    /// </summary>
    private int _y = 8;

    public OptionsForm() {
      _timeFactor = AddNumber(this, ref _y, "Time factor:", 0.1M, 10M, 1, 0.05M);
      _minimumTimeout = AddNumber(this, ref _y, "Minimum timeout (ms):", 0M, 5000M, 0, 10M);
      _cornerSize = AddNumber(this, ref _y, "Corner size (0-1):", 0M, 1M, 2, 0.05M);
      _resultsInCorners = AddCheck("Results in corners");
      _disableModes = AddCheck("Disable modes");
      _playSounds = AddCheck("Play sounds");
      _flashBoundary = AddCheck("Flash boundary");
      _drawCorners = AddCheck("Draw corners");
      // This must come after every row, since it sizes the client area from the final _y: 222 puts
      // the buttons at 228 and makes the area 260 tall.
      AddButtons(this, _y);
      this.Text = "Options";
    }

    /// <summary>Adds a labelled number box as the next row of a dialog.</summary>
    internal static NumericUpDown AddNumber(Form form, ref int y, string text, decimal min, decimal max, int decimals, decimal increment) {
      Label label = new Label();
      label.Text = text;
      // The label sits 2 pixels below the box's top, beside the 80-wide box at x=150.
      label.SetBounds(8, y + 2, 140, 20);
      NumericUpDown num = new NumericUpDown();
      num.Minimum = min;
      num.Maximum = max;
      num.DecimalPlaces = decimals;
      num.Increment = increment;
      num.SetBounds(150, y, 80, 20);
      form.Controls.Add(label);
      form.Controls.Add(num);
      // Each number row takes 28 pixels, and the caller's offset moves on so the next row starts
      // below it.
      y += 28;
      return num;
    }

    /// <summary>Sets a number box to the value, kept within the box's range.</summary>
    internal static void SetNumber(NumericUpDown num, decimal value) {
      // Assigning a Value outside Minimum..Maximum throws ArgumentOutOfRangeException, so it is
      // clamped first: 7000 in the 0-5000 timeout box becomes 5000.
      num.Value = Math.Max(num.Minimum, Math.Min(num.Maximum, value));
    }

    private CheckBox AddCheck(string text) {
      CheckBox check = new CheckBox();
      check.Text = text;
      check.SetBounds(8, _y, 220, 22);
      this.Controls.Add(check);
      _y += 26;
      return check;
    }

    internal static void AddButtons(Form form, int y) {
      Button ok = new Button();
      ok.Text = "OK";
      ok.DialogResult = DialogResult.OK;
      ok.SetBounds(70, y + 6, 75, 24);
      Button cancel = new Button();
      cancel.Text = "Cancel";
      cancel.DialogResult = DialogResult.Cancel;
      cancel.SetBounds(155, y + 6, 75, 24);
      form.Controls.Add(ok);
      form.Controls.Add(cancel);
      // Enter and Esc then press OK and Cancel, and each button's DialogResult ends a ShowDialog
      // call with that result.
      form.AcceptButton = ok;
      form.CancelButton = cancel;
      // A width of 240 fits Cancel, which ends at x=230, and 38 pixels below the last row hold the
      // 24-pixel buttons.
      form.ClientSize = new Size(240, y + 38);
      form.FormBorderStyle = FormBorderStyle.FixedDialog;
      form.MaximizeBox = false;
      form.MinimizeBox = false;
      form.ShowInTaskbar = false;
      form.StartPosition = FormStartPosition.CenterParent;
    }

    public float TimeFactor {
      get { return (float) _timeFactor.Value; }
      // The float is turned into a decimal before it is clamped into the 0.1-10 range.
      set { SetNumber(_timeFactor, (decimal) value); }
    }

    public int MinimumTimeout {
      get { return (int) _minimumTimeout.Value; }
      set { SetNumber(_minimumTimeout, value); }
    }

    public float CornerSize {
      get { return (float) _cornerSize.Value; }
      set { SetNumber(_cornerSize, (decimal) value); }
    }

    public bool ResultsInCorners {
      get { return _resultsInCorners.Checked; }
      set { _resultsInCorners.Checked = value; }
    }

    public bool DisableModes {
      get { return _disableModes.Checked; }
      set { _disableModes.Checked = value; }
    }

    public bool PlaySounds {
      get { return _playSounds.Checked; }
      set { _playSounds.Checked = value; }
    }

    public bool FlashBoundary {
      get { return _flashBoundary.Checked; }
      set { _flashBoundary.Checked = value; }
    }

    public bool DrawCorners {
      get { return _drawCorners.Checked; }
      set { _drawCorners.Checked = value; }
    }
  }
}
