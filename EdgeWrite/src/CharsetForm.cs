/*
 * Shows a window of reference pictures for the gesture set, one per item of the Charts spinner,
 * loaded from GIF resources embedded in the assembly. The form's Load event and each change of
 * selection run Charts_SelectedItemChanged, which swaps the picture and sets the window title to
 * the item's name.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using EdgeWrite;

namespace EdgeWrite
{
	internal class CharsetForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DomainUpDown Charts;
		private System.Windows.Forms.PictureBox Picture;
		private System.ComponentModel.Container components = null;

		public CharsetForm()
		{
			InitializeComponent();
			// Starts on the first chart and moves the caret to the end of the read-only text.
			Charts.SelectedIndex = 0;
			Charts.Select(Charts.Text.Length, 0);
		}

	    protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void CharsetForm_Load(object sender, System.EventArgs e)
		{
			// Loads the picture for the selection made in the constructor.
			Charts_SelectedItemChanged(this, EventArgs.Empty);
		}

		private void InitializeComponent()
		{
			this.Charts = new System.Windows.Forms.DomainUpDown();
			this.Picture = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// Charts
			// 
			this.Charts.BackColor = System.Drawing.Color.White;
			this.Charts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Charts.Dock = System.Windows.Forms.DockStyle.Top;
			this.Charts.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Charts.Items.Add("Letters");
			this.Charts.Items.Add("Numbers");
			this.Charts.Items.Add("Whitespace");
			this.Charts.Items.Add("Cursor Control");
			this.Charts.Items.Add("Punctuation");
			this.Charts.Items.Add("Extended 1");
			this.Charts.Items.Add("Extended 2");
			this.Charts.Items.Add("Accents");
			this.Charts.Location = new System.Drawing.Point(0, 0);
			this.Charts.Name = "Charts";
			this.Charts.ReadOnly = true;
			this.Charts.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Charts.Size = new System.Drawing.Size(472, 26);
			this.Charts.TabIndex = 0;
			this.Charts.Text = "Letters";
			this.Charts.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.Charts.SelectedItemChanged += new System.EventHandler(this.Charts_SelectedItemChanged);
			// 
			// Picture
			// 
			this.Picture.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Picture.Location = new System.Drawing.Point(0, 26);
			this.Picture.Name = "Picture";
			this.Picture.Size = new System.Drawing.Size(472, 388);
			this.Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.Picture.TabIndex = 1;
			this.Picture.TabStop = false;
			// 
			// CharsetForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(472, 414);
			this.Controls.Add(this.Picture);
			this.Controls.Add(this.Charts);
			this.Name = "CharsetForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Letters";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.CharsetForm_Load);
			this.ResumeLayout(false);

		}

		void Charts_SelectedItemChanged(object sender, EventArgs e)
		{
			string name = string.Empty;
			// Indices follow the order of the items added in InitializeComponent, so adding or
			// reordering an item needs a matching case; an index without a case leaves the picture
			// unchanged.
			switch(Charts.SelectedIndex)
			{
				case 0: name = "rsc.Letters.gif"; break;
				case 1: name = "rsc.Numbers.gif"; break;
				case 2: name = "rsc.Whitespace.gif"; break;
				case 3: name = "rsc.Cursors.gif"; break;
				case 4: name = "rsc.Punctuation.gif"; break;
				case 5: name = "rsc.Extended01.gif"; break;
				case 6: name = "rsc.Extended02.gif"; break;
				case 7: name = "rsc.Accents.gif"; break;
			}
			if (name != string.Empty)
            {
                // The resource name is resolved relative to the namespace of CharsetForm
                Stream PictureStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(CharsetForm), name);
                if (PictureStream != null) // Check we found the file before we try to read it
                {
                    // A copy outlives the stream; the page shown before is let go
                    using (Image image = Image.FromStream(PictureStream))
                    {
                        if (Picture.Image != null) Picture.Image.Dispose();
                        Picture.Image = new Bitmap(image);
                    }
                    PictureStream.Close();
                    // The title changes only when the resource was found.
                    Text = Charts.Text;
                }
            }
			Charts.Select(Charts.Text.Length, 0);
		}
	}
}
