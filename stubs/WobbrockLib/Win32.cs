/*
 * Stand-in for the author's WobbrockLib (no registry serves it): the Win32 keyboard call that the
 * core makes. On Windows it is user32's keybd_event; on this machine it types into the X server.
 */
using System;

namespace WobbrockLib.Windows
{
	public static class Win32
	{
		public static void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo)
		{
			XKeys.Send(XKeys.FromVirtualKey(bVk), (dwFlags & 2) == 0);
		}
	}
}
