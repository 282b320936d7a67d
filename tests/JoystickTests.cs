/*
 * Drives the joystick MainForm by calling its OnJoystickPolled handler with hand-built
 * PolledJoystickEventArgs instead of polling a device. Hold repeats one position for a number of
 * polls about 10 ms apart. One test writes a stroke and ends it with a dwell in the centre. The
 * other calls menu and owner-draw handlers and checks the joystick's poll time, the dwell check
 * mark, the painter's colour and the axis choice.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using EdgeWrite;
using PolledDevices;
using Xunit;
using static EdgeWrite.Tests.Probe;

namespace EdgeWrite.Tests
{
	public class JoystickTests
	{
		// The stick held at a place (fractions of its travel) for some polls.
		static void Hold(object form, float x, float y, int polls)
		{
			for (int i = 0; i < polls; i++)
			{
				PolledJoystickEventArgs e = new PolledJoystickEventArgs();
				// Fractions are scaled by PolledJoystick.Range; for example, 0.02 becomes 2% of
				// the range. X and Z share one value and Y and Rz the other, so either stick sees
				// the same place.
				e.X = e.Z = (int)(x * PolledJoystick.Range);
				e.Y = e.Rz = (int)(y * PolledJoystick.Range);
				Call(form, "OnJoystickPolled", form, e);
				Thread.Sleep(10);
			}
		}

		[Fact]
		public void StickThroughCornersAndBackToCentreIsRecognized()
		{
			using (EdgeWrite.Joystick.MainForm form = new EdgeWrite.Joystick.MainForm())
			{
				form.Show();
				Application.DoEvents();
				Recognizer ew = (Recognizer)Field(form, "_ew");
				Hold(form, 0.02F, 0.02F, 3);
				Hold(form, 0.98F, 0.02F, 3);
				Hold(form, 0.5F, 0.5F, 15); // dwell of 100 ms in the centre
				// The dwell recognized the stroke as 'a' and cleared its points.
				Assert.Equal('a', Field(ew, "_lastChar"));
				Assert.False(ew.HasPoints);
				form.Close(); // releases the joystick
			}
		}

		[Fact]
		public void JoystickMenusSetPollingDwellAndAxis()
		{
			using (EdgeWrite.Joystick.MainForm form = new EdgeWrite.Joystick.MainForm())
			{
				form.Show();
				Application.DoEvents();
				PolledJoystick stick = (PolledJoystick)Field(form, "_joystick");
				// The joystick is already acquired once the form is shown.
				Assert.True(stick.IsAcquired);
				Call(form, "Poll250_Click", form, EventArgs.Empty);
				Assert.Equal(250, stick.PollTime);
				Call(form, "Dwell500_Click", form, EventArgs.Empty);
				// The Popup handler updates the check marks, so it runs before Dwell500 is read.
				Call(form, "DwellMenu_Popup", form, EventArgs.Empty);
				Assert.True(((MenuItem)Field(form, "Dwell500")).Checked);

				// colours are owner-drawn menu items
				using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(120, 20))
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
				{
					MeasureItemEventArgs m = new MeasureItemEventArgs(g, 0);
					Call(form, "Red_MeasureItem", form, m);
					// The measure handler must give the item a non-zero size, and the draw handler
					// then paints onto the bitmap.
					Assert.True(m.ItemWidth > 0 && m.ItemHeight > 0);
					Call(form, "Red_DrawItem", form, new DrawItemEventArgs(g, form.Font, new System.Drawing.Rectangle(0, 0, 120, 20), 0, DrawItemState.None));
					Call(form, "Red_Click", form, EventArgs.Empty);
					Assert.Equal(System.Drawing.Color.Red, ((Recognizer)Field(form, "_ew")).Painter.PointColor);
				}

				// with the left stick chosen, the right stick no longer writes
				Call(form, "LeftAxis_Click", form, EventArgs.Empty);
				Recognizer ew = (Recognizer)Field(form, "_ew");
				PolledJoystickEventArgs e = new PolledJoystickEventArgs();
				// The left stick is centred while the right one is at a corner, and no corner is
				// taken, so Z and Rz are ignored.
				e.X = e.Y = PolledJoystick.Range / 2;
				e.Z = e.Rz = 0;
				Call(form, "OnJoystickPolled", form, e);
				Assert.False(ew.HasCorners);
				e.X = e.Y = 0;
				Call(form, "OnJoystickPolled", form, e);
				Assert.True(ew.HasCorners);
				form.Close();
			}
		}
	}
}
