/*
 * Stand-in for Windows' Notepad, which this machine lacks: a window with one text box that takes
 * the keys the programs send. Each program's build copies it beside the program, where starting
 * "notepad.exe" finds it when the program runs from its folder.
 */
using System;
using System.Windows.Forms;

namespace Notepad
{
	public class NotepadForm : Form
	{
		public NotepadForm()
		{
			TextBox text = new TextBox();
			text.Multiline = true;
			text.AcceptsTab = true;
			text.Dock = DockStyle.Fill;
			Controls.Add(text);
			Text = "Untitled - Notepad";
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new NotepadForm());
		}
	}
}
