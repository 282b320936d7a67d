/*
 * Declares the user32 calls and the WM_CLOSE message value used to bring a window forward or post
 * it a message.
 */
using System;
using System.Runtime.InteropServices;

namespace EdgeWrite.Touchpad
{
	/// <summary>
	/// Win32 API function declarations.
	/// </summary>
	public class Win32
	{
		public const uint WM_CLOSE	= 0x0010;
		[DllImport("user32.dll")] public static extern bool SetForegroundWindow(IntPtr hWnd);
		[DllImport("user32.dll")] public static extern bool PostMessage(IntPtr hWnd, uint Msg, uint wParam, int lParam);
	}
}
