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
    private int _y = 8;

    public OptionsForm() {
      _timeFactor = AddNumber("Time factor:", 0.1M, 10M, 1);
      _minimumTimeout = AddNumber("Minimum timeout (ms):", 0M, 5000M, 0);
      _cornerSize = AddNumber("Corner size (0-1):", 0M, 1M, 2);
      _resultsInCorners = AddCheck("Results in corners");
      _disableModes = AddCheck("Disable modes");
      _playSounds = AddCheck("Play sounds");
      _flashBoundary = AddCheck("Flash boundary");
      _drawCorners = AddCheck("Draw corners");
      AddButtons(this, _y);
      this.Text = "Options";
    }

    private NumericUpDown AddNumber(string text, decimal min, decimal max, int decimals) {
      Label label = new Label();
      label.Text = text;
      label.SetBounds(8, _y + 2, 140, 20);
      NumericUpDown num = new NumericUpDown();
      num.Minimum = min;
      num.Maximum = max;
      num.DecimalPlaces = decimals;
      num.Increment = (decimals == 0) ? 10M : 0.05M;
      num.SetBounds(150, _y, 80, 20);
      this.Controls.Add(label);
      this.Controls.Add(num);
      _y += 28;
      return num;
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
      form.AcceptButton = ok;
      form.CancelButton = cancel;
      form.ClientSize = new Size(240, y + 38);
      form.FormBorderStyle = FormBorderStyle.FixedDialog;
      form.MaximizeBox = false;
      form.MinimizeBox = false;
      form.ShowInTaskbar = false;
      form.StartPosition = FormStartPosition.CenterParent;
    }

    public float TimeFactor {
      get { return (float) _timeFactor.Value; }
      set { _timeFactor.Value = Math.Max(_timeFactor.Minimum, Math.Min(_timeFactor.Maximum, (decimal) value)); }
    }

    public int MinimumTimeout {
      get { return (int) _minimumTimeout.Value; }
      set { _minimumTimeout.Value = Math.Max(_minimumTimeout.Minimum, Math.Min(_minimumTimeout.Maximum, value)); }
    }

    public float CornerSize {
      get { return (float) _cornerSize.Value; }
      set { _cornerSize.Value = Math.Max(0M, Math.Min(1M, (decimal) value)); }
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
