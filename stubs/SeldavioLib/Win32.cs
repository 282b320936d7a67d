/*
 * Stand-in for the author's SeldavioLib (no registry serves it): the Win32 keyboard-input calls
 * and structures that the parts call. On Windows these are user32's keybd_event, SendInput and
 * SetForegroundWindow; on this machine they inject the same keys into the X server (XTest), so
 * they reach the focused window as real typing does.
 */
using System;
using System.Runtime.InteropServices;

namespace SeldavioLib.Windows
{
	public static class Win32
	{
		public enum VirtKey : byte { VK_MENU = 0x12 }

		[Flags]
		public enum KEYEVENTF : uint { KEYEVENTF_KEYUP = 0x2, KEYEVENTF_UNICODE = 0x4 }

		public enum INPUTF : uint { INPUT_KEYBOARD = 1 }

		[StructLayout(LayoutKind.Sequential)]
		public struct KEYBDINPUT
		{
			public ushort wVk;
			public ushort wScan;
			public KEYEVENTF dwFlags;
			public uint time;
			public IntPtr dwExtraInfo;
		}

		[StructLayout(LayoutKind.Explicit)]
		public struct INPUTx86
		{
			[FieldOffset(0)] public INPUTF type;
			[FieldOffset(4)] public KEYBDINPUT ki;
			public static readonly INPUTx86 Empty;
		}

		[StructLayout(LayoutKind.Explicit)]
		public struct INPUTx64
		{
			[FieldOffset(0)] public INPUTF type;
			[FieldOffset(8)] public KEYBDINPUT ki;
			public static readonly INPUTx64 Empty;
		}

		/// <summary>Size of a pointer in bits.</summary>
		public static int SizeOfIntPtr { get { return IntPtr.Size * 8; } }

		public static void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo)
		{
			XKeys.Send(XKeys.FromVirtualKey(bVk), (dwFlags & (uint)KEYEVENTF.KEYEVENTF_KEYUP) == 0);
		}

		public static uint SendInput(uint nInputs, ref INPUTx64 input, int cbSize)
		{
			return Send(input.type, input.ki);
		}

		public static uint SendInput(uint nInputs, ref INPUTx86 input, int cbSize)
		{
			return Send(input.type, input.ki);
		}

		private static uint Send(INPUTF type, KEYBDINPUT ki)
		{
			if (type != INPUTF.INPUT_KEYBOARD)
				return 0;
			uint keysym = (ki.dwFlags & KEYEVENTF.KEYEVENTF_UNICODE) != 0 ? XKeys.FromChar((char)ki.wScan) : XKeys.FromVirtualKey(ki.wVk);
			return XKeys.Send(keysym, (ki.dwFlags & KEYEVENTF.KEYEVENTF_KEYUP) == 0) ? 1u : 0u;
		}
	}
}

namespace SeldavioLib
{
	public static class Win32
	{
		/// <summary>Raises the window and gives it the keyboard focus.</summary>
		public static bool SetForegroundWindow(IntPtr hWnd)
		{
			return XKeys.Focus(hWnd);
		}
	}
}
