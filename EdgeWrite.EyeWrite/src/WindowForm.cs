/*
 * Builds a dialog for a window's left, top, width and height, using OptionsForm's row and button
 * helpers with a shared vertical offset. Each property reads its box as an int and writes through
 * OptionsForm.SetNumber, which clamps into the box's range.
 */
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
      _left = OptionsForm.AddNumber(this, ref _y, "Left:", -10000M, 10000M, 0, 1M);
      _top = OptionsForm.AddNumber(this, ref _y, "Top:", -10000M, 10000M, 0, 1M);
      _width = OptionsForm.AddNumber(this, ref _y, "Width:", 100M, 10000M, 0, 1M);
      _height = OptionsForm.AddNumber(this, ref _y, "Height:", 100M, 10000M, 0, 1M);
      // Four 28-pixel rows leave _y at 120, so the buttons sit at 126 and the client area is 158
      // pixels tall.
      OptionsForm.AddButtons(this, _y);
      this.Text = "Set Window";
    }

    public int ResultLeft {
      get { return (int) _left.Value; }
      set { OptionsForm.SetNumber(_left, value); }
    }

    public int ResultTop {
      get { return (int) _top.Value; }
      set { OptionsForm.SetNumber(_top, value); }
    }

    public int ResultWidth {
      get { return (int) _width.Value; }
      set { OptionsForm.SetNumber(_width, value); }
    }

    public int ResultHeight {
      get { return (int) _height.Value; }
      set { OptionsForm.SetNumber(_height, value); }
    }
  }
}
