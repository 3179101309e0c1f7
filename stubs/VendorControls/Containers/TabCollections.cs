// Stand-in for the vendor control library: the page, tab button and tool item collections of the sample tab control. Written from how src/ calls it.
using System.Collections;
using LidorSystems.IntegralUI.Collections;
using LidorSystems.IntegralUI.Controls;

namespace LidorSystems.IntegralUI.Containers.Collections
{
	/// <summary>
	/// Pages of a TabControl (owner TabControl) or the child pages of a TabPage (owner TabPage).
	/// The collection's own add/remove events are turned into the control's Page* events.
	/// </summary>
	public class TabPageCollection : ObjectCollection
	{
		internal TabPageCollection(object owner) : base(owner)
		{
			this.Adding += new ObjectCollectionCancelEventHandler(OnPageAdding);
			this.Added += new ObjectCollectionEventHandler(OnPageAdded);
			this.Removing += new ObjectCollectionCancelEventHandler(OnPageRemoving);
			this.Removed += new ObjectCollectionEventHandler(OnPageRemoved);
		}

		public new TabPage this[int index]
		{
			get { return (TabPage)List[index]; }
		}

		internal TabControl TabControl
		{
			get
			{
				if (Owner is TabControl)
					return (TabControl)Owner;
				if (Owner is TabPage)
					return ((TabPage)Owner).tabControl;
				return null;
			}
		}

		/// <summary>Removes all pages; the control drops them without per-page events.</summary>
		public new void Clear()
		{
			ArrayList removed = new ArrayList(List);
			base.Clear();
			foreach (TabPage page in removed)
			{
				page.parentPage = null;
				page.ownerCollection = null;
			}
			if (TabControl != null)
				TabControl.PagesCleared(removed);
		}

		/// <summary>Moves a page to another position without add/remove events (tab dragging).</summary>
		internal void Move(TabPage page, int index)
		{
			List.Remove(page);
			List.Insert(index, page);
		}

		private void OnPageAdding(object sender, ObjectCollectionCancelEventArgs e)
		{
			TabPage page = e.Value as TabPage;
			// A page can be in one place only and never inside its own subtree.
			if (page == null || page.ownerCollection != null || page == Owner || page.IsAncestorOf(Owner as TabPage))
				e.Cancel = true;
			else if (TabControl != null && !TabControl.RaiseItemAdding(0, page))
				e.Cancel = true;
		}

		private void OnPageAdded(object sender, ObjectCollectionEventArgs e)
		{
			TabPage page = (TabPage)e.Value;
			page.ownerCollection = this;
			page.parentPage = Owner as TabPage;
			if (TabControl != null)
				TabControl.AttachPage(page);
		}

		private void OnPageRemoving(object sender, ObjectCollectionCancelEventArgs e)
		{
			if (TabControl != null && !TabControl.RaiseItemRemoving(0, e.Value))
				e.Cancel = true;
		}

		private void OnPageRemoved(object sender, ObjectCollectionEventArgs e)
		{
			TabPage page = (TabPage)e.Value;
			TabControl tc = TabControl;
			page.ownerCollection = null;
			page.parentPage = null;
			if (tc != null)
				tc.DetachPage(page);
		}
	}

	/// <summary>The command buttons drawn on every tab.</summary>
	public class CommandButtonCollection : ObjectCollection
	{
		internal CommandButtonCollection(TabControl owner) : base(owner)
		{
			this.Adding += (sender, e) => e.Cancel = !(e.Value is CommandButton) || Contains(e.Value) || !owner.RaiseItemAdding(1, e.Value);
			this.Added += (sender, e) => { ((CommandButton)e.Value).owner = owner; owner.RaiseItemAdded(1, e.Value); };
			this.Removing += (sender, e) => e.Cancel = !owner.RaiseItemRemoving(1, e.Value);
			this.Removed += (sender, e) => { ((CommandButton)e.Value).owner = null; owner.RaiseItemRemoved(1, e.Value); };
		}

		public new CommandButton this[int index]
		{
			get { return (CommandButton)List[index]; }
		}

		public new void Clear()
		{
			foreach (CommandButton button in List)
				button.owner = null;
			base.Clear();
			((TabControl)Owner).RefreshLayout();
		}
	}

	/// <summary>The items of the toolbar at the end of the tab strip.</summary>
	public class ToolItemCollection : ObjectCollection
	{
		internal ToolItemCollection(TabControl owner) : base(owner)
		{
			this.Adding += (sender, e) => e.Cancel = !(e.Value is ToolItemBase) || Contains(e.Value) || !owner.RaiseItemAdding(2, e.Value);
			this.Added += (sender, e) => { ((ToolItemBase)e.Value).owner = owner; owner.RaiseItemAdded(2, e.Value); };
			this.Removing += (sender, e) => e.Cancel = !owner.RaiseItemRemoving(2, e.Value);
			this.Removed += (sender, e) => { ((ToolItemBase)e.Value).owner = null; owner.RaiseItemRemoved(2, e.Value); };
		}

		public new ToolItemBase this[int index]
		{
			get { return (ToolItemBase)List[index]; }
		}

		public new void Clear()
		{
			foreach (ToolItemBase item in List)
				item.owner = null;
			base.Clear();
			((TabControl)Owner).RefreshLayout();
		}

		public new void RemoveAt(int index)
		{
			if (index >= 0 && index < Count)
				Remove(List[index]);
		}
	}
}
