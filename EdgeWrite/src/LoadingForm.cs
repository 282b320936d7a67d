/*
 * Small, topmost, screen-centered form with no control box and a single label saying that word
 * data is loading. Its Load handler shows and repaints it at once, so the label is painted without
 * waiting for the next idle paint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EdgeWrite
{
internal class LoadingForm : Form
{
	public LoadingForm()
	{
		InitializeComponent();
	}
	
	protected override void Dispose( bool disposing )
	{
		if( disposing && components != null )
			components.Dispose();
		base.Dispose( disposing );
	}


	private Label lblMsg;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private Container components = null;

	private void InitializeComponent()
	{
		this.lblMsg = new Label();
		this.SuspendLayout();
		// 
		// lblMsg
		// 
		this.lblMsg.Dock = DockStyle.Fill;
		this.lblMsg.Location = new Point(0, 0);
		this.lblMsg.Name = "lblMsg";
		this.lblMsg.Size = new Size(250, 56);
		this.lblMsg.TabIndex = 0;
		this.lblMsg.Text = "Loading word prediction and completion data.";
		this.lblMsg.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// LoadingForm
		// 
		this.AutoScaleBaseSize = new Size(5, 13);
		this.ClientSize = new Size(250, 56);
		this.ControlBox = false;
		this.Controls.Add(this.lblMsg);
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.Name = "LoadingForm";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "Loading Words...";
		this.TopMost = true;
		this.Load += new EventHandler(this.LoadingForm_Load);
		this.ResumeLayout(false);

	}

	

	private void LoadingForm_Load( object sender, EventArgs e )
	{
		// Show followed by Refresh forces the label to paint immediately, even if the thread goes
		// on to busy work.
		this.Show();
		this.Refresh();
	}
}
}
