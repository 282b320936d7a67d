/*
 * A fixed tool-window dialog that lets the user pick a touchpad from a list. On load it adds one
 * row per entry in the touchpad's AvailableDevices, labelled by its device id, and preselects the
 * row of CurrentDevice. After OK or Cancel closes the dialog, Device returns the selected
 * device id.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace EdgeWrite.Touchpad
{
	/// <summary>
	/// Displays a list of touchpad devices for the user to choose from.
	/// </summary>
	public class DeviceForm : System.Windows.Forms.Form
	{
		#region Implementation
		/// <summary>
		/// The Touchpad controller class.
		/// </summary>
		private Touchpad touchpad;
		#endregion

		#region Windows Form Designer Controls
		private System.Windows.Forms.ListBox List;
		private System.Windows.Forms.Label Prompt;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the DeviceForm class.
		/// </summary>
		public DeviceForm(Touchpad touchpad)
		{
			InitializeComponent();
			this.touchpad = touchpad;
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();
			
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.List = new System.Windows.Forms.ListBox();
			this.Prompt = new System.Windows.Forms.Label();
			this.OK = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// List
			// 
			this.List.Location = new System.Drawing.Point(8, 40);
			this.List.Name = "List";
            this.List.Size = new System.Drawing.Size(192, 95);
			this.List.TabIndex = 0;
			// 
			// Prompt
			// 
			this.Prompt.Location = new System.Drawing.Point(8, 16);
			this.Prompt.Name = "Prompt";
			this.Prompt.Size = new System.Drawing.Size(208, 20);
			this.Prompt.TabIndex = 1;
			this.Prompt.Text = "Choose a touchpad number from the list.";
			// 
			// OK
			// 
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Location = new System.Drawing.Point(64, 140);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(64, 23);
			this.OK.TabIndex = 2;
			this.OK.Text = "OK";
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(136, 140);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(64, 23);
			this.Cancel.TabIndex = 3;
			this.Cancel.Text = "Cancel";
			// 
			// DeviceForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(210, 168);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.Prompt);
			this.Controls.Add(this.List);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DeviceForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Choose Device";
			this.Load += new System.EventHandler(this.DeviceForm_Load);
			this.ResumeLayout(false);
		}
		#endregion
		
		#region Events

		/// <summary>
		/// Initialize the list of touchpad devices.
		/// </summary>
		private void DeviceForm_Load(object sender, System.EventArgs e)
		{
			// Each row holds a device index that FindDevice returned; the row holding
			// CurrentDevice is selected.
			ArrayList devices = touchpad.AvailableDevices;
			for (int i=0; i<devices.Count; i++) 
			{
				List.Items.Add(devices[i]);
			}
			List.SelectedIndex = devices.IndexOf(touchpad.CurrentDevice);
		}
		#endregion

		#region Public
		
		/// <summary>
		/// The device the user chose.
		/// </summary>
		public int Device
		{
			// The device index held by the selected row.
			get { return (int)List.SelectedItem; }
		}

		#endregion
	}
}
