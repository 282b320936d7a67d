using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace EdgeWrite.Tests
{
	/// <summary>Reaches the programs' private fields and handlers, and runs their message loop, as the tests need.</summary>
	internal static class Probe
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static object Field(object target, string name)
		{
			return target.GetType().GetField(name, Members).GetValue(target);
		}

		internal static void SetField(object target, string name, object value)
		{
			target.GetType().GetField(name, Members).SetValue(target, value);
		}

		internal static object Call(object target, string name, params object[] args)
		{
			return target.GetType().GetMethod(name, Members).Invoke(target, args);
		}

		internal static void Pump(int ms)
		{
			for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(5))
				Application.DoEvents();
		}

		// Answers the next modal dialog of the given type from inside its message loop.
		internal static void Answer(string formType, Action<Form> answer)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f.GetType().Name == formType && f.Visible)
					{
						timer.Stop();
						answer(f);
						return;
					}
			};
			timer.Start();
		}
	}
}
