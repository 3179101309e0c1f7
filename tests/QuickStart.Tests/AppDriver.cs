using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuickStart.Tests
{
	/// <summary>
	/// Starts the program's main window as Program.Main does and reaches its private parts, so tests
	/// drive the program through its own handlers.
	/// </summary>
	internal static class AppDriver
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		public static MainForm Start()
		{
			MainForm form = new MainForm();
			form.Show();
			Pump();
			return form;
		}

		public static T Get<T>(object target, string field)
		{
			return (T)Find(target.GetType(), field).GetValue(target);
		}

		public static object Call(object target, string method, params object[] args)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(Any | BindingFlags.DeclaredOnly))
					if (m.Name == method && m.GetParameters().Length == args.Length)
						return m.Invoke(target, args);
			}
			throw new MissingMethodException(target.GetType().Name, method);
		}

		/// <summary>Starts the program and leaves the intro, as a click on it does.</summary>
		public static MainForm StartPastIntro()
		{
			MainForm form = Start();
			Call(form, "StartIntro");
			Pump();
			return form;
		}

		/// <summary>The setting control MainForm finds by its tag.</summary>
		public static T ById<T>(MainForm form, string tag) where T : Control
		{
			T c = Call(form, "GetControlByID", tag) as T;
			Assert.NotNull(c);
			return c;
		}

		/// <summary>Selects the feature item with the given TagString in featureList, as a click does.</summary>
		public static void OpenFeature(MainForm form, string tag)
		{
			QuickStart.Controls.ListBarLite list = Get<QuickStart.Controls.ListBarLite>(form, "featureList");
			foreach (QuickStart.Controls.ListGroupLite group in list.Groups)
				foreach (QuickStart.Controls.ListBarItemLite item in group.Items)
					if (item.TagString == tag)
						list.SelectedItem = item;
			Pump();
		}

		public static void Pump()
		{
			for (int i = 0; i < 10; i++)
				Application.DoEvents();
		}

		static FieldInfo Find(Type t, string name)
		{
			for (; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
				if (f != null)
					return f;
			}
			throw new MissingFieldException(name);
		}
	}
}
