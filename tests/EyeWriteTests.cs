/*
 * Drives EyeWrite's MainForm through its private handlers by reflection, calling OnHookMouseMove
 * and OnHookKeyDown in place of events from the global mouse and keyboard hooks. Points are screen
 * coordinates, made from GetCenterOf and PointToScreen, and OnTimer is called directly to run
 * recognition. Settings are round-tripped through Serialize and Deserialize. Modal Options and
 * Window dialogs are answered by Probe.Answer, which must be set up before the handler that opens
 * them is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EdgeWrite;
using Xunit;
using static EdgeWrite.Tests.Probe;

namespace EdgeWrite.Tests
{
	public class EyeWriteTests
	{
		[Fact]
		public void DwellingInCornersWritesTheCharacter()
		{
			using (EyeWrite.MainForm form = new EyeWrite.MainForm())
			{
				form.Show();
				Application.DoEvents();
				Recognizer ew = (Recognizer)Field(form, "_ew");
				// The pointer is captured before any move is fed in.
				Call(form, "CaptureMouse");
				// The stroke visits TopLeft, then TopRight, and ends at the point GetCenterOf
				// gives for None.
				foreach (EwRegion corner in new EwRegion[] { EwRegion.TopLeft, EwRegion.TopRight, EwRegion.None })
				{
					Point pt = form.PointToScreen((Point)Call(form, "GetCenterOf", corner));
					Call(form, "OnHookMouseMove", form, new MouseEventArgs(MouseButtons.None, 0, pt.X, pt.Y, 0));
				}
				// The timer handler is called at once instead of waiting for its interval. The
				// peek it takes is kept in _lastPeek.
				Call(form, "OnTimer", form, EventArgs.Empty);
				Assert.Equal("a", ((EwResult)Field(form, "_lastPeek")).DisplayString);
				form.Close(); // uninstalls the hooks
			}
		}

		[Fact]
		public void SettingsRoundTripThroughTheFile()
		{
			// GetTempFileName creates an empty file, which Serialize then fills.
			string file = System.IO.Path.GetTempFileName();
			using (EyeWrite.MainForm form = new EyeWrite.MainForm())
			{
				form.Location = new Point(12, 34);
				form.Size = new Size(300, 320);
				Recognizer ew = (Recognizer)Field(form, "_ew");
				ew.Painter.ResultFont = new Font(FontFamily.GenericSerif, 21F, FontStyle.Italic);
				ew.Painter.ResultColor = Color.Red;
				// Corners are set to 25% of width and height. Reading back TopLeft checks that the
				// Corners flag reached that corner.
				ew.SetPercent(EwRegion.Corners, new SizeF(0.25F, 0.25F), false);
				SetField(form, "_minimumTimeout", 300);
				ew.StartWordEngine("News.vfreq", "News.id3gram", String.Empty, false);
				// The file names the form saves come from its own fields, so they are set to match
				// the engine that was just started.
				SetField(form, "_vfreq", "News.vfreq");
				SetField(form, "_id3gram", "News.id3gram");
				SetField(form, "_ufreq", String.Empty);
				form.Serialize(file);
			}
			// Deserialize builds a new form from the file. A started word engine shows it was
			// restarted from the saved names.
			using (EyeWrite.MainForm form = EyeWrite.MainForm.Deserialize(file))
			{
				Recognizer ew = (Recognizer)Field(form, "_ew");
				Assert.Equal(new Point(12, 34), form.Location);
				Assert.Equal(new Size(300, 320), form.Size);
				Assert.Equal(21F, ew.Painter.ResultFont.Size);
				Assert.Equal(FontStyle.Italic, ew.Painter.ResultFont.Style);
				Assert.Equal(Color.Red.ToArgb(), ew.Painter.ResultColor.ToArgb());
				Assert.Equal(0.25F, ew.GetPercent(EwRegion.TopLeft, false).Width);
				Assert.Equal(300, Field(form, "_minimumTimeout"));
				Assert.True(ew.IsWordEngineStarted);
			}
			System.IO.File.Delete(file);
		}

		[Fact]
		public void LookingAwayDropsTheStrokeUntilThePointerComesBack()
		{
			using (EyeWrite.MainForm form = new EyeWrite.MainForm())
			{
				form.Show();
				Application.DoEvents();
				Recognizer ew = (Recognizer)Field(form, "_ew");
				Call(form, "CaptureMouse");
				Point corner = form.PointToScreen((Point)Call(form, "GetCenterOf", EwRegion.TopLeft));
				Call(form, "OnHookMouseMove", form, new MouseEventArgs(MouseButtons.None, 0, corner.X, corner.Y, 0));
				Assert.True(ew.HasCorners);
				// A point 500 pixels past the form's bottom-right corner lies outside the form. It
				// sets _lookingAway and clears the stroke's corners.
				Point away = new Point(form.Right + 500, form.Bottom + 500);
				Call(form, "OnHookMouseMove", form, new MouseEventArgs(MouseButtons.None, 0, away.X, away.Y, 0));
				Assert.True((bool)Field(form, "_lookingAway"));
				Assert.False(ew.HasCorners);
				Call(form, "OnHookMouseMove", form, new MouseEventArgs(MouseButtons.None, 0, corner.X, corner.Y, 0));
				Assert.False(ew.HasCorners); // ignored while looking away
				// Returning to a corner is not enough; only the MouseEnter handler clears
				// _lookingAway.
				Call(form, "MainForm_MouseEnter", form, EventArgs.Empty);
				Assert.False((bool)Field(form, "_lookingAway"));
				form.Close();
			}
		}

		[Fact]
		public void KeysCaptureAndReleaseThePointer()
		{
			using (EyeWrite.MainForm form = new EyeWrite.MainForm())
			{
				form.Show();
				Application.DoEvents();
				// F11 sets _active, and F12 or Escape clears it.
				Call(form, "OnHookKeyDown", form, new KeyEventArgs(Keys.F11));
				Assert.True((bool)Field(form, "_active"));
				Call(form, "OnHookKeyDown", form, new KeyEventArgs(Keys.F12));
				Assert.False((bool)Field(form, "_active"));
				Call(form, "OnHookKeyDown", form, new KeyEventArgs(Keys.F11));
				Call(form, "OnHookKeyDown", form, new KeyEventArgs(Keys.Escape));
				Assert.False((bool)Field(form, "_active"));
				form.Close();
			}
		}

		[Fact]
		public void OptionsAndSetWindowChangeWhatTheySay()
		{
			using (EyeWrite.MainForm form = new EyeWrite.MainForm())
			{
				form.Show();
				Application.DoEvents();
				// Options_Click shows a modal dialog, so the answer runs from a timer inside that
				// dialog's loop and sets OK to apply the values.
				Answer("OptionsForm", delegate(Form f)
				{
					EyeWrite.OptionsForm o = (EyeWrite.OptionsForm)f;
					// With no changes made, the dialog shows a minimum timeout of 220.
					Assert.Equal(220, o.MinimumTimeout);
					o.TimeFactor = 3F;
					o.CornerSize = 0.3F;
					o.DrawCorners = false;
					o.DialogResult = DialogResult.OK;
				});
				Call(form, "Options_Click", form, EventArgs.Empty);
				Recognizer ew = (Recognizer)Field(form, "_ew");
				Assert.Equal(3F, Field(form, "_timeFactor"));
				// The corner width is a float, so it is compared to 3 decimal places.
				Assert.Equal(0.3F, ew.GetPercent(EwRegion.TopLeft, false).Width, 3);
				// Turning off DrawCorners removes every corner bit from the painter's regions.
				Assert.Equal(EwRegion.None, ew.Painter.Regions & EwRegion.Corners);

				Answer("WindowForm", delegate(Form f)
				{
					EyeWrite.WindowForm w = (EyeWrite.WindowForm)f;
					w.ResultLeft = 30;
					w.ResultWidth = 333;
					w.DialogResult = DialogResult.OK;
				});
				// ResultLeft and ResultWidth from the dialog become the form's Left and Width.
				Call(form, "SetWindow_Click", form, EventArgs.Empty);
				Assert.Equal(30, form.Left);
				Assert.Equal(333, form.Width);
				form.Close();
			}
		}
	}
}
