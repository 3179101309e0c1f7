using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using QuickStart.Controls.Style;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Style;

namespace QuickStart.Controls
{
	/// <summary>
	/// A group of the navigator that hosts a content panel.
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
public class NavigatorGroupLite : NavigatorBaseLiteObject
	{
		// Define fields *******************************************************
		private ImageList _imageList;
		private ContentPanel _contentPanel;

		private NavigatorGroupLiteColorStyle _disabledStyle = null;
		private NavigatorGroupLiteColorStyle _focusedStyle = null;
		private NavigatorGroupLiteFormatStyle _formatStyle = null;
		private NavigatorGroupLiteColorStyle _hoverStyle = null;
		private NavigatorGroupLiteColorStyle _normalStyle = null;
		private NavigatorGroupLiteColorStyle _selectedStyle = null;

		protected RectangleF _headerRect = RectangleF.Empty;

		private bool _styleFromParent = true;
		
		// Define the constructors ***********************************************/
		public NavigatorGroupLite()
		: base()
		{
			// Every constructor ends in Initialize, so the content panel and its forwarding
			// handlers exist before any property can be used.
			Initialize();
		}

		public NavigatorGroupLite(string text)
		: base(text)
		{
			Initialize();
		}

		public NavigatorGroupLite(string text, int imageIndex, int selImageIndex)
		: base(text, imageIndex, selImageIndex)
		{
			Initialize();
		}

		/// <summary>
		/// Initialize all of the controls being used.
		/// </summary>
		private void Initialize()
		{
			// Create a new instance of the ContentPanel.
			_contentPanel = new ContentPanel();
			// Set its stop property.
			_contentPanel.TabStop = false;
			// Add panel's events.
			LoadContentPanelEvents();
		}

		/// <summary>
		/// Release resources depected by object.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The panel's events are unhooked before disposal so that it stops forwarding input to
			// the parent. This relies on _contentPanel being non-null, which every constructor
			// guarantees through Initialize.
			UnloadContentPanelEvents();

			// Each style may still be null if it was never read or assigned, so every unsubscribe
			// is guarded.
			if (_disabledStyle != null)
				_disabledStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
			if (_focusedStyle != null)
				_focusedStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
			if (_hoverStyle != null)
				_hoverStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
			if (_normalStyle != null)
				_normalStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
			if (_selectedStyle != null)
				_selectedStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
			if (_formatStyle != null)
				_formatStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);

			// The base disposal runs last, after all handlers on this object have been removed.
			base.Dispose (disposing);
		}
		
		// Define the properties ***********************************************/
		/// <summary>
		/// Description of the ImageList.
		/// </summary>
		[
		Category("Appearance"), 
		DefaultValue(null), 
		Description("Defines the image list for contained items in the group.")
		]
		public ImageList ImageList
		{
			get {return _imageList;}
			set 
			{
				// The parent is only told to update when a different list is assigned. Setting
				// null counts as a change if a list was set before.
				if (_imageList != value)
				{
					_imageList = value;
					UpdateParent();
				}
			}
		}
		
		/// <summary>
		/// Gets the content panel.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ContentPanel ContentPanel {
			get {return _contentPanel;}
		}

		/// <summary>
		/// Gets the header's area.
		/// </summary>
		[Browsable(false)]
		public RectangleF HeaderRect {
			get {return _headerRect;}
		}

		/// <summary>
		/// Gets or sets the drawing style of the disabled group.
		/// </summary>
		[
		Category("Style"),
		Description("Gets or sets the drawing style of the disabled group.")
		]
		public NavigatorGroupLiteColorStyle DisabledStyle
		{
			get 
			{
				// The style is created lazily and hooked to OnStyleChanged through SetStyle. This
				// means reading the property always returns a non-null style whose changes reach
				// this group.
				if (_disabledStyle == null)
					SetStyle(ref _disabledStyle, new NavigatorGroupLiteColorStyle());
				return _disabledStyle;
			}

			set { SetStyle(ref _disabledStyle, value); }
		}

		/// <summary>
		/// Gets or sets the drawing style of the focused group.
		/// </summary>
		[
		Category("Style"),
		Description("Gets or sets the drawing style of the focused group.")
		]
		public NavigatorGroupLiteColorStyle FocusedStyle
		{
			get 
			{
				if (_focusedStyle == null)
					SetStyle(ref _focusedStyle, new NavigatorGroupLiteColorStyle());
				return _focusedStyle;
			}

			set { SetStyle(ref _focusedStyle, value); }
		}

		/// <summary>
		/// Gets or sets the format style of the group.
		/// </summary>
		[
		Category("Style"),
		Description("Gets or sets the format style of the group.")
		]
		public NavigatorGroupLiteFormatStyle FormatStyle
		{
			get 
			{
				if (_formatStyle == null)
				{
					// FormatStyle has a different type, so it cannot go through SetStyle. It
					// repeats the same unhook, swap and hook steps inline.
					_formatStyle = new NavigatorGroupLiteFormatStyle();
					_formatStyle.StyleChanged += new StyleEventHandler(OnStyleChanged);
				}
				return _formatStyle;
			}

			set
			{
				// Assigning the same instance again is a no-op, so the handler is never attached
				// twice.
				if (_formatStyle != value)
				{
					if (_formatStyle != null)
						_formatStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
					_formatStyle = value;
					if (_formatStyle != null)
						_formatStyle.StyleChanged += new StyleEventHandler(OnStyleChanged);
				}
			}
		}

		/// <summary>
		/// Gets or sets the drawing style of the hovered group.
		/// </summary>
		[
		Category("Style"),
		Description("Gets or sets the drawing style of the hovered group.")
		]
		public NavigatorGroupLiteColorStyle HoverStyle
		{
			get 
			{
				if (_hoverStyle == null)
					SetStyle(ref _hoverStyle, new NavigatorGroupLiteColorStyle());
				return _hoverStyle;
			}

			set { SetStyle(ref _hoverStyle, value); }
		}

		/// <summary>
		/// Gets or sets the default drawing style of the group.
		/// </summary>
		[
		Category("Style"),
		Description("Gets or sets the default drawing style of the group.")
		]
		public NavigatorGroupLiteColorStyle NormalStyle
		{
			get 
			{
				if (_normalStyle == null)
					SetStyle(ref _normalStyle, new NavigatorGroupLiteColorStyle());
				return _normalStyle;
			}

			set { SetStyle(ref _normalStyle, value); }
		}

		/// <summary>
		/// Gets or sets the drawing style of the selected group.
		/// </summary>
		[
		Category("Style"),
		Description("Gets or sets the drawing style of the selected group.")
		]
		public NavigatorGroupLiteColorStyle SelectedStyle
		{
			get 
			{
				if (_selectedStyle == null)
					SetStyle(ref _selectedStyle, new NavigatorGroupLiteColorStyle());
				return _selectedStyle;
			}

			set { SetStyle(ref _selectedStyle, value); }
		}

		/// <summary>
		/// Determines whether the group should use style from his parent, to draw.
		/// </summary>
		[
		Category("Style"),
		DefaultValue(true),
		RefreshProperties(RefreshProperties.Repaint),
		Description("Determines whether the group should use style from his parent, to draw.")
		]
		public bool StyleFromParent
		{
			get { return _styleFromParent; }
			set 
			{
				// Changing this flag updates the parent, so the group draws with the other style.
				if (_styleFromParent != value)
				{
					_styleFromParent = value;
					UpdateParent();
				}
			}
		}

		/// <summary>
		/// Link events from content panel.
		/// </summary>
		private void LoadContentPanelEvents()
		{
			// Each handler added here has a matching removal in UnloadContentPanelEvents, so both
			// lists must be kept in step.
			_contentPanel.Click += new EventHandler(_contentPanel_Click);
			_contentPanel.DoubleClick += new EventHandler(_contentPanel_DoubleClick);
			_contentPanel.DragDrop += new System.Windows.Forms.DragEventHandler(_contentPanel_DragDrop);
			_contentPanel.DragEnter += new System.Windows.Forms.DragEventHandler(_contentPanel_DragEnter);
			_contentPanel.DragLeave += new System.EventHandler(_contentPanel_DragLeave);
			_contentPanel.DragOver += new System.Windows.Forms.DragEventHandler(_contentPanel_DragOver);
			_contentPanel.Enter += new System.EventHandler(_contentPanel_Enter);
			_contentPanel.GotFocus += new System.EventHandler(_contentPanel_GotFocus);
			_contentPanel.KeyDown += new System.Windows.Forms.KeyEventHandler(_contentPanel_KeyDown);
			_contentPanel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(_contentPanel_KeyPress);
			_contentPanel.KeyUp += new System.Windows.Forms.KeyEventHandler(_contentPanel_KeyUp);
			_contentPanel.Leave += new System.EventHandler(_contentPanel_Leave);
			_contentPanel.MouseCaptureChanged += new System.EventHandler(_contentPanel_MouseCaptureChanged);
			_contentPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(_contentPanel_MouseClick);
			_contentPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(_contentPanel_MouseDoubleClick);
			_contentPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(_contentPanel_MouseDown);
			_contentPanel.MouseEnter += new System.EventHandler(_contentPanel_MouseEnter);
			_contentPanel.MouseHover += new System.EventHandler(_contentPanel_MouseHover);
			_contentPanel.MouseLeave += new System.EventHandler(_contentPanel_MouseLeave);
			_contentPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(_contentPanel_MouseMove);
			_contentPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(_contentPanel_MouseUp);
			_contentPanel.MouseWheel += new System.Windows.Forms.MouseEventHandler(_contentPanel_MouseWheel);
			_contentPanel.Paint += new System.Windows.Forms.PaintEventHandler(_contentPanel_Paint);
			_contentPanel.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(_contentPanel_QueryContinueDrag);
		}

		/// <summary>
		/// Unlink events from content panel.
		/// </summary>
		private void UnloadContentPanelEvents()
		{
			_contentPanel.Click -= new EventHandler(_contentPanel_Click);
			_contentPanel.DoubleClick -= new EventHandler(_contentPanel_DoubleClick);
			_contentPanel.DragDrop -= new System.Windows.Forms.DragEventHandler(_contentPanel_DragDrop);
			_contentPanel.DragEnter -= new System.Windows.Forms.DragEventHandler(_contentPanel_DragEnter);
			_contentPanel.DragLeave -= new System.EventHandler(_contentPanel_DragLeave);
			_contentPanel.DragOver -= new System.Windows.Forms.DragEventHandler(_contentPanel_DragOver);
			_contentPanel.Enter -= new System.EventHandler(_contentPanel_Enter);
			_contentPanel.GotFocus -= new System.EventHandler(_contentPanel_GotFocus);
			_contentPanel.KeyDown -= new System.Windows.Forms.KeyEventHandler(_contentPanel_KeyDown);
			_contentPanel.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(_contentPanel_KeyPress);
			_contentPanel.KeyUp -= new System.Windows.Forms.KeyEventHandler(_contentPanel_KeyUp);
			_contentPanel.Leave -= new System.EventHandler(_contentPanel_Leave);
			_contentPanel.MouseCaptureChanged -= new System.EventHandler(_contentPanel_MouseCaptureChanged);
			_contentPanel.MouseClick -= new System.Windows.Forms.MouseEventHandler(_contentPanel_MouseClick);
			_contentPanel.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(_contentPanel_MouseDoubleClick);
			_contentPanel.MouseDown -= new System.Windows.Forms.MouseEventHandler(_contentPanel_MouseDown);
			_contentPanel.MouseEnter -= new System.EventHandler(_contentPanel_MouseEnter);
			_contentPanel.MouseHover -= new System.EventHandler(_contentPanel_MouseHover);
			_contentPanel.MouseLeave -= new System.EventHandler(_contentPanel_MouseLeave);
			_contentPanel.MouseMove -= new System.Windows.Forms.MouseEventHandler(_contentPanel_MouseMove);
			_contentPanel.MouseUp -= new System.Windows.Forms.MouseEventHandler(_contentPanel_MouseUp);
			_contentPanel.MouseWheel -= new System.Windows.Forms.MouseEventHandler(_contentPanel_MouseWheel);
			_contentPanel.Paint -= new System.Windows.Forms.PaintEventHandler(_contentPanel_Paint);
			_contentPanel.QueryContinueDrag -= new System.Windows.Forms.QueryContinueDragEventHandler(_contentPanel_QueryContinueDrag);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_Click(object sender, EventArgs e)
		{
			// Every forwarder checks ParentBase first, so a group that is not attached to a bar
			// simply drops the input.
			if (ParentBase != null)
				ParentBase.CallOnClick(sender, e);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_DoubleClick(object sender, EventArgs e)
		{
			if (ParentBase != null)
				ParentBase.CallOnDoubleClick(sender, e);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Convert coordinate.
			// Drag positions come in screen coordinates, so they go straight into ContentPanel's
			// client space and the parent receives coordinates in the panel's frame.
			Point pt = ContentPanel.PointToClient(new Point(e.X, e.Y));
			// Create new argumentss.
			System.Windows.Forms.DragEventArgs ea = new System.Windows.Forms.DragEventArgs(e.Data, e.KeyState, pt.X, pt.Y, e.AllowedEffect, e.Effect);
			if (ParentBase != null)
				ParentBase.CallOnDragDrop(sender, ea);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Convert coordinate.
			Point pt = ContentPanel.PointToClient(new Point(e.X, e.Y));
			// Create new argumentss.
			System.Windows.Forms.DragEventArgs ea = new System.Windows.Forms.DragEventArgs(e.Data, e.KeyState, pt.X, pt.Y, e.AllowedEffect, e.Effect);
			if (ParentBase != null)
				ParentBase.CallOnDragEnter(sender, ea);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_DragLeave(object sender, EventArgs e)
		{
			if (ParentBase != null)
				ParentBase.CallOnDragLeave(sender, e);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Convert coordinate.
			Point pt = ContentPanel.PointToClient(new Point(e.X, e.Y));
			// Create new argumentss.
			System.Windows.Forms.DragEventArgs ea = new System.Windows.Forms.DragEventArgs(e.Data, e.KeyState, pt.X, pt.Y, e.AllowedEffect, e.Effect);
			if (ParentBase != null)
				ParentBase.CallOnDragOver(sender, ea);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_Enter(object sender, EventArgs e)
		{
			if (ParentBase != null)
				ParentBase.CallOnEnter(sender, e);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_GotFocus(object sender, EventArgs e)
		{
			// The parent takes focus instead of the panel, which pulls keyboard focus off the
			// content panel as soon as it gets it.
			if (ParentBase != null)
				ParentBase.Focus();
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (ParentBase != null)
				ParentBase.CallOnKeyDown(sender, e);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (ParentBase != null)
				ParentBase.CallOnKeyPress(sender, e);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (ParentBase != null)
				ParentBase.CallOnKeyUp(sender, e);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_Leave(object sender, EventArgs e)
		{
			if (ParentBase != null)
				ParentBase.CallOnLeave(sender, e);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_MouseCaptureChanged(object sender, EventArgs e)
		{
			if (ParentBase != null)
				ParentBase.CallOnMouseCaptureChanged(sender, e);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Convert coordinate.
			Control ctrl = (Control)sender;
			Point pt = ContentPanel.PointToClient(ctrl.PointToScreen(new Point(e.X, e.Y)));
			// Create new argumentss.
			System.Windows.Forms.MouseEventArgs ea = new System.Windows.Forms.MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
			if (ParentBase != null)
				ParentBase.CallOnMouseClick(sender, ea);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Convert coordinate.
			Control ctrl = (Control)sender;
			Point pt = ContentPanel.PointToClient(ctrl.PointToScreen(new Point(e.X, e.Y)));
			// Create new argumentss.
			System.Windows.Forms.MouseEventArgs ea = new System.Windows.Forms.MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
			if (ParentBase != null)
				ParentBase.CallOnMouseDoubleClick(sender, ea);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// MouseDown is passed on without coordinate conversion, unlike MouseUp, MouseMove and
			// the click events, so the parent gets the sender's own client coordinates here.
			if (ParentBase != null)
				ParentBase.CallOnMouseDown(sender, e);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_MouseEnter(object sender, EventArgs e)
		{
			if (ParentBase != null)
				ParentBase.CallOnMouseEnter(sender, e);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_MouseHover(object sender, EventArgs e)
		{
			if (ParentBase != null)
				ParentBase.CallOnMouseHover(sender, e);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_MouseLeave(object sender, EventArgs e)
		{
			if (ParentBase != null)
				ParentBase.CallOnMouseLeave(sender, e);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Convert coordinate.
			Control ctrl = (Control)sender;
			Point pt = ContentPanel.PointToClient(ctrl.PointToScreen(new Point(e.X, e.Y)));
			// Create new argumentss.
			System.Windows.Forms.MouseEventArgs ea = new System.Windows.Forms.MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
			if (ParentBase != null)
				ParentBase.CallOnMouseMove(sender, ea);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Convert coordinate.
			Control ctrl = (Control)sender;
			Point pt = ContentPanel.PointToClient(ctrl.PointToScreen(new Point(e.X, e.Y)));
			// Create new argumentss.
			System.Windows.Forms.MouseEventArgs ea = new System.Windows.Forms.MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
			if (ParentBase != null)
				ParentBase.CallOnMouseUp(sender, ea);
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Convert coordinate.
			Control ctrl = (Control)sender;
			Point pt = ContentPanel.PointToClient(ctrl.PointToScreen(new Point(e.X, e.Y)));
			// Create new argumentss.
			System.Windows.Forms.MouseEventArgs ea = new System.Windows.Forms.MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
			if (ParentBase != null)
				ParentBase.CallOnMouseWheel(sender, ea);
		}

		/// <summary>
		/// This virtual handler does nothing here. Derived groups can override it to draw on the
		/// content panel.
		/// </summary>
		protected virtual void _contentPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		/// <summary>
		/// Re-dispatch event.
		/// </summary>
		private void _contentPanel_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
		{
			if (ParentBase != null)
				ParentBase.CallOnQueryContinueDrag(sender, e);
		}

		/// <summary>
		/// The owning bar sets the header area through this method. The group itself never computes
		/// it.
		/// </summary>
		internal void SetHeaderRect(RectangleF rect)
		{
			_headerRect = rect;
		}

		/// <summary>
		/// Return if DisabledStyle need to be serialized.
		/// </summary>
		/// <returns></returns>
		private bool ShouldSerializeDisabledStyle()
		{
			// Only a style that was created and then changed gets serialized. If the style was
			// never read, it stays null and nothing is written.
			return (_disabledStyle != null) ? _disabledStyle.IsStyleChanged():(false);
		}

		/// <summary>
		/// Reset style.
		/// </summary>
		private void ResetDisabledStyle()
		{
			// This goes through the property rather than the field, so resetting creates the style
			// first if it does not exist yet.
			DisabledStyle.Reset();
		}

		/// <summary>
		/// Return if FocusedStyle need to be serialized.
		/// </summary>
		/// <returns></returns>
		private bool ShouldSerializeFocusedStyle()
		{
			return (_focusedStyle != null) ? _focusedStyle.IsStyleChanged():(false);
		}

		/// <summary>
		/// Reset style.
		/// </summary>
		private void ResetFocusedStyle()
		{
			FocusedStyle.Reset();
		}

		/// <summary>
		/// Return if FormatStyle need to be serialized.
		/// </summary>
		/// <returns></returns>
		private bool ShouldSerializeFormatStyle()
		{
			return (_formatStyle != null) ? _formatStyle.IsStyleChanged():(false);
		}

		/// <summary>
		/// Reset style.
		/// </summary>
		private void ResetFormatStyle()
		{
			FormatStyle.Reset();
		}

		/// <summary>
		/// Return if HoverStyle need to be serialized.
		/// </summary>
		/// <returns></returns>
		private bool ShouldSerializeHoverStyle()
		{
			return (_hoverStyle != null) ? _hoverStyle.IsStyleChanged():(false);
		}

		/// <summary>
		/// Reset style.
		/// </summary>
		private void ResetHoverStyle()
		{
			HoverStyle.Reset();
		}

		/// <summary>
		/// Return if NormalStyle need to be serialized.
		/// </summary>
		/// <returns></returns>
		private bool ShouldSerializeNormalStyle()
		{
			return (_normalStyle != null) ? _normalStyle.IsStyleChanged():(false);
		}

		/// <summary>
		/// Reset style.
		/// </summary>
		private void ResetNormalStyle()
		{
			NormalStyle.Reset();
		}

		/// <summary>
		/// Return if SelectedStyle need to be serialized.
		/// </summary>
		/// <returns></returns>
		private bool ShouldSerializeSelectedStyle()
		{
			return (_selectedStyle != null) ? _selectedStyle.IsStyleChanged():(false);
		}

		/// <summary>
		/// Reset style.
		/// </summary>
		private void ResetSelectedStyle()
		{
			SelectedStyle.Reset();
		}

		/// <summary>
		/// Set the next style.
		/// </summary>
		/// <param name="iStyle">Style that will be changed.</param>
		/// <param name="newStyle">The new style.</param>
		private void SetStyle(ref NavigatorGroupLiteColorStyle iStyle, NavigatorGroupLiteColorStyle newStyle)
		{
			// Events are detached from the old style before the swap and attached to the new one
			// after it, so a replaced style can no longer raise OnStyleChanged on this group.
			// Passing the same instance leaves the subscriptions unchanged, which avoids attaching
			// the handler twice.
			if (iStyle != newStyle)
			{
				if (iStyle != null)
					iStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
				// The field is updated through ref, which is why each color style getter and
				// setter hands in its own backing field.
				iStyle = newStyle;
				// Null is allowed and clears the style. The next get then builds a fresh default
				// style and subscribes to it.
				if (iStyle != null)
					iStyle.StyleChanged += new StyleEventHandler(OnStyleChanged);
			}
		}
	}
}
