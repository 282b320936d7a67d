/*
 * Builds the fixed-size About dialog: the constructor creates a label and an OK button, lays them
 * out, adds them to the form and sets the window to open centred on its parent, without taskbar,
 * minimise or maximise buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EdgeWrite
{
	/// <summary>
	/// The Help > About box shared by the programs: the program's name and version, and OK.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label Product;
		private System.Windows.Forms.Button OK;

		public AboutForm()
		{
			this.Product = new System.Windows.Forms.Label();
			this.OK = new System.Windows.Forms.Button();
			this.Product.Location = new System.Drawing.Point(12, 12);
			this.Product.Size = new System.Drawing.Size(260, 40);
			// The text is read when the form is constructed, so each program that shows this form
			// gets its own product name and version.
			this.Product.Text = Application.ProductName + " " + Application.ProductVersion;
			// With DialogResult set, a click closes a modal ShowDialog call with OK, and
			// AcceptButton below makes Enter do the same.
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Location = new System.Drawing.Point(104, 60);
			this.OK.Size = new System.Drawing.Size(75, 23);
			this.OK.Text = "OK";
			this.AcceptButton = this.OK;
			this.ClientSize = new System.Drawing.Size(284, 95);
			this.Controls.Add(this.Product);
			this.Controls.Add(this.OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
		}
	}
}
