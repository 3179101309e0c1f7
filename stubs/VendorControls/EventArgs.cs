// Stand-in for the vendor control library: event arguments and handlers of the root and Style namespaces. Written from how src/ calls it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LidorSystems.IntegralUI
{
	public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);
	public delegate void ObjectCancelEventHandler(object sender, ObjectCancelEventArgs e);
	public delegate void ObjectClickEventHandler(object sender, ObjectClickEventArgs e);
	public delegate void ObjectCancelClickEventHandler(object sender, ObjectCancelClickEventArgs e);
	public delegate void UpdateEventHandler(object sender, UpdateEventArgs e);

	public class ObjectEventArgs : EventArgs
	{
		private object _object;

		public ObjectEventArgs(object obj)
		{
			_object = obj;
		}

		public object Object
		{
			get { return _object; }
		}
	}

	public class ObjectCancelEventArgs : ObjectEventArgs
	{
		private bool _cancel = false;

		public ObjectCancelEventArgs(object obj) : base(obj)
		{
		}

		public bool Cancel
		{
			get { return _cancel; }
			set { _cancel = value; }
		}
	}

	/// <summary>
	/// A click on an object. Only Object is read; the button, position and key are not kept.
	/// </summary>
	public class ObjectClickEventArgs : ObjectEventArgs
	{
		public ObjectClickEventArgs(object obj, MouseButtons button, Point pos, string key) : base(obj)
		{
		}
	}

	public class ObjectCancelClickEventArgs : ObjectCancelEventArgs
	{
		public ObjectCancelClickEventArgs(object obj, MouseButtons button, Point pos, string key) : base(obj)
		{
		}
	}

	/// <summary>
	/// Only constructed; nothing reads the value or the action, so neither is kept.
	/// </summary>
	public class UpdateEventArgs : EventArgs
	{
		public UpdateEventArgs(object value, ActionType action)
		{
		}
	}
}

namespace LidorSystems.IntegralUI.Style
{
	public delegate void StyleEventHandler(object sender, StyleEventArgs e);

	public class StyleEventArgs : EventArgs
	{
		private StyleAction _action = StyleAction.FormatChange;

		public StyleEventArgs(object style)
		{
		}

		public StyleEventArgs(object style, StyleAction action)
		{
			_action = action;
		}

		public StyleAction Action
		{
			get { return _action; }
		}
	}
}
