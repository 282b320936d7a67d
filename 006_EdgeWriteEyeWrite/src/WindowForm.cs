using System;
using System.Drawing;
using System.Windows.Forms;

namespace EdgeWrite.EyeWrite {
  /// <summary>
  /// Sets the EyeWrite window's position and size in screen pixels.
  /// </summary>
  public class WindowForm : Form {
    private NumericUpDown _left;
    private NumericUpDown _top;
    private NumericUpDown _width;
    private NumericUpDown _height;
    private int _y = 8;

    public WindowForm() {
      _left = AddNumber("Left:", -10000);
      _top = AddNumber("Top:", -10000);
      _width = AddNumber("Width:", 100);
      _height = AddNumber("Height:", 100);
      OptionsForm.AddButtons(this, _y);
      this.Text = "Set Window";
    }

    private NumericUpDown AddNumber(string text, int min) {
      Label label = new Label();
      label.Text = text;
      label.SetBounds(8, _y + 2, 140, 20);
      NumericUpDown num = new NumericUpDown();
      num.Minimum = min;
      num.Maximum = 10000;
      num.SetBounds(150, _y, 80, 20);
      this.Controls.Add(label);
      this.Controls.Add(num);
      _y += 28;
      return num;
    }

    public int ResultLeft {
      get { return (int) _left.Value; }
      set { _left.Value = Math.Max(_left.Minimum, Math.Min(_left.Maximum, value)); }
    }

    public int ResultTop {
      get { return (int) _top.Value; }
      set { _top.Value = Math.Max(_top.Minimum, Math.Min(_top.Maximum, value)); }
    }

    public int ResultWidth {
      get { return (int) _width.Value; }
      set { _width.Value = Math.Max(_width.Minimum, Math.Min(_width.Maximum, value)); }
    }

    public int ResultHeight {
      get { return (int) _height.Value; }
      set { _height.Value = Math.Max(_height.Minimum, Math.Min(_height.Maximum, value)); }
    }
  }
}
