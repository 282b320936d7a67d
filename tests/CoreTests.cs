/*
 * Drives the Recognizer directly: each stroke is built by feeding corner points to AddPoint and
 * then calling Recognize, and the tests check what a corner sequence yields under modes, key
 * sending, word prediction, logging and a custom charset. The helpers NewRecognizer, At, Stroke
 * and Temp are shared by the tests. One Recognizer carries mode and word state from stroke to
 * stroke within a test, so the order of strokes in a test matters. The painter test draws into a
 * bitmap and opens the chart. The left-open log test compiles a small program and runs it under
 * mono.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EdgeWrite;
using Xunit;
using static EdgeWrite.Tests.Probe;

[assembly: CollectionBehavior(DisableTestParallelization = true)] // the forms share one UI

namespace EdgeWrite.Tests
{
	public class CoreTests
	{
		static Recognizer NewRecognizer()
		{
			// The plane runs from 0 to 100 on each axis, left, top, width and height, so the
			// points from At fall 2 units inside each corner.
			Recognizer ew = new Recognizer(new EwRectangle(0, 0, 100, 100));
			return ew;
		}

		static PointF At(EwRegion corner)
		{
			// Any value other than the first three cases goes to the default (2, 98). That covers
			// BottomLeft, and also None or a combined flag.
			switch (corner)
			{
			case EwRegion.TopLeft: return new PointF(2, 2);
			case EwRegion.TopRight: return new PointF(98, 2);
			case EwRegion.BottomRight: return new PointF(98, 98);
			default: return new PointF(2, 98);
			}
		}

		// A stroke given as the charset writes it: hex digits 1 top-left, 2 top-right, 4 bottom-right, 8 bottom-left.
		static EwResult Stroke(Recognizer ew, string sequence, bool send = false)
		{
			foreach (char c in sequence)
				ew.AddPoint(At((EwRegion)Convert.ToInt32(c.ToString(), 16)));
			return ew.Recognize(send);
		}

		static string Temp(string name, string text)
		{
			// The 32-digit GUID in front of name keeps repeated runs from sharing a file, and name
			// ends up as the suffix, such as ".xml".
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + name);
			File.WriteAllText(file, text);
			return file;
		}

		[Fact]
		public void StrokeThroughCornersIsTheCharsetsCharacter()
		{
			// A stroke from top-left to top-right is "a" in the default charset.
			EwResult r = Stroke(NewRecognizer(), "12");
			Assert.Equal("a", r.DisplayString);
		}

		[Fact]
		public void ModeStrokeChangesWhatTheNextStrokeGives()
		{
			Recognizer ew = NewRecognizer();
			// The "48481" stroke goes bottom-left, bottom-right, bottom-left, bottom-right,
			// top-left. It reports ModeStroke and switches to Punctuation, where the same "12"
			// stroke gives ".".
			Assert.Equal(EwResult.ResultType.ModeStroke, Stroke(ew, "48481").Type);
			Assert.Equal(EwMode.Punctuation, ew.Mode);
			Assert.Equal(".", Stroke(ew, "12").DisplayString);
			Assert.Equal("a", Stroke(ew, "12").DisplayString); // the mode lasts one character

			// With DisableModes set, the same mode stroke no longer changes what "12" gives.
			ew.DisableModes = true;
			Stroke(ew, "48481");
			Assert.Equal("a", Stroke(ew, "12").DisplayString);
		}

		[Fact]
		public void RecognizedCharacterIsSentAsKeys()
		{
			// Mono's SendKeys types into this process's active window, which Xvfb without a window
			// manager never has; what was handed to it is what the result reports.
			Recognizer ew = NewRecognizer();
			Assert.Equal("a", Stroke(ew, "12", true).SentStr);
			// Enter is reported in SendKeys notation, with braces.
			Assert.Equal("{ENTER}", Stroke(ew, "1214", true).SentStr);
			Assert.False(Stroke(ew, "12", false).Sent);
		}

		[Fact]
		public void PainterDrawsTheStrokeAndTheChartOpens()
		{
			Recognizer ew = NewRecognizer();
			// The 101-pixel bitmap lets coordinates 0 to 100 of the plane be real pixels. The
			// point at (5, 5) must therefore colour pixel (5, 5) in PointColor.
			ew.Painter.PointColor = Color.Red;
			ew.AddPoint(new PointF(5, 5));
			using (Bitmap bmp = new Bitmap(101, 101))
			{
				using (Graphics g = Graphics.FromImage(bmp))
					ew.Painter.Paint(g);
				Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(5, 5).ToArgb());
			}
			using (Form owner = new Form())
			{
				// The owner is shown first so the chart can be owned by it, and DoEvents lets the
				// chart appear before OwnedForms is read.
				owner.Show();
				ew.Painter.ShowCharset(owner);
				Application.DoEvents();
				Assert.Single(owner.OwnedForms);
				Assert.Equal("CharsetForm", owner.OwnedForms[0].GetType().Name);
				Assert.True(((PictureBox)Field(owner.OwnedForms[0], "Picture")).Image.Width > 100); // the letters page
			}
		}

		static string[] CurrentWords(Recognizer ew)
		{
			// The word engine sits in the private _wp field, so its CurrentWords property is read
			// by reflection.
			object wp = Field(ew, "_wp");
			return (string[])wp.GetType().GetProperty("CurrentWords").GetValue(wp, null);
		}

		[Fact]
		public void WordPredictionCompletesAPrefixFromTheShippedAndUserFiles()
		{
			Recognizer ew = NewRecognizer();
			// The user frequency file holds a first line of 1, then "zebra 10". Zebra comes only
			// from this file.
			string ufreq = Temp(".ufreq", "1\nzebra 10\n");
			// The shipped News files are found by relative name in the working directory.
			Assert.True(ew.StartWordEngine("News.vfreq", "News.id3gram", ufreq, false));
			Stroke(ew, "12");
			Stroke(ew, "14");
			Assert.Contains("about", CurrentWords(ew));

			Stroke(ew, "1212"); // space ends the word
			// After the space, this stroke starts a new word whose only completion source here is
			// the user file's zebra.
			Stroke(ew, "424");
			Assert.Contains("zebra", CurrentWords(ew));

			// a single corner where a completion stands writes the rest of the word
			foreach (EwRegion corner in new EwRegion[] { EwRegion.TopLeft, EwRegion.TopRight, EwRegion.BottomRight, EwRegion.BottomLeft })
			{
				// Peek reports the result without committing it, and Reset drops the point before
				// the next corner is tried. The wanted result is a Word entry with the rest of
				// zebra and a trailing space.
				ew.AddPoint(At(corner));
				EwResult r = ew.Peek();
				ew.Reset();
				if (r.Type == EwResult.ResultType.Word && r.Entry == "ebra ")
					return;
			}
			// This is reached only when none of the four corners gave that entry.
			Assert.True(false, "no corner completes zebra");
		}

		[Fact]
		public void WordEngineRefusesMissingFilesAndStops()
		{
			Recognizer ew = NewRecognizer();
			// A missing vfreq file makes start fail and leaves the engine stopped, while an empty
			// user file name is accepted.
			Assert.False(ew.StartWordEngine("missing.vfreq", "News.id3gram", String.Empty, false));
			Assert.False(ew.IsWordEngineStarted);
			Assert.True(ew.StartWordEngine("News.vfreq", "News.id3gram", String.Empty, false));
			ew.StopWordEngine();
			Assert.False(ew.IsWordEngineStarted);
		}

		[Fact]
		public void LogRecordsStrokesAndCustomStringsAndIsAnalyzed()
		{
			Recognizer ew = NewRecognizer();
			string log = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			// Open takes a base path without extension. The XML and the analyzed text file are
			// then read at that path plus ".xml" and ".txt".
			Assert.True(ew.Logger.Open(log));
			Stroke(ew, "12");
			ew.Logger.Custom("hello log");
			ew.Logger.Close();

			string xml = File.ReadAllText(log + ".xml");
			Assert.Contains("hello log", xml);
			Assert.True(ew.Logger.Analyze(log + ".xml"));
			string[] lines = File.ReadAllLines(log + ".txt");
			Assert.Equal(3, lines.Length); // version, heading and the one stroke
			// The stroke's line starts with its index 0, its corner sequence, its result type and
			// the character.
			Assert.StartsWith("0 12 Character a ", lines[2]);
		}

		[Fact]
		public void ALogLeftOpenIsClosedWhenTheProcessExits()
		{
			// The three DLLs are copied beside the compiled exe in a fresh directory so it can
			// load them there.
			string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
			foreach (string dll in new[] { "EdgeWrite.dll", "WobbrockLib.dll", "SeldavioLib.dll" })
				File.Copy(dll, Path.Combine(dir, dll));
			string log = Path.Combine(dir, "log"), exe = Path.Combine(dir, "LeftOpen.exe");
			System.CodeDom.Compiler.CompilerParameters options = new System.CodeDom.Compiler.CompilerParameters(
				new[] { "EdgeWrite.dll", "System.Drawing.dll", "System.Windows.Forms.dll" }, exe);
			options.GenerateExecutable = true;
			// The compiled program opens ten logs, each from its own new Recognizer, writes a
			// custom string to each and exits without calling Close. Compilation must report no
			// errors.
			Assert.Empty(new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options,
				"class LeftOpen { static void Main(string[] a) { for (int i = 0; i < 10; i++) { EdgeWrite.Logger log = new EdgeWrite.Recognizer().Logger;"
				+ " log.Open(a[0] + i); log.Custom(\"left open\"); } } }").Errors);

			// The log base path is the program's argument, and the run may take up to 20 seconds.
			System.Diagnostics.Process run = System.Diagnostics.Process.Start("mono", exe + " " + log);
			Assert.True(run.WaitForExit(20000));
			Assert.Equal(0, run.ExitCode);
			for (int i = 0; i < 10; i++) // each log keeps its custom string and is closed
			{
				string xml = File.ReadAllText(log + i + ".xml");
				Assert.Contains("left open", xml);
				// The closed element appears in every file only if each open log was closed as the
				// process exited.
				Assert.Contains("<closed ", xml);
			}
		}

		[Fact]
		public void CustomCharsetIsUsedUntilTheDefaultIsRestored()
		{
			Recognizer ew = NewRecognizer();
			// The custom charset maps "12" in Alphanumeric mode to the value 120, which is "x" in
			// ASCII.
			ew.CharsetFile = Temp(".xml", "<charset><mode name=\"Alphanumeric\"><entry uint=\"120\" sequence=\"12\"/></mode></charset>");
			Assert.Equal("x", Stroke(ew, "12").DisplayString);
			// An empty file name puts the default charset back, so "12" is "a" again.
			ew.CharsetFile = String.Empty;
			Assert.Equal("a", Stroke(ew, "12").DisplayString);
		}
	}
}
