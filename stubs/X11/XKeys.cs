/*
 * Shared by the Win32 stand-ins in stubs/ (linked into each): typing into the X server through
 * the XTest extension, which is what the Windows input calls do on this machine.
 * It also reads which keys are down, for the stand-in keyboard hook.
 */
using System;
using System.Runtime.InteropServices;

internal static class XKeys
{
	[DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
	[DllImport("libX11.so.6")] static extern byte XKeysymToKeycode(IntPtr display, UIntPtr keysym);
	[DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
	[DllImport("libX11.so.6")] static extern int XRaiseWindow(IntPtr display, IntPtr window);
	[DllImport("libX11.so.6")] static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);
	[DllImport("libX11.so.6")] static extern int XChangeKeyboardMapping(IntPtr display, int firstKeycode, int keysymsPerKeycode, UIntPtr[] keysyms, int numCodes);
	[DllImport("libX11.so.6")] static extern int XSync(IntPtr display, bool discard);
	[DllImport("libX11.so.6")] static extern int XQueryKeymap(IntPtr display, byte[] keys);
	[DllImport("libXtst.so.6")] static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool isPress, UIntPtr delay);

	private const int SpareKeycode = 247;
	private static IntPtr _display;

	private static IntPtr Display
	{
		get
		{
			if (_display == IntPtr.Zero)
			{
				try { _display = XOpenDisplay(IntPtr.Zero); }
				catch (DllNotFoundException) { }
			}
			return _display;
		}
	}

	/// <summary>Maps a Windows virtual key to an X keysym.</summary>
	public static uint FromVirtualKey(int vk)
	{
		switch (vk)
		{
			case 0x08: return 0xff08; // backspace
			case 0x09: return 0xff09; // tab
			case 0x0D: return 0xff0d; // return
			case 0x10: return 0xffe1; // shift
			case 0x11: return 0xffe3; // control
			case 0x12: return 0xffe9; // alt
			case 0x1B: return 0xff1b; // escape
			case 0x21: return 0xff55; // page up
			case 0x22: return 0xff56; // page down
			case 0x23: return 0xff57; // end
			case 0x24: return 0xff50; // home
			case 0x25: return 0xff51; // left
			case 0x26: return 0xff52; // up
			case 0x27: return 0xff53; // right
			case 0x28: return 0xff54; // down
			case 0x2E: return 0xffff; // delete
		}
		if (vk >= 0x70 && vk <= 0x7B)
			return 0xffbe + (uint)(vk - 0x70); // F1 to F12
		if (vk >= 'A' && vk <= 'Z')
			return (uint)char.ToLowerInvariant((char)vk);
		return (uint)vk; // digits and space share their codes
	}

	/// <summary>Maps a character to an X keysym (Latin-1 directly, the rest as Unicode keysyms).</summary>
	public static uint FromChar(char ch)
	{
		return ch < 0x100 ? ch : 0x1000000u + ch;
	}

	/// <summary>Presses or releases the key of a keysym, mapping a spare keycode when none has it.</summary>
	public static bool Send(uint keysym, bool down)
	{
		IntPtr d = Display;
		if (d == IntPtr.Zero)
			return false;
		uint code = XKeysymToKeycode(d, (UIntPtr)keysym);
		if (code == 0)
		{
			XChangeKeyboardMapping(d, SpareKeycode, 1, new UIntPtr[] { (UIntPtr)keysym }, 1);
			XSync(d, false);
			code = SpareKeycode;
		}
		XTestFakeKeyEvent(d, code, down, UIntPtr.Zero);
		XFlush(d);
		return true;
	}

	/// <summary>Raises an X window and gives it the keyboard focus.</summary>
	public static bool Focus(IntPtr window)
	{
		IntPtr d = Display;
		if (d == IntPtr.Zero || window == IntPtr.Zero)
			return false;
		XRaiseWindow(d, window);
		XSetInputFocus(d, window, 2, IntPtr.Zero);
		XFlush(d);
		return true;
	}

	/// <summary>Tells, for each keysym, whether its key is held down now.</summary>
	public static bool[] Down(uint[] keysyms)
	{
		bool[] down = new bool[keysyms.Length];
		IntPtr d = Display;
		if (d == IntPtr.Zero)
			return down;
		byte[] map = new byte[32];
		XQueryKeymap(d, map);
		for (int i = 0; i < keysyms.Length; i++)
		{
			uint code = XKeysymToKeycode(d, (UIntPtr)keysyms[i]);
			down[i] = code != 0 && (map[code / 8] & (1 << (int)(code % 8))) != 0;
		}
		return down;
	}
}
