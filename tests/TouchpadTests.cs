/*
 * Exercises the touchpad MainForm and the Touchpad class, reaching the private device object
 * through its field and calling its Report method to deliver packets. Drag reports each point with
 * the finger down, then lifts and pumps messages until fingerDown clears, so the form has handled
 * the stroke before a test checks it. Other tests cover a new touch while FingerUp runs, an ini
 * round trip of the window and square, the menu handlers, choosing another device, defining the
 * square, and the Notepad process.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EdgeWrite;
using Xunit;
using static EdgeWrite.Tests.Probe;

namespace EdgeWrite.Tests
{
	public class TouchpadTests
	{
		// A finger on the stand-in touchpad: each point a packet in device units, then lifted
		// until the touchpad's lift delay has run out.
		static void Drag(object touchpad, params int[] xy)
		{
			object device = Field(touchpad, "device");
			for (int i = 0; i < xy.Length; i += 2)
			{
				// Report takes x, y and whether the finger touches, and 30 ms of message pumping
				// follows each packet.
				Call(device, "Report", xy[i], xy[i + 1], true);
				Pump(30);
			}
			// The last point is reported again with the finger up, which starts the lift delay.
			Call(device, "Report", xy[xy.Length - 2], xy[xy.Length - 1], false);
			// The wait is capped at 10 seconds. A further 100 ms of pumping lets the form finish
			// with the result.
			for (DateTime end = DateTime.Now.AddSeconds(10); (bool)Field(touchpad, "fingerDown") && DateTime.Now < end; )
				Pump(20);
			Pump(100);
		}

		[Fact]
		public void FingerStrokeOnTheTouchpadIsRecognized()
		{
			using (EdgeWrite.Touchpad.MainForm form = new EdgeWrite.Touchpad.MainForm())
			{
				form.Show();
				Pump(100);
				Recognizer ew = (Recognizer)Field(form, "_ew");
				EdgeWrite.Touchpad.Touchpad pad = (EdgeWrite.Touchpad.Touchpad)Field(form, "_touchpad");
				pad.LiftDelay = 500;
				// The drag moves left to right at one low y, in device units, and is read as 'a'.
				Drag(pad, 1100, 1100, 3500, 1100, 5900, 1100);
				Assert.Equal('a', Field(ew, "_lastChar"));
			}
		}

		[Fact]
		public void APacketWhileTheLiftIsRaisedStartsAnotherStroke()
		{
			// This test uses no form: Initialize readies the device, and a 50 ms lift delay keeps
			// the wait short.
			EdgeWrite.Touchpad.Touchpad pad = new EdgeWrite.Touchpad.Touchpad();
			pad.Initialize();
			pad.LiftDelay = 50;
			object device = Field(pad, "device");
			Exception thrown = null;
			int lifts = 0;
			// only FingerUp has a handler; while it runs, the finger touches again
			pad.FingerUp += delegate
			{
				// Only the first lift reports a new touch. It does so from another thread while
				// the handler still runs, waiting up to 200 ms for that thread. The second lift
				// just returns.
				if (++lifts > 1)
					return;
				System.Threading.Thread packet = new System.Threading.Thread(delegate()
				{
					try { Call(device, "Report", 2000, 2000, true); }
					catch (Exception e) { thrown = e; }
				});
				packet.Start();
				packet.Join(200);
			};
			Call(device, "Report", 1500, 1500, true);
			for (DateTime end = DateTime.Now.AddSeconds(5); lifts < 2 && DateTime.Now < end; )
				System.Threading.Thread.Sleep(20);
			pad.Shutdown();
			// Report threw nothing during the lift, and that touch produced a second lift of its
			// own.
			Assert.Null(thrown);
			Assert.Equal(2, lifts);
		}

		[Fact]
		public void SquareIniRestoresTheWindowAndTheSquare()
		{
			string ini = Path.GetTempFileName();
			using (EdgeWrite.Touchpad.MainForm form = new EdgeWrite.Touchpad.MainForm())
			{
				form.Show();
				form.SetBounds(40, 50, 300, 280);
				((Recognizer)Field(form, "_ew")).Plane = new EwRectangle(10, 20, 100, 90);
				form.Serialize(ini);
			}
			using (EdgeWrite.Touchpad.MainForm form = EdgeWrite.Touchpad.MainForm.Deserialize(ini))
			{
				form.Show();
				Pump(50);
				Assert.Equal(new System.Drawing.Rectangle(40, 50, 300, 280), form.Bounds);
				EwRectangle plane = ((Recognizer)Field(form, "_ew")).Plane;
				Assert.Equal(new System.Drawing.RectangleF(10, 20, 100, 90), new System.Drawing.RectangleF(plane.Left, plane.Top, plane.Width, plane.Height));
			}
			// A missing ini file gives null instead of a form.
			Assert.Null(EdgeWrite.Touchpad.MainForm.Deserialize(ini + ".missing"));
		}

		static void Click(object form, string handler)
		{
			Call(form, handler, form, EventArgs.Empty);
		}

		static bool Checked(object form, string item)
		{
			return ((MenuItem)Field(form, item)).Checked;
		}

		[Fact]
		public void TouchpadMenusSetTheDevice()
		{
			using (EdgeWrite.Touchpad.MainForm form = new EdgeWrite.Touchpad.MainForm())
			{
				form.Show();
				Pump(50);
				EdgeWrite.Touchpad.Touchpad pad = (EdgeWrite.Touchpad.Touchpad)Field(form, "_touchpad");
				Click(form, "MouseMode_Click");
				Assert.True(pad.MoveMouse);
				Click(form, "EdgeWriteMode_Click");
				Assert.False(pad.MoveMouse);
				Click(form, "Move500_Click");
				// The Popup handler sets the check marks, so it runs before Move500 is read.
				Click(form, "MoveMenu_Popup");
				Assert.True(Checked(form, "Move500"));
				Click(form, "Lift250_Click");
				Assert.Equal(250, pad.LiftDelay);
				Click(form, "Rotate90_Click");
				Assert.Equal(90, pad.Rotation);
				Click(form, "RotateBack_Click");
				Assert.True(pad.BackOfDevice);

				// Choose Touchpad lists the devices by id; choosing another keeps the settings
				int first = pad.CurrentDevice;
				Answer("DeviceForm", delegate(Form f)
				{
					ListBox list = (ListBox)Field(f, "List");
					Assert.Equal(pad.AvailableDevices.Count, list.Items.Count);
					Assert.Equal(first, list.SelectedItem);
					list.SelectedIndex = 1;
					f.DialogResult = DialogResult.OK;
				});
				Click(form, "ChooseDevice_Click");
				Assert.Equal(pad.AvailableDevices[1], pad.CurrentDevice);
				// The threshold, rotation and back setting chosen earlier carry over to the new
				// device.
				Assert.Equal(500, pad.MoveThreshold);
				Assert.Equal(90, pad.Rotation);
				Assert.True(pad.BackOfDevice);
			}
		}

		[Fact]
		public void EdgeWriteAndWindowMenusSetTheRecognizerAndForm()
		{
			using (EdgeWrite.Touchpad.MainForm form = new EdgeWrite.Touchpad.MainForm())
			{
				form.Show();
				Pump(50);
				Recognizer ew = (Recognizer)Field(form, "_ew");
				Click(form, "NoModes_Click");
				Assert.True(ew.DisableModes);
				Click(form, "DrawNone_Click");
				Assert.Equal(EwRegion.None, ew.Painter.Regions);
				Click(form, "DrawAll_Click");
				Assert.Equal(EwRegion.All, ew.Painter.Regions);
				// After DrawAll, DrawCorner leaves no corner bits in Regions.
				Click(form, "DrawCorner_Click");
				Assert.Equal(EwRegion.None, ew.Painter.Regions & EwRegion.Corners);
				Click(form, "Edges10_Click");
				Click(form, "EdgesMenu_Popup");
				Assert.True(Checked(form, "Edges10"));
				Click(form, "LockDeflated_Click");
				Assert.True(ew.AreCornersLocked && !ew.AreCornersInflated);
				Click(form, "LockUnlock_Click");
				Assert.False(ew.AreCornersLocked);
				Click(form, "Point5_Click");
				Assert.Equal(5F, ew.Painter.PointRadius);
				Click(form, "Red_Click");
				Assert.Equal(System.Drawing.Color.Red, ew.Painter.PointColor);
				Click(form, "OnTop_Click");
				Assert.False(form.TopMost);
				// Each of these clicks leaves its form property false.
				Click(form, "InTaskbar_Click");
				Assert.False(form.ShowInTaskbar);

				// Define Square: the stroke drawn while defining becomes the square
				Click(form, "DefineSquare_Click");
				// The first click starts defining. The drag's points, spanning only part of the
				// pad, then become the square when the second click ends defining.
				Drag(Field(form, "_touchpad"), 2000, 2000, 4000, 2000, 4000, 3000);
				Click(form, "DefineSquare_Click");
				Assert.False(ew.IsDefining);
				Assert.True(ew.Plane.Width < form.ClientSize.Width / 2);
			}
		}

		[Fact]
		public void NotepadOpensAndCloses()
		{
			using (EdgeWrite.Touchpad.MainForm form = new EdgeWrite.Touchpad.MainForm())
			{
				form.Show();
				Click(form, "Notepad_Click");
				// The first click starts Notepad and keeps its process in _noteProc. The second
				// click makes it exit within 5 seconds.
				System.Diagnostics.Process notepad = (System.Diagnostics.Process)Field(form, "_noteProc");
				Assert.False(notepad.HasExited);
				Click(form, "Notepad_Click");
				Assert.True(notepad.WaitForExit(5000));
			}
		}
	}
}
