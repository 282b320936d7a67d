/*
 * Turns one character and modifier flags into keystrokes for the focused window, and returns a
 * string for what it sent. Backspace, Alt and c-cedilla take their own paths. Any other character
 * becomes SendKeys syntax with modifier prefixes, control codes are mapped to named keys, and
 * SendKeys metacharacters are escaped in braces. The string overload passes its text straight to
 * SendKeys.
 */
using SeldavioLib.Windows;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System;

namespace EdgeWrite
{
internal class KeySender
{
	public static string Send( char ch, int numChars, Keys modifiers )
	{
		string s = String.Empty;

		// backspace
		if( ch == '\b' )
		{
			// A negative count selects the previous word with Ctrl+Shift+Left and deletes it;
			// otherwise 3 gives "{BACKSPACE 3}". Modifiers are ignored on this path.
			if( numChars < 0 )
				s = "^+{LEFT}{BACKSPACE}";
			else
				s = "{BACKSPACE " + numChars + "}";
			SendKeys.SendWait( s );
		}
		// alt
		else if( ch == '\x12' )
		{
			// The Alt key is pressed and released directly, and the returned string is the raw
			// character rather than SendKeys syntax.
			Win32.keybd_event( (byte)Win32.VirtKey.VK_MENU, 0, 0, UIntPtr.Zero );
			Win32.keybd_event( (byte)Win32.VirtKey.VK_MENU, 0, (uint)Win32.KEYEVENTF.KEYEVENTF_KEYUP, UIntPtr.Zero );
			s = '\u0012'.ToString();
		}
		// special case: c cedilla
		else if( ch == '\u00E7' )
		{
			// The INPUT layout depends on pointer size, so the matching struct is chosen. With
			// KEYEVENTF_UNICODE the character code travels in wScan, and the same input is sent
			// again with KEYUP added to release it.
			if( Win32.SizeOfIntPtr == 64 )
			{
				Win32.INPUTx64 input = Win32.INPUTx64.Empty;

				input.type = Win32.INPUTF.INPUT_KEYBOARD;
				input.ki.wScan = 0x00E7; // c cedilla, or "ç"
				input.ki.dwFlags = Win32.KEYEVENTF.KEYEVENTF_UNICODE;
				Win32.SendInput( 1, ref input, Marshal.SizeOf( input ) );

				input.ki.dwFlags |= Win32.KEYEVENTF.KEYEVENTF_KEYUP;
				Win32.SendInput( 1, ref input, Marshal.SizeOf( input ) );
			}
			else
			{
				Win32.INPUTx86 input = Win32.INPUTx86.Empty;

				input.type = Win32.INPUTF.INPUT_KEYBOARD;
				input.ki.wScan = 0x00E7; // c cedilla, or "ç"
				input.ki.dwFlags = Win32.KEYEVENTF.KEYEVENTF_UNICODE;
				Win32.SendInput( 1, ref input, Marshal.SizeOf( input ) );

				input.ki.dwFlags |= Win32.KEYEVENTF.KEYEVENTF_KEYUP;
				Win32.SendInput( 1, ref input, Marshal.SizeOf( input ) );
			}

			s = '\u00E7'.ToString();
		}
		else
		{
			// now process ordinary keys
			if( (modifiers & Keys.Control) != 0 )
				s += "^";
			if( (modifiers & Keys.Shift) != 0 )
				s += "+";
			if( (modifiers & Keys.Alt) != 0 )
				s += "%";

			// The NUL case discards any modifier prefix and sends nothing. Other cases append to
			// the prefix: Control+Shift with 'a' gives "^+a", and with '{' gives "^+{{}".
			switch( ch )
			{
				case '\0':         s = String.Empty; break;
				case '\t':          s += "{TAB}"; break;
				case '\n':
				case '\r':          s += "{ENTER}"; break;
				case '\u001C':      s += "{LEFT}"; break;
				case '\u001D':      s += "{RIGHT}"; break;
				case '\u001E':      s += "{UP}"; break;
				case '\u001F':      s += "{DOWN}"; break;
				case '\u000B':      s += "{PGUP}"; break;
				case '\u000C':      s += "{PGDN}"; break;
				case '\u000F':      s += "{HOME}"; break;
				case '\u000E':      s += "{END}"; break;
				case '%':
				case '(':
				case ')':
				case '+':
				case '[':
				case ']':
				case '^':
				case '{':
				case '}':
				case '~':           s += "{" + ch + "}"; break;
				default:            s += ch; break;
			}
			SendKeys.SendWait( s );
		}
		return s;
	}

	public static string Send( string s )
	{
		SendKeys.SendWait( s );
		return s;
	}
}
}
