// Stand-in for the vendor control library: ObjectBase, the base of non-control objects with a text and a key. Written from how src/ calls it.
using System;

namespace LidorSystems.IntegralUI
{
	/// <summary>
	/// A plain (non-Component) object. Derived classes map RepaintParent/UpdateParent to their
	/// owner; the base calls UpdateParent after its Text changes.
	/// </summary>
	public class ObjectBase : IDisposable
	{
		private string _text = string.Empty;
		private string _key = string.Empty;

		public ObjectBase()
		{
		}

		public ObjectBase(string text)
		{
			_text = text != null ? text : string.Empty;
		}

		public string Text
		{
			get { return _text; }
			set
			{
				if (_text != value)
				{
					_text = value != null ? value : string.Empty;
					UpdateParent();
				}
			}
		}

		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}

		/// <summary>
		/// Position in the owner; -1 for an object without one.
		/// </summary>
		public virtual int Index
		{
			get { return -1; }
		}

		public virtual void RepaintParent()
		{
		}

		public virtual void UpdateParent()
		{
		}

		public virtual void Dispose()
		{
		}
	}
}
