using System;
using System.Drawing;
using System.Windows.Forms;

namespace EdgeWrite.Joystick {
  /// <summary>
  /// A small window that tells the user what the program is waiting for.
  /// </summary>
  public class WaitForm : Form {
    private Label _label;

    public WaitForm() {
      _label = new Label();
      _label.Dock = DockStyle.Fill;
      _label.TextAlign = ContentAlignment.MiddleCenter;
      this.Controls.Add( _label );
      this.ClientSize = new Size( 200, 60 );
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.ControlBox = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Please Wait";
    }

    public string Message {
      get { return _label.Text; }
      set { _label.Text = value; }
    }
  }
}
