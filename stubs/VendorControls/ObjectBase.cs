// Stand-in for the vendor control library: ObjectBase, the base of non-control objects with a text and a key. Written from how src/ calls it.
using System;

namespace LidorSystems.IntegralUI
{
	/// <summary>
	/// A plain (non-Component) object. Derived classes map RepaintParent/UpdateParent to their
	/// owner.
	/// </summary>
	public class ObjectBase : IDisposable
	{
		private readonly string _text = string.Empty;
		private readonly string _key = string.Empty;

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
		}

		public string Key
		{
			get { return _key; }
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
