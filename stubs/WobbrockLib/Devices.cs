/*
 * Stand-in for the author's WobbrockLib (no registry serves it): the low-level mouse and keyboard
 * hooks and the sound helper that EyeWrite calls. On Windows the hooks are system-wide hooks; on
 * this machine they poll the X pointer and keyboard every few milliseconds on the installing
 * thread and raise the same events for whatever moves or is pressed, in any window.
 */
using System;
using System.IO;
using System.Media;
using System.Windows.Forms;

namespace WobbrockLib.Devices
{
	public abstract class LowLevelHook
	{
		private string _name;
		private Timer _timer;

		protected LowLevelHook(string name)
		{
			_name = name;
		}

		public bool IsActive
		{
			get { return _timer != null; }
		}

		public void Install()
		{
			if (_timer != null)
				return;
			_timer = new Timer();
			_timer.Interval = 10;
			_timer.Tick += delegate { Poll(); };
			_timer.Start();
		}

		public void Uninstall()
		{
			if (_timer == null)
				return;
			_timer.Dispose();
			_timer = null;
		}

		protected abstract void Poll();

		public override string ToString()
		{
			return _name;
		}
	}

	public class LowLevelMouseHook : LowLevelHook
	{
		private System.Drawing.Point _last = Control.MousePosition;

		public event EventHandler<MouseEventArgs> HookMouseMove;

		public LowLevelMouseHook(string name) : base(name) { }

		protected override void Poll()
		{
			System.Drawing.Point pt = Control.MousePosition;
			if (pt == _last)
				return;
			_last = pt;
			if (HookMouseMove != null)
				HookMouseMove(this, new MouseEventArgs(Control.MouseButtons, 0, pt.X, pt.Y, 0));
		}
	}

	public class LowLevelKeyboardHook : LowLevelHook
	{
		private static readonly Keys[] Watched;
		private static readonly uint[] Keysyms;
		private bool[] _down;

		public event EventHandler<KeyEventArgs> HookKeyDown;

		static LowLevelKeyboardHook()
		{
			System.Collections.Generic.List<Keys> keys = new System.Collections.Generic.List<Keys>();
			for (int vk = 0x08; vk <= 0x7B; vk++)
			{
				uint ks = XKeys.FromVirtualKey(vk);
				if (ks != vk || vk == 0x20 || (vk >= '0' && vk <= '9'))
					keys.Add((Keys)vk);
			}
			Watched = keys.ToArray();
			Keysyms = Array.ConvertAll(Watched, delegate(Keys k) { return XKeys.FromVirtualKey((int)k); });
		}

		public LowLevelKeyboardHook(string name) : base(name)
		{
			_down = new bool[Watched.Length];
		}

		protected override void Poll()
		{
			bool[] down = XKeys.Down(Keysyms);
			for (int i = 0; i < down.Length; i++)
			{
				if (down[i] && !_down[i] && HookKeyDown != null)
					HookKeyDown(this, new KeyEventArgs(Watched[i] | Control.ModifierKeys));
			}
			_down = down;
		}
	}

	public static class SoundEx
	{
		/// <summary>Reads a sound embedded beside the given type, named relative to its namespace.</summary>
		public static byte[] LoadSoundResource(Type type, string name)
		{
			using (Stream stm = type.Assembly.GetManifestResourceStream(type.Namespace + "." + name))
			{
				byte[] bytes = new byte[stm.Length];
				stm.Read(bytes, 0, bytes.Length);
				return bytes;
			}
		}

		public static void PlaySound(byte[] sound)
		{
			new SoundPlayer(new MemoryStream(sound)).Play();
		}
	}
}
