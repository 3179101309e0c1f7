/*
 * Hosts an optional panel control for a navigator item, keeps six lazily created drawing styles,
 * and forwards the panel's input events to the owning control through ParentBase. Assigning Panel
 * removes the item's handlers from the old panel and adds them to the new one. Twenty-four input
 * and paint events are routed to the private handlers, which call the matching CallOnX method on
 * ParentBase. Mouse and drag handlers first move the event position into panel coordinates. Each
 * style is created on first read and wired to OnStyleChanged through SetStyle, and the
 * ShouldSerializeX and ResetX pairs let the designer persist only styles that changed. Changing
 * ItemType or StyleFromParent calls UpdateParent, while OnPanelSizeChanged and _panel_Paint are
 * empty hooks that ListBarItemLite and other subclasses override.
 */
namespace QuickStart.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Resources;
    using LidorSystems.IntegralUI.Collections;
    using LidorSystems.IntegralUI.Style;
    using QuickStart.Controls.Style;

    /// <summary>
    /// Represents an item of the NavigatorBarLite control.
    /// </summary>
    [
    DesignTimeVisible(false), ToolboxItem(false)
    ]
    public class NavigatorItemLite : NavigatorBaseLiteObject
    {
        #region Members

        /// <summary>
        /// Represents the item's panel.
        /// </summary>
        NavigatorPanelLite _panel;
        /// <summary>
        /// Each style field stays null until its property is read or assigned, and any non-null
        /// field has OnStyleChanged attached to its StyleChanged event.
        /// </summary>
        NavigatorItemLiteColorStyle _disabledStyle;
        NavigatorItemLiteColorStyle _focusedStyle;
        NavigatorItemLiteFormatStyle _formatStyle;
        NavigatorItemLiteColorStyle _hoverStyle;
        NavigatorItemLiteColorStyle _normalStyle;
        NavigatorItemLiteColorStyle _selectedStyle;
        /// <summary>
        /// Represents the item's type.
        /// </summary>
        private NavigatorItemLiteType _itemType = NavigatorItemLiteType.Item;
        /// <summary>
        /// Determines whether the item should use style from his parent, to draw.
        /// </summary>
        private bool _styleFromParent = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the NavigatorItemLite class.
        /// </summary>
        public NavigatorItemLite()
        {
            // Initialize has an empty body, so an item's starting state comes from the field
            // initializers and the base constructor. The two other constructors call it the same
            // way.
            Initialize();
        }
        /// <summary>
        /// Initializes a new instance of the NavigatorItemLite class.
        /// </summary>
        /// <param name="text">Text of the item.</param>
        public NavigatorItemLite(string text) : base(text)
        {
            Initialize();
        }
        /// <summary>
        /// Initializes a new instance of the NavigatorItemLite class.
        /// </summary>
        /// <param name="text">Text of the item.</param>
        /// <param name="imageIndex">Index of the item's image.</param>
        /// <param name="selImageIndex">Index of the item's selected image.</param>
        public NavigatorItemLite(string text, int imageIndex, int selImageIndex) : base(text, imageIndex, selImageIndex)
        {
            Initialize();
        }
        private void Initialize()
        {
        }

        #endregion

        #region Virtual members overriden

        /// <summary>
        /// Releases the unmanaged resources used by the component and optionally 
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; 
        /// false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // OnStyleChanged is detached from every style that was created. A style object
            // assigned to this item can be referenced elsewhere, and its event list would
            // otherwise keep a reference to this disposed item. Removal with a new delegate works
            // because delegates compare equal by target and method.
            if (_disabledStyle != null) _disabledStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
            if (_focusedStyle != null) _focusedStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
            if (_hoverStyle != null) _hoverStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
            if (_normalStyle != null) _normalStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
            if (_selectedStyle != null) _selectedStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
            if (_formatStyle != null) _formatStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);

            // The base class is disposed only after the style handlers are removed.
            base.Dispose(disposing);
        }

        #endregion
        
        #region Public properties

        /// <summary>
        /// Determines the type of the item.
        /// </summary>
        [
        Category("Behavior"), DefaultValue(NavigatorItemLiteType.Item), 
        Description("Determines the type of the item.")
        ]
        public NavigatorItemLiteType ItemType
        {
            get
            {
                return _itemType;
            }
            set
            {
                // Only a real change calls UpdateParent, so setting the current type again does
                // nothing. In ListBarItemLite, any type other than Item makes CanSelect false and
                // State fall back to the base value.
                if(_itemType != value)
                {
                    _itemType = value;
                    UpdateParent();
                }
            }
        }

        /// <summary>
        /// Gets or sets the item's panel.
        /// </summary>
        [DefaultValue(null), Browsable(false)]
        public NavigatorPanelLite Panel
        {
            get
            {
                return _panel;
            }
            set
            {
                // The handlers are detached from the old panel before the swap. Otherwise a
                // replaced panel would keep raising OnPanelSizeChanged and its input events on
                // this item and keep the item alive.
                if(_panel != null) _panel.SizeChanged -= new EventHandler(OnPanelSizeChanged);
                // UnloadPanelEvents reads _panel, so it must run before the field changes.
                // Detaching before attaching also means that assigning the same panel twice leaves
                // one subscription for each event.
                UnloadPanelEvents();
                _panel = value;
                if(_panel != null) _panel.SizeChanged += new EventHandler(OnPanelSizeChanged);
                // LoadPanelEvents reads the field that was just set, so a null panel attaches
                // nothing.
                LoadPanelEvents();
            }
        }

        /// <summary>
        /// Occurs when the panel's size changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A EventArgs that contains the event data.</param>
        protected virtual void OnPanelSizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gets or sets the drawing style of the disabled item.
        /// </summary>
        [
        Category("Style"), 
        Description("Gets or sets the drawing style of the disabled item.")
        ]
        public NavigatorItemLiteColorStyle DisabledStyle
        {
            get
            {
                // Reading the property is enough to create a default style. Code that must not
                // create one, such as ShouldSerializeDisabledStyle, checks the field instead.
                if(_disabledStyle == null)
                {
                    // SetStyle stores the new style in the field through the ref parameter and
                    // attaches OnStyleChanged, so styles created on first read also report their
                    // changes.
                    SetStyle(ref _disabledStyle, new NavigatorItemLiteColorStyle());
                }
                return _disabledStyle;
            }
            set
            {
                // Null is accepted here; the old style is detached, and the next read creates a
                // fresh default style.
                SetStyle(ref _disabledStyle, value);
            }
        }

        /// <summary>
        /// Gets or sets the drawing style of the focused item.
        /// </summary>
        [
        Category("Style"), 
        Description("Gets or sets the drawing style of the focused item.")
        ]
        public NavigatorItemLiteColorStyle FocusedStyle
        {
            get
            {
                if(_focusedStyle == null)
                {
                    SetStyle(ref _focusedStyle, new NavigatorItemLiteColorStyle());
                }
                return _focusedStyle;
            }
            set
            {
                SetStyle(ref _focusedStyle, value);
            }
        }

        /// <summary>
        /// Gets or sets the format style of the item.
        /// </summary>
        [
        Category("Style"), 
        Description("Gets or sets the format style of the item.")
        ]
        public NavigatorItemLiteFormatStyle FormatStyle
		{
			get
			{
                // FormatStyle has a different type from the color styles, so SetStyle, which takes
                // only NavigatorItemLiteColorStyle, is not used. The same lazy-create-and-attach
                // steps are written out here instead.
                if(_formatStyle == null)
                {
                    _formatStyle = new NavigatorItemLiteFormatStyle();
                    _formatStyle.StyleChanged += new StyleEventHandler(OnStyleChanged);
                    
                }
				return _formatStyle;
			}
			set
			{
				// Because the check compares references, assigning the current style object again
				// neither detaches nor attaches a handler.
				if (_formatStyle != value)
				{
					// The handler is removed from the old format style before the field is
					// replaced, so the old object stops reporting to this item.
					if(_formatStyle != null) _formatStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
					_formatStyle = value;
					if(_formatStyle != null) _formatStyle.StyleChanged += new StyleEventHandler(OnStyleChanged);
				}
			}
		}

        /// <summary>
        /// Gets or sets the drawing style of the hovered item.
        /// </summary>
        [
        Category("Style"), 
        Description("Gets or sets the drawing style of the hovered item.")
        ]
        public NavigatorItemLiteColorStyle HoverStyle
        {
            get
            {
                // Lazily created in the same way as DisabledStyle.
                if(_hoverStyle == null)
                {
                    SetStyle(ref _hoverStyle, new NavigatorItemLiteColorStyle());
                }
                return _hoverStyle;
            }
            set
            {
                SetStyle(ref _hoverStyle, value);
            }
        }

        /// <summary>
        /// Gets or sets the default drawing style of the item.
        /// </summary>
        [
        Category("Style"), 
        Description("Gets or sets the default drawing style of the item.")
        ]
        public NavigatorItemLiteColorStyle NormalStyle
        {
            get
            {
                // Lazily created in the same way as DisabledStyle.
                if(_normalStyle == null)
                {
                    SetStyle(ref _normalStyle, new NavigatorItemLiteColorStyle());
                }
                return _normalStyle;
            }
            set
            {
                SetStyle(ref _normalStyle, value);
            }
        }

        /// <summary>
        /// Gets or sets the drawing style of the selected item.
        /// </summary>
        [
        Category("Style"), 
        Description("Gets or sets the drawing style of the selected item.")
        ]
        public NavigatorItemLiteColorStyle SelectedStyle
        {
            get
            {
                // Lazily created in the same way as DisabledStyle.
                if(_selectedStyle == null)
                {
                    SetStyle(ref _selectedStyle, new NavigatorItemLiteColorStyle());
                }
                return _selectedStyle;
            }
            set
            {
                SetStyle(ref _selectedStyle, value);
            }
        }
        
        /// <summary>
        /// Determines whether the item should use style from his parent, to draw.
        /// </summary>
        [DefaultValue(true), Category("Style"), 
        Description("Determines whether the item should use style from his parent, to draw."),
        RefreshProperties(RefreshProperties.Repaint)]
        public bool StyleFromParent
        {
            get
            {
                return _styleFromParent;
            }
            set
            {
                // UpdateParent runs only when the flag actually changes, so setting the same value
                // does not update the parent again.
                if(_styleFromParent != value)
                {
                    _styleFromParent = value;

                    UpdateParent();
                }
            }
        }

        #endregion

        #region General events

        /// <summary>
        /// Loads item's panel events.
        /// </summary>
        private void LoadPanelEvents()
        {
            // Each subscription here must have a matching removal in UnloadPanelEvents, or a
            // replaced panel would keep calling this item. _panel_Paint is virtual, so the
            // delegate made here calls a subclass override.
            if(_panel != null)
            {
                _panel.Click += new EventHandler(_panel_Click);
                _panel.DoubleClick += new EventHandler(_panel_DoubleClick);
                _panel.DragDrop += new DragEventHandler(_panel_DragDrop);
                _panel.DragEnter += new DragEventHandler(_panel_DragEnter);
                _panel.DragLeave += new EventHandler(_panel_DragLeave);
                _panel.DragOver += new DragEventHandler(_panel_DragOver);
                _panel.Enter += new EventHandler(_panel_Enter);
                _panel.GotFocus += new EventHandler(_panel_GotFocus);
                _panel.KeyDown += new KeyEventHandler(_panel_KeyDown);
                _panel.KeyPress += new KeyPressEventHandler(_panel_KeyPress);
                _panel.KeyUp += new KeyEventHandler(_panel_KeyUp);
                _panel.Leave += new EventHandler(_panel_Leave);
                _panel.MouseCaptureChanged += new EventHandler(_panel_MouseCaptureChanged);
                _panel.MouseClick += new MouseEventHandler(_panel_MouseClick);
                _panel.MouseDoubleClick += new MouseEventHandler(_panel_MouseDoubleClick);
                _panel.MouseDown += new MouseEventHandler(_panel_MouseDown);
                _panel.MouseEnter += new EventHandler(_panel_MouseEnter);
                _panel.MouseHover += new EventHandler(_panel_MouseHover);
                _panel.MouseLeave += new EventHandler(_panel_MouseLeave);
                _panel.MouseMove += new MouseEventHandler(_panel_MouseMove);
                _panel.MouseUp += new MouseEventHandler(_panel_MouseUp);
                _panel.MouseWheel += new MouseEventHandler(_panel_MouseWheel);
                _panel.Paint += new PaintEventHandler(_panel_Paint);
                _panel.QueryContinueDrag += new QueryContinueDragEventHandler(_panel_QueryContinueDrag);
            }
        }

        /// <summary>
        /// Unloads item's panel events.
        /// </summary>
        private void UnloadPanelEvents()
        {
            // Runs against the old panel from the Panel setter, before the field is reassigned.
            if(_panel != null)
            {
                _panel.Click -= new EventHandler(_panel_Click);
                _panel.DoubleClick -= new EventHandler(_panel_DoubleClick);
                _panel.DragDrop -= new DragEventHandler(_panel_DragDrop);
                _panel.DragEnter -= new DragEventHandler(_panel_DragEnter);
                _panel.DragLeave -= new EventHandler(_panel_DragLeave);
                _panel.DragOver -= new DragEventHandler(_panel_DragOver);
                _panel.Enter -= new EventHandler(_panel_Enter);
                _panel.GotFocus -= new EventHandler(_panel_GotFocus);
                _panel.KeyDown -= new KeyEventHandler(_panel_KeyDown);
                _panel.KeyPress -= new KeyPressEventHandler(_panel_KeyPress);
                _panel.KeyUp -= new KeyEventHandler(_panel_KeyUp);
                _panel.Leave -= new EventHandler(_panel_Leave);
                _panel.MouseCaptureChanged -= new EventHandler(_panel_MouseCaptureChanged);
                _panel.MouseClick -= new MouseEventHandler(_panel_MouseClick);
                _panel.MouseDoubleClick -= new MouseEventHandler(_panel_MouseDoubleClick);
                _panel.MouseDown -= new MouseEventHandler(_panel_MouseDown);
                _panel.MouseEnter -= new EventHandler(_panel_MouseEnter);
                _panel.MouseHover -= new EventHandler(_panel_MouseHover);
                _panel.MouseLeave -= new EventHandler(_panel_MouseLeave);
                _panel.MouseMove -= new MouseEventHandler(_panel_MouseMove);
                _panel.MouseUp -= new MouseEventHandler(_panel_MouseUp);
                _panel.MouseWheel -= new MouseEventHandler(_panel_MouseWheel);
                _panel.Paint -= new PaintEventHandler(_panel_Paint);
                _panel.QueryContinueDrag -= new QueryContinueDragEventHandler(_panel_QueryContinueDrag);
            }
        }
        private void _panel_Click(object sender, EventArgs e)
        {
            // Each forwarding handler checks ParentBase first. After ResetParent, an item can
            // still hold a panel that raises events, and those events are then dropped.
            if(ParentBase != null)
            {
                ParentBase.CallOnClick(sender, e);
            }
        }
        private void _panel_DoubleClick(object sender, EventArgs e)
        {
            if(ParentBase != null)
            {
                ParentBase.CallOnDoubleClick(sender, e);
            }
        }
        private void _panel_DragDrop(object sender, DragEventArgs e)
        {
            // Drag positions come in screen coordinates, so they are taken straight to panel
            // coordinates. The parent therefore always receives positions relative to the panel.
            Point p = Panel.PointToClient(new Point(e.X,e.Y));
            // For example, a drop at screen point (500,300) on a panel whose client origin is at
            // screen (420,260) reaches the parent at (80,40). Data, key state, allowed effect and
            // effect are copied unchanged into a new argument object.
            DragEventArgs ev = new DragEventArgs(e.Data, e.KeyState, p.X, p.Y, e.AllowedEffect, e.Effect);
            if(ParentBase != null)
            {
                ParentBase.CallOnDragDrop(sender, ev);
            }
        }
        private void _panel_DragEnter(object sender, DragEventArgs e)
        {
            // Converted to panel coordinates in the same way as in _panel_DragDrop.
            Point p = Panel.PointToClient(new Point(e.X,e.Y));
            DragEventArgs ev = new DragEventArgs(e.Data, e.KeyState, p.X, p.Y, e.AllowedEffect, e.Effect);
            if(ParentBase != null)
            {
                ParentBase.CallOnDragEnter(sender, ev);
            }
        }
        /// <summary>
        /// DragLeave has no position, so its arguments are forwarded as received.
        /// </summary>
        private void _panel_DragLeave(object sender, EventArgs e)
        {
            if(ParentBase != null)
            {
                ParentBase.CallOnDragLeave(sender, e);
            }
        }
        private void _panel_DragOver(object sender, DragEventArgs e)
        {
            // Converted to panel coordinates in the same way as in _panel_DragDrop.
            Point p = Panel.PointToClient(new Point(e.X,e.Y));
            DragEventArgs ev = new DragEventArgs(e.Data, e.KeyState, p.X, p.Y, e.AllowedEffect, e.Effect);
            if(ParentBase != null)
            {
                ParentBase.CallOnDragOver(sender, ev);
            }
        }
        /// <summary>
        /// Enter, Leave and the key events carry no position, so their arguments reach the parent
        /// as received.
        /// </summary>
        private void _panel_Enter(object sender, EventArgs e)
        {
            if(ParentBase != null)
            {
                ParentBase.CallOnEnter(sender, e);
            }
        }
        private void _panel_GotFocus(object sender, EventArgs e)
        {
            // This handler does not forward the event. It calls Focus on ParentBase, so focus that
            // lands on the panel moves on to the owning control.
            if(ParentBase != null)
            {
                ParentBase.Focus();
            }
        }
        /// <summary>
        /// Key arguments are passed as the same object, so any Handled value the parent sets is
        /// visible to the panel's event source.
        /// </summary>
        private void _panel_KeyDown(object sender, KeyEventArgs e)
        {
            if(ParentBase != null)
            {
                ParentBase.CallOnKeyDown(sender, e);
            }
        }
        private void _panel_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(ParentBase != null)
            {
                ParentBase.CallOnKeyPress(sender, e);
            }
        }
        private void _panel_KeyUp(object sender, KeyEventArgs e)
        {
            if(ParentBase != null)
            {
                ParentBase.CallOnKeyUp(sender, e);
            }
        }
        private void _panel_Leave(object sender, EventArgs e)
        {
            if(ParentBase != null)
            {
                ParentBase.CallOnLeave(sender, e);
            }
        }
        private void _panel_MouseCaptureChanged(object sender, EventArgs e)
        {
            if(ParentBase != null)
            {
                ParentBase.CallOnMouseCaptureChanged(sender, e);
            }
        }
        private void _panel_MouseClick(object sender, MouseEventArgs e)
        {
            // The sender is cast to Control to map its client point to the screen. An event raised
            // by a sender that is not a Control would throw here.
            Control ctrl = (Control)sender;
            // For example, a sender with its client origin at screen (430,270) that reports (10,5)
            // gives screen (440,275). With the panel's client origin at screen (420,260), that
            // becomes (20,15).
            Point p = Panel.PointToClient(ctrl.PointToScreen(new Point(e.X,e.Y)));
            // Clicks, button and wheel delta are kept as they are. Only the location is moved into
            // panel coordinates, through screen coordinates from the sender.
            MouseEventArgs ev = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            if(ParentBase != null)
            {
                ParentBase.CallOnMouseClick(sender, ev);
            }
        }
        private void _panel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Control ctrl = (Control)sender;
            // Converted through the sender's screen coordinates in the same way as MouseClick.
            Point p = Panel.PointToClient(ctrl.PointToScreen(new Point(e.X,e.Y)));
            MouseEventArgs ev = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            if(ParentBase != null)
            {
                ParentBase.CallOnMouseDoubleClick(sender, ev);
            }
        }
        private void _panel_MouseDown(object sender, MouseEventArgs e)
        {
            // MouseDown arguments are forwarded as received, so their position stays in the
            // sender's client coordinates.
            if(ParentBase != null)
            {
                ParentBase.CallOnMouseDown(sender, e);
            }
        }
        private void _panel_MouseEnter(object sender, EventArgs e)
        {
            // MouseEnter, MouseHover and MouseLeave carry no position and are forwarded as
            // received.
            if(ParentBase != null)
            {
                ParentBase.CallOnMouseEnter(sender, e);
            }
        }
        private void _panel_MouseHover(object sender, EventArgs e)
        {
            if(ParentBase != null)
            {
                ParentBase.CallOnMouseHover(sender, e);
            }
        }
        private void _panel_MouseLeave(object sender, EventArgs e)
        {
            if(ParentBase != null)
            {
                ParentBase.CallOnMouseLeave(sender, e);
            }
        }
        private void _panel_MouseMove(object sender, MouseEventArgs e)
        {
            Control ctrl = (Control)sender;
            // Converted in the same way as MouseClick, so the parent sees move positions relative
            // to the panel.
            Point p = Panel.PointToClient(ctrl.PointToScreen(new Point(e.X,e.Y)));
            MouseEventArgs ev = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            if(ParentBase != null)
            {
                ParentBase.CallOnMouseMove(sender, ev);
            }
        }
        private void _panel_MouseUp(object sender, MouseEventArgs e)
        {
            Control ctrl = (Control)sender;
            // Converted in the same way as MouseClick. Delta and the click count are copied
            // unchanged.
            Point p = Panel.PointToClient(ctrl.PointToScreen(new Point(e.X,e.Y)));
            MouseEventArgs ev = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            if(ParentBase != null)
            {
                ParentBase.CallOnMouseUp(sender, ev);
            }
        }
        private void _panel_MouseWheel(object sender, MouseEventArgs e)
        {
            Control ctrl = (Control)sender;
            // Only the location is converted; the wheel Delta reaches the parent unchanged.
            Point p = Panel.PointToClient(ctrl.PointToScreen(new Point(e.X,e.Y)));
            MouseEventArgs ev = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            if(ParentBase != null)
            {
                ParentBase.CallOnMouseWheel(sender, ev);
            }
        }
        /// <summary>
        /// Provides custom painting routine for the item.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A PaintEventArgs that contains the event data.</param>
        protected virtual void _panel_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// Forwarded as the same argument object, so an Action set by the parent applies to the
        /// running drag.
        /// </summary>
        private void _panel_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if(ParentBase != null)
            {
                ParentBase.CallOnQueryContinueDrag(sender, e);
            }
        }
        #endregion

        #region Style serialization

        /// <summary>
        /// The designer finds ShouldSerializeX and ResetX by name, even when they are private.
        /// Reading the field rather than the property keeps this check from creating a style, and
        /// an untouched style is left out.
        /// </summary>
        private bool ShouldSerializeDisabledStyle()
        {
            return (_disabledStyle != null && _disabledStyle.IsStyleChanged());
        }
        private void ResetDisabledStyle()
        {
            // Goes through the property, so a style that was never created is created first and
            // then reset.
            DisabledStyle.Reset();
        }

        private bool ShouldSerializeFocusedStyle()
        {
            // Same rule as ShouldSerializeDisabledStyle: only a created style that reports
            // IsStyleChanged is serialized.
            return (_focusedStyle != null && _focusedStyle.IsStyleChanged());
        }
        private void ResetFocusedStyle()
        {
            FocusedStyle.Reset();
        }

        private bool ShouldSerializeFormatStyle()
        {
            // Same rule as ShouldSerializeDisabledStyle, applied to the format style.
            return (_formatStyle != null && _formatStyle.IsStyleChanged());
        }
        private void ResetFormatStyle()
        {
            FormatStyle.Reset();
        }

        private bool ShouldSerializeHoverStyle()
        {
            // Same rule as ShouldSerializeDisabledStyle, applied to the hover style.
            return (_hoverStyle != null && _hoverStyle.IsStyleChanged());
        }
        private void ResetHoverStyle()
        {
            HoverStyle.Reset();
        }

        private bool ShouldSerializeNormalStyle()
        {
            // Same rule as ShouldSerializeDisabledStyle, applied to the normal style.
            return (_normalStyle != null && _normalStyle.IsStyleChanged());
        }
        private void ResetNormalStyle()
        {
            NormalStyle.Reset();
        }

        private bool ShouldSerializeSelectedStyle()
        {
            // Same rule as ShouldSerializeDisabledStyle, applied to the selected style.
            return (_selectedStyle != null && _selectedStyle.IsStyleChanged());
        }
        private void ResetSelectedStyle()
        {
            SelectedStyle.Reset();
        }

        #endregion

        #region Internal and private members

        /// <summary>
        /// Method performs the main logic for changing style of the style and hooking/unhooking
        /// style events to the style class.
        /// </summary>
        /// <param name="iStyle">Reference to the style member.</param>
        /// <param name="newStyle">New style object to assign to the member.</param>
        private void SetStyle(ref NavigatorItemLiteColorStyle iStyle, NavigatorItemLiteColorStyle newStyle)
        {
            // Reference comparison means that assigning the current style again leaves its single
            // handler in place instead of adding a second one.
            if (iStyle != newStyle)
            {
                // The old style is detached before the field is overwritten through the ref
                // parameter, because after that it can no longer be reached here.
                if (iStyle != null) iStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
                iStyle = newStyle;
                // A null newStyle clears the field without attaching anything, and the property
                // getter will later create a default style.
                if (iStyle != null) iStyle.StyleChanged += new StyleEventHandler(OnStyleChanged);
            }
        }

        #endregion
    }
}
