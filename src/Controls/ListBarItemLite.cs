namespace QuickStart.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using QuickStart.Controls.Style;

    /// <summary>
    /// Represents an item of the ListBarLite control.
    /// </summary>
    [
    ToolboxItem(false),
    Designer("QuickStart.Controls.Design.ListBarItemLiteDesigner, QuickStart.Controls.ListBarLite.Design, Version=1.0.0.0, Culture=neutral, PublicKeyToken=CB0275A9F826CA6C")
    ]
    public class ListBarItemLite : NavigatorItemLite
    {
        #region Members

        private ListBarItemLite _prevItem;
        /// <summary>
        /// Represents the item's parent group.
        /// </summary>
        internal ListGroupLite _group;
        /// <summary>
        /// Represents the item's parent.
        /// </summary>
        internal ListBarLite _parent;
        #endregion

        #region Constructors

        [DefaultValue(null), Browsable(false)]
        internal ListBarItemLite PrevItem
        {
            get
            {
                return _prevItem;
            }
            set
            {
                _prevItem = value;
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the ListBarItemLite class.
        /// </summary>
        public ListBarItemLite()
        {
            Initialize();
        }
        /// <summary>
        /// Initializes a new instance of the ListBarItemLite class.
        /// </summary>
        /// <param name="text">Text of the item.</param>
        public ListBarItemLite(string text) : base(text)
        {
            Initialize();
        }
        /// <summary>
        /// Initializes a new instance of the ListBarItemLite class.
        /// </summary>
        /// <param name="text">Text of the item.</param>
        /// <param name="imageIndex">Index of the item's image.</param>
        /// <param name="selImageIndex">Index of the item's selected image.</param>
        public ListBarItemLite(string text, int imageIndex, int selImageIndex) : base(text, imageIndex, selImageIndex)
        {
            Initialize();
        }
        private void Initialize()
        {
        }
        #endregion

        #region Virtual members overriden

        /// <summary>
        /// Gets or sets a value indicating the item can select.
        /// </summary>
        public override bool CanSelect
        {
            // Only items of type Item can be selected. Other item types always report false,
            // whatever value was stored through the setter.
            get
            {
                if(ItemType != NavigatorItemLiteType.Item) return false;
                return base.CanSelect;
            }
            set
            {
                base.CanSelect = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the item has the keyboard focus.
        /// </summary>
        [Browsable(false),
        Description("Gets a value indicating whether the item has the keyboard focus.")]
        public override bool Focused
        {
            get
            {
                // The item counts as focused when its owning control has focus and points at this
                // item. Otherwise the base value decides.
                if(Parent != null && Parent.Focused && Parent.FocusedItem == this)
                {
                    return true;
                }
                return base.Focused;
            }
        }

        /// <summary>
        /// Gets the position of the item in the collection.
        /// </summary>
        [Browsable(false),
        Description("Gets the position of the item in the collection.")]
        public override int Index
        {
            get
            {
                // Inside a group the position is the index in that group's Items. If the item is
                // not in the list, IndexOf returns -1.
                if(Group != null)
                {
                    return Group.Items.IndexOf(this);
                }
                return base.Index;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the item is selected.
        /// </summary>
        public override bool Selected
        {
            get
            {
                return base.Selected;
            }
            set
            {
                if(base.Selected != value)
                {
                    // Selecting an item that cannot be selected is silently ignored, while
                    // deselecting always goes through. The parent is told only after the base
                    // value changes, so ChangeSelection sees the new state.
                    if(value && !CanSelect) return;
                    base.Selected = value;
                    if(Parent != null)
                    {
                        Parent.ChangeSelection(this, value);
                        Parent.CallEvent(this, "ITEM_SELECTION");
                    }
                }
            }
        }

        /// <summary>
        /// Gets an value that represents the state of the item.
        /// </summary>
        [Browsable(false),
        Description("Gets a value indicating the current state of the item.")]
        public override LidorSystems.IntegralUI.ObjectState State
        {
            get
            {
                // Non-Item types skip the computed states and use the base state. For Item types
                // the order is: disabled, then selected, then hover, then base.
                if(ItemType != NavigatorItemLiteType.Item)
                {
                    return base.State;
                }
                else
                {
                    if(Parent != null)
                    {
                        // Group is dereferenced whenever Parent is set, so an item with a parent
                        // is expected to also have a group.
                        if(!Parent.Enabled || !Group.Enabled || !Enabled)
                        {
                            return LidorSystems.IntegralUI.ObjectState.Disabled;
                        }
                        else
                        {
                            if(Selected)
                            {
                                return LidorSystems.IntegralUI.ObjectState.Selected;
                            }
                            else
                            {
                                // While hoverStop is set on the parent, hover is not reported and
                                // the state falls through to the base state.
                                if(!Parent.hoverStop)
                                {
                                    if(Parent.GetHoverObject() == this)
                                    {
                                        return LidorSystems.IntegralUI.ObjectState.Hover;
                                    }
                                    else
                                    {
                                        return base.State;
                                    }
                                }
                            }
                        }
                    }
                }
                return base.State;
            }
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Gets the parent group.
        /// </summary>
        [Browsable(false),
        Description("Gets the parent group.")]
        public ListGroupLite Group
        {
            get
            {
                return _group;
            }
        }

        /// <summary>
        /// Gets the parent control.
        /// </summary>
        [Browsable(false),
        Description("Gets the parent control.")]
        public ListBarLite Parent
        {
            get
            {
                return _parent;
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Occurs when the panel's size changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A EventArgs that contains the event data.</param>
        protected override void OnPanelSizeChanged(object sender, EventArgs e)
        {
            if(Parent != null && Panel != null)
            {
                Orientation o = Parent.Orientation;
                if(o == Orientation.Horizontal)
                {
                    // In horizontal layout only the width is taken from the new panel size, and
                    // the stored height is kept. Vertical layout does the opposite. The layout is
                    // refreshed afterwards in both cases.
                    Panel.OriginalSize = new Size(Panel.Width, Panel.OriginalSize.Height);
                }
                else
                {
                    Panel.OriginalSize = new Size(Panel.OriginalSize.Width, Panel.Height);
                }
                Parent.UpdateLayout();
            }
        }
        
        /// <summary>
        /// Creates an exact copy of this ListBarItemLite object.
        /// </summary>
        /// <returns>An System.Object that represents the cloned ListBarItemLite.</returns>
        public override object Clone()
		{
            // The clone has no group, parent or panel. Copying Selected goes through the override,
            // but with no parent no selection change is reported.
            ListBarItemLite newItem = new ListBarItemLite();
            newItem.CanSelect = CanSelect;
            // The context menu, image and Tag are shared by reference with the source item, not
            // copied.
            newItem.ContextMenu = ContextMenu;
            newItem.Enabled = Enabled;
            newItem.Image = Image;
            newItem.ImageIndex = ImageIndex;
            newItem.Key = Key;
            newItem.Selected = Selected;
            newItem.SelectedImage = SelectedImage;
            newItem.SelectedImageIndex = SelectedImageIndex;
            newItem.Tag = Tag;
            newItem.TagString = TagString;
            newItem.Text = Text;
            newItem.Visible = Visible;
            newItem.StyleFromParent = StyleFromParent;

            // Reading each style through its getter never gives null and creates the style on the
            // source item if it was missing. The clone therefore always receives its own copy of
            // every style.
            if(DisabledStyle != null) newItem.DisabledStyle = (NavigatorItemLiteColorStyle)DisabledStyle.Clone();
            if(FocusedStyle != null) newItem.FocusedStyle = (NavigatorItemLiteColorStyle)FocusedStyle.Clone();
            if(FormatStyle != null) newItem.FormatStyle = (NavigatorItemLiteFormatStyle)FormatStyle.Clone();
            if(HoverStyle != null) newItem.HoverStyle = (NavigatorItemLiteColorStyle)HoverStyle.Clone();
            if(NormalStyle != null) newItem.NormalStyle = (NavigatorItemLiteColorStyle)NormalStyle.Clone();
            if(SelectedStyle != null) newItem.SelectedStyle = (NavigatorItemLiteColorStyle)SelectedStyle.Clone();
            return newItem;
		}

        /// <summary>
        /// Remove the ListBarItemLite from its parent collection.
        /// </summary>
        public void Remove()
        {
            // With no group, Remove does nothing.
            if(Group != null)
            {
                Group.Items.Remove(this);
            }
        }
        #endregion

        #region Internal and private members

        /// <summary>
        /// Sets the parent group of the item.
        /// </summary>
        /// <param name="group">Specifies the item's group.</param>
        internal void SetGroup(ListGroupLite group)
        {
            _group = group;
        }
        
        /// <summary>
        /// Resets the parent group of the item.
        /// </summary>
        internal void ResetGroup()
        {
            _group = null;
        }

        /// <summary>
        /// Sets the parent of the item.
        /// </summary>
        /// <param name="parent">Specifies whether the item's parent to set.</param>
        internal void SetParent(ListBarLite parent)
        {
            // Both references are set together, so the typed Parent and the ParentBase that events
            // are forwarded to always point at the same control.
            _parent = parent;
            ParentBase = parent;
        }
        
        /// <summary>
        /// Resets the parent of the item.
        /// </summary>
        internal void ResetParent()
        {
            // Clearing ParentBase stops panel events from being forwarded, because every forwarder
            // checks it for null.
            _parent = null;
            ParentBase = null;
        }
        #endregion
    }
}
