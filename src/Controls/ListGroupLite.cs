using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Containers;
using LidorSystems.IntegralUI.Collections;
using QuickStart.Controls.Collections;

namespace QuickStart.Controls
{
	/// <summary>
	/// ListGroup control class.
	/// </summary>
	[DesignerAttribute("QuickStart.Controls.Design.ListGroupLiteDesigner, QuickStart.Controls.ListBarLite.Design, Version=1.0.0.0, Culture=neutral, PublicKeyToken=CB0275A9F826CA6C")]
	[ToolboxItem(false)]
	public class ListGroupLite : NavigatorGroupLite
	{
		#region Members

		/// <summary>
		/// Link to another group. It is only read and written here, and the parent control sets it.
		/// </summary>
		private ListGroupLite _prevGroup;
		private ListBarItemLiteCollection _items;
		private ListBarLite _parent;

		#endregion

		#region Navigator Properties
		[DefaultValue(null)]
		[Browsable(false)]
		internal ListGroupLite PrevGroup
		{
			get {return _prevGroup;}
			set {_prevGroup = value;}
		}
		#endregion
		#region Constructors
		/// <summary>
		/// This is the stored state. It only holds in NavigatorExpandMode.Multi, because the
		/// Expanded getter overwrites it in the other modes.
		/// </summary>
		protected bool _expanded = true;
		public ListGroupLite() : base()
		{
			Initialize();
		}

		public ListGroupLite(string text) : base(text)
		{
			Initialize();
		}

		public ListGroupLite(string text, int imageIndex, int selImageIndex) : base(text, imageIndex, selImageIndex)
		{
			Initialize();
		}

		/// <summary>
		/// Every constructor calls this, so Items is never null on a constructed group. Each
		/// collection change goes through the handlers below, which let the parent veto or react.
		/// </summary>
		private void Initialize()
		{
			// Create item collection object.
			_items = new ListBarItemLiteCollection(this);
			// Listen for item collection events.
			_items.Adding		+= new ObjectCollectionCancelEventHandler(OnItemCollectionAdding);
			_items.Added		+= new ObjectCollectionEventHandler(OnItemCollectionAdded);
			_items.Clearing		+= new CancelEventHandler(OnItemCollectionClearing);
			_items.Cleared		+= new EventHandler(OnItemCollectionCleared);
			_items.Removing		+= new ObjectCollectionCancelEventHandler(OnItemCollectionRemoving);
			_items.Removed		+= new ObjectCollectionEventHandler(OnItemCollectionRemoved);
		}

		/// <summary>
		/// Releases the unmanaged resources used and optionally disposes of the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// Removing a new delegate works because delegates compare equal by target and method.
			// This detaches the handlers that Initialize attached.
			if (_items != null)
			{
				// Release collection event listeners.
				_items.Adding		-= new ObjectCollectionCancelEventHandler(OnItemCollectionAdding);
				_items.Added		-= new ObjectCollectionEventHandler(OnItemCollectionAdded);
				_items.Clearing		-= new CancelEventHandler(OnItemCollectionClearing);
				_items.Cleared		-= new EventHandler(OnItemCollectionCleared);
				_items.Removing		-= new ObjectCollectionCancelEventHandler(OnItemCollectionRemoving);
				_items.Removed		-= new ObjectCollectionEventHandler(OnItemCollectionRemoved);
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Navigator Properties
		/// <summary>
		/// Gets a value indicating whether the group has the keyboard focus.
		/// </summary>
		[Browsable(false)]
		[Description("Gets a value indicating whether the group has the keyboard focus.")]
		public override bool Focused
		{
			get 
			{
				// A group has no window of its own. It reports focus when the parent control has
				// focus and points to this group as focused.
				if (Parent != null && 
					Parent.Focused &&
					Parent.FocusedGroup == this)
				{
					return true;
				}
				else
				{
					return base.Focused;
				}
			}
		}

		/// <summary>
		/// Gets a value indicating the zero-based index of the group within the Groups collection of its parent.
		/// </summary>
		public override int Index
		{
			get
			{
				if (Parent != null)
				{
					return Parent.Groups.IndexOf(this);
				}
				else
				{
					return base.Index;
				}
			}
		}
		
		/// <summary>
		/// Determines whether the group is expanded or collapsed.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(true)]
		[Description("Determines whether the group is expanded or collapsed.")]
		public virtual bool Expanded
		{
			get
			{
				if (Parent != null)
				{
					// The parent's mode wins over the stored flag, and the result is written back
					// to _expanded. In None, a group is never expanded. In One, it is expanded
					// exactly when it is the selected group. In Multi, the stored value stands. In
					// None and One, a value given to the setter is replaced on the next read.
					switch (Parent.ExpandMode)
					{
						case NavigatorExpandMode.None :
							_expanded = false;
							break;
						case NavigatorExpandMode.One :
							_expanded = (Parent.SelectedGroup == this);
							break;
						case NavigatorExpandMode.Multi :
							break;
					}
				}
				return _expanded;
			}
			set
			{
				if (_expanded != value)
				{
					_expanded = value;
				}
			}
		}

		/// <summary>
		/// Gets the collection of items that are assigned to the group.
		/// </summary>
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Gets the collection of items that are assigned to the group.")]
		public ListBarItemLiteCollection Items
		{
			get {return _items;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the group is selected.
		/// </summary>
		/// <value>true if the group is selected; false otherwise. The default is false.</value>
		public override bool Selected
		{
			get {return base.Selected;}
			set
			{
				// Act only on a real change, so the parent is not notified twice. Selecting is
				// refused when CanSelect is false, but deselecting is always allowed.
				if (base.Selected != value)
				{
					// Check whether we are allowed to select this group.
					if (value == true && CanSelect == false)
					{
						return;
					}
					// Set selection.
					base.Selected = value;
					// The base flag is set before the parent is told, so the parent sees the new
					// state when it handles the change.
					if (Parent != null)
					{
						// Assign selection change to the parent control.
						Parent.ChangeSelection(this, value);
						Parent.CallEvent(this, "GROUP_SELECTION");
					}
				}
			}
		}

		/// <summary>
		/// Gets a value indicating the current state of the group.
		/// </summary>
		/// <value>One of the ObjectState enum members.</value>
		[Browsable(false)]
		[Description("Gets a value indicating the current state of the group.")]
		public override ObjectState State
		{
			// Precedence is Disabled, then Selected, then Hover, then the base state. A disabled
			// parent disables every group. Hover is only checked when the parent's hoverStop is
			// false.
			get 
			{
				if (Parent != null)
				{
					if (Parent.Enabled == false ||
						Enabled == false)
					{
						return ObjectState.Disabled;
					}
					if (Selected)
					{
						return ObjectState.Selected;
					}
					else
					{
						if (Parent.hoverStop == false)
						{
							if (Object.ReferenceEquals(Parent.GetHoverObject(), this))
							{
								return ObjectState.Hover;
							}
							else
							{
								return base.State;
							}
						}
					}
				}
				return base.State;
			}
		}

		/// <summary>
		/// Gets the parent control.
		/// </summary>
		[Browsable(false)]
		[Description("Gets the parent control.")]
		public ListBarLite Parent
		{
			get {return _parent;}
		}

		#endregion
		#region Collection Events
		/// <summary>
		/// Objects that are not ListBarItemLite are refused. The parent may veto the add;
		/// ItemChanging returning true cancels it. Once the add is accepted, the item leaves its
		/// old group, so it never sits in two groups. Without a parent, the item is added with no
		/// check and no detaching.
		/// </summary>
		private void OnItemCollectionAdding(object sender, ObjectCollectionCancelEventArgs e)
		{
			// Check type
			if (!(e.Value is ListBarItemLite))
			{
				e.Cancel = true;
				return;
			}
			if (Parent != null)
			{
				// Get a value indicating whether we can add this item.
				e.Cancel = Parent.ItemChanging((ListBarItemLite)e.Value, "ITEM_ADDING");
				if (e.Cancel == false)
				{
					// Remove item from an old parent collection.
					ListBarItemLite item = (ListBarItemLite)e.Value;
					if (item.Group != null)
					{
						item.Group.Items.Remove(item);
					}
				}
			}
		}

		private void OnItemCollectionAdded(object sender, ObjectCollectionEventArgs e)
		{
			if (e.Value is ListBarItemLite &&
				Parent != null)
			{
				// Assign item collection chenge to the parent control.
				Parent.ItemChanged((ListBarItemLite)e.Value, "ITEM_ADDED");
			}
		}

		/// <summary>
		/// The parent clears the items before the collection empties. Cleared then calls
		/// ResumeUpdate once the clear has finished.
		/// </summary>
		protected virtual void OnItemCollectionClearing(object sender, CancelEventArgs e)
		{
			if (Parent != null)
			{
				Parent.ClearItemCollection(Items);
			}
		}

		protected virtual void OnItemCollectionCleared(object sender, EventArgs e)
		{
			if (Parent != null)
			{
				Parent.ResumeUpdate();
			}
		}

		/// <summary>
		/// Non-item objects are refused. The parent may veto the removal by returning true.
		/// </summary>
		private void OnItemCollectionRemoving(object sender, ObjectCollectionCancelEventArgs e)
		{
			// Check type
			if (!(e.Value is ListBarItemLite))
			{
				e.Cancel = true;
				return;
			}
			if (Parent != null)
			{
				// Get a value indicating whether we can remove this item.
				e.Cancel = Parent.ItemChanging((ListBarItemLite)e.Value, "ITEM_REMOVING");
			}
		}

		private void OnItemCollectionRemoved(object sender, ObjectCollectionEventArgs e)
		{
			if (e.Value is ListBarItemLite &&
				Parent != null)
			{
				// Assign item collection chenge to the parent control.
				Parent.ItemChanged((ListBarItemLite)e.Value, "ITEM_REMOVED");
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Reads the stored flag, not Expanded, so the ExpandMode rules apply only if Expanded was
		/// read first. A hidden group is left as it is. The parent may cancel by returning true
		/// from GroupChanging.
		/// </summary>
		public void Collapse()
		{
			if (Visible && _expanded)
			{
				bool cancel = false;
				if (Parent != null)
				{
					cancel = Parent.GroupChanging(this, "GROUP_COLLAPSING");
				}
				if (!cancel)
				{
					_expanded = false;
					if (Parent != null)
					{
						Parent.GroupChanged(this, "GROUP_COLLAPSED");
					}
				}
			}
		}

		/// <summary>
		/// An empty group never expands. As in Collapse, the group must be visible and the parent
		/// may cancel.
		/// </summary>
		public void Expand()
		{
			if (Visible && !_expanded && Items.Count > 0)
			{
				bool cancel = false;
				if (Parent != null)
				{
					cancel = Parent.GroupChanging(this, "GROUP_EXPANDING");
				}
				if (cancel == false)
				{
					_expanded = true;
					if (Parent != null)
					{
						Parent.GroupChanged(this, "GROUP_EXPANDED");
					}
				}
			}
		}

		/// <summary>
		/// Both branches check their own conditions, so a toggle can do nothing (an empty or hidden
		/// group, or a cancelled change).
		/// </summary>
		public void Toggle()
		{
			if (_expanded)
			{
				Collapse();
			}
			else
			{
				Expand();
			}
		}
		/// <summary>
		/// Creates an exact copy of this group.
		/// </summary>
		/// <returns>An object that represents the cloned group.</returns>
		public override object Clone()
		{
			// The copy has no parent, so setting Selected and adding items below notifies no
			// control and runs no veto. Styles are cloned one by one; a null style is left at the
			// new group's default.
			ListGroupLite group = new ListGroupLite();
			group.CanSelect						= CanSelect;
			group.ContextMenu					= ContextMenu;
			group.Enabled						= Enabled;
			group.Image							= Image;
			group.ImageIndex					= ImageIndex;
			group.ImageList						= ImageList;
			group.Key							= Key;
			group.Selected						= Selected;
			group.SelectedImage					= SelectedImage;
			group.SelectedImageIndex			= SelectedImageIndex;
			group.Tag							= Tag;
			group.TagString						= TagString;
			group.Text							= Text;
			group.Visible						= Visible;
			group.StyleFromParent				= StyleFromParent;
			if (DisabledStyle != null)
			{
				group.DisabledStyle				= (Style.NavigatorGroupLiteColorStyle)DisabledStyle.Clone();
			}
			if (FocusedStyle != null)
			{
				group.FocusedStyle				= (Style.NavigatorGroupLiteColorStyle)FocusedStyle.Clone();
			}
			if (FormatStyle != null)
			{
				group.FormatStyle				= (Style.NavigatorGroupLiteFormatStyle)FormatStyle.Clone();
			}
			if (HoverStyle != null)
			{
				group.HoverStyle				= (Style.NavigatorGroupLiteColorStyle)HoverStyle.Clone();
			}
			if (NormalStyle != null)
			{
				group.NormalStyle				= (Style.NavigatorGroupLiteColorStyle)NormalStyle.Clone();
			}
			if (SelectedStyle != null)
			{
				group.SelectedStyle				= (Style.NavigatorGroupLiteColorStyle)SelectedStyle.Clone();
			}
			// Clone items
			if (Items.Count > 0)
			{
				for (int i = 0; i < Items.Count; i++)
				{
					// Each item is cloned, so the two groups never share an item object.
					group.Items.Add((ListBarItemLite)Items[i].Clone());
				}
			}
			return group;
		}

		/// <summary>
		/// Does nothing for a group that has no parent.
		/// </summary>
		public void Remove()
		{
			if (Parent != null)
			{
				Parent.Groups.Remove(this);
			}
		}

		#endregion
		#region Implementation
		/// <summary>
		/// _parent and ParentBase must always point to the same control. SetParent and ResetParent
		/// update both.
		/// </summary>
		internal void SetParent(ListBarLite parent)
		{
			_parent = parent;
			ParentBase = parent;
		}
		internal void ResetParent()
		{
			_parent = null;
			ParentBase = null;
		}
		/// <summary>
		/// Empties the cached bounds, rectangles and text size.
		/// </summary>
		internal void ResetLayout()
		{
			_bounds			= Rectangle.Empty;
			_contentRect	= RectangleF.Empty;
			_headerRect		= RectangleF.Empty;
			_imageRect		= RectangleF.Empty;
			_textRect	= RectangleF.Empty;
			_textSize		= SizeF.Empty;
		}
		#endregion
	}
}
