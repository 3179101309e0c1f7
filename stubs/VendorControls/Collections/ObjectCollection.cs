// Stand-in for the vendor control library: the event-raising object collection and its event arguments. Written from how src/ calls it.
using System;
using System.Collections;
using System.ComponentModel;

namespace LidorSystems.IntegralUI.Collections
{
	public delegate void ObjectCollectionEventHandler(object sender, ObjectCollectionEventArgs e);
	public delegate void ObjectCollectionCancelEventHandler(object sender, ObjectCollectionCancelEventArgs e);

	public class ObjectCollectionEventArgs : EventArgs
	{
		private object _value;

		public ObjectCollectionEventArgs(object value, int index)
		{
			_value = value;
		}

		public object Value
		{
			get { return _value; }
		}
	}

	public class ObjectCollectionCancelEventArgs : ObjectCollectionEventArgs
	{
		private bool _cancel;

		public ObjectCollectionCancelEventArgs(object value, int index, bool cancel) : base(value, index)
		{
			_cancel = cancel;
		}

		public bool Cancel
		{
			get { return _cancel; }
			set { _cancel = value; }
		}
	}

	/// <summary>
	/// A list that raises cancellable Adding/Removing and Added/Removed events around Add, AddRange,
	/// Insert and Remove, and Clearing/Cleared around Clear. The protected List is the raw storage
	/// and raises no public events.
	/// </summary>
	public class ObjectCollection : CollectionBase
	{
		private object _owner = null;

		public event ObjectCollectionCancelEventHandler Adding;
		public event ObjectCollectionEventHandler Added;
		public event ObjectCollectionCancelEventHandler Removing;
		public event ObjectCollectionEventHandler Removed;
		public event CancelEventHandler Clearing;
		public event EventHandler Cleared;

		public ObjectCollection()
		{
		}

		public ObjectCollection(object owner)
		{
			_owner = owner;
		}

		public object Owner
		{
			get { return _owner; }
		}

		public object this[int index]
		{
			get { return List[index]; }
		}

		/// <summary>
		/// Returns the index of the added value, or -1 when an Adding handler cancelled (nothing is
		/// stored then).
		/// </summary>
		public virtual int Add(object value)
		{
			ObjectCollectionCancelEventArgs e = new ObjectCollectionCancelEventArgs(value, List.Count, false);
			OnAdding(e);
			if (e.Cancel)
				return -1;

			int index = List.Add(value);
			OnAdded(new ObjectCollectionEventArgs(value, index));
			return index;
		}

		public virtual void AddRange(object[] values)
		{
			if (values == null)
				return;

			foreach (object value in values)
				Add(value);
		}

		public virtual void Insert(int index, object value)
		{
			if (index < 0)
				index = 0;
			if (index > List.Count)
				index = List.Count;

			ObjectCollectionCancelEventArgs e = new ObjectCollectionCancelEventArgs(value, index, false);
			OnAdding(e);
			if (e.Cancel)
				return;

			List.Insert(index, value);
			OnAdded(new ObjectCollectionEventArgs(value, index));
		}

		/// <summary>
		/// Returns true when the value was found and removed; false when it is not in the collection
		/// or a Removing handler cancelled.
		/// </summary>
		public virtual bool Remove(object value)
		{
			int index = List.IndexOf(value);
			if (index < 0)
				return false;

			ObjectCollectionCancelEventArgs e = new ObjectCollectionCancelEventArgs(value, index, false);
			OnRemoving(e);
			if (e.Cancel)
				return false;

			// The position may have moved if a handler changed the collection.
			index = List.IndexOf(value);
			if (index < 0)
				return false;

			List.RemoveAt(index);
			OnRemoved(new ObjectCollectionEventArgs(value, index));
			return true;
		}

		/// <summary>
		/// Raises Clearing (a handler may cancel), empties the collection, then raises Cleared.
		/// </summary>
		public new void Clear()
		{
			CancelEventArgs e = new CancelEventArgs(false);
			if (Clearing != null)
				Clearing(this, e);
			if (e.Cancel)
				return;

			InnerList.Clear();

			if (Cleared != null)
				Cleared(this, EventArgs.Empty);
		}

		public bool Contains(object value)
		{
			return List.Contains(value);
		}

		public int IndexOf(object value)
		{
			return List.IndexOf(value);
		}

		protected void OnAdding(ObjectCollectionCancelEventArgs e)
		{
			if (Adding != null)
				Adding(this, e);
		}

		protected void OnAdded(ObjectCollectionEventArgs e)
		{
			if (Added != null)
				Added(this, e);
		}

		protected void OnRemoving(ObjectCollectionCancelEventArgs e)
		{
			if (Removing != null)
				Removing(this, e);
		}

		protected void OnRemoved(ObjectCollectionEventArgs e)
		{
			if (Removed != null)
				Removed(this, e);
		}
	}
}
