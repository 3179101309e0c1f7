/*
 * Lets the list bar track which group or item has focus and which is selected, and paints its
 * groups and items. Focus setters raise a cancelable changing event, update the shared focus
 * fields, raise the changed event, and then pass the same object to SelectedObject. SelectedObject
 * raises BeforeSelect and AfterSelect around UpdateObjectSelection and then relays out. The style
 * properties swap style objects and move the StyleChanged subscription. The content panel's paint
 * handler refreshes the current styles, then draws groups and items either with the selected
 * group's items alone or as one flat list, depending on ExpandMode.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Drawing;
using LidorSystems.IntegralUI.Collections;
using LidorSystems.IntegralUI.Controls.Style;
using LidorSystems.IntegralUI.Style;

using QuickStart.Controls.Collections;
using QuickStart.Controls.Style;

namespace QuickStart.Controls
{
	public partial class ListBarLite : NavigatorBaseLite
	{		
		#region Public properties
		
		#region Selection-related properties
		
		/// <summary>
		/// Gets or sets the item currently has focus.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Behavior")]
			public ListBarItemLite FocusedItem
		{
			// The getter recomputes the backing field on each read. It returns the focused object
			// only when that object is an item, is visible, and is enabled (or the control is
			// design-only). Otherwise it returns null and also writes null into _focusedItem, so a
			// focused group reads back as null here.
			get	{ return _focusedItem = (_focusedObject is ListBarItemLite && IsObjectVisible(_focusedObject) && (IsObjectEnabled(_focusedObject) || IsDesignOnly())) ? (ListBarItemLite)_focusedObject : null; }
			set {
					// Assigning the same item, or an item that is hidden or disabled outside
					// design mode, is ignored without raising any event; null is always accepted
					// and clears item focus.
					if (_focusedItem != value && (value == null || (value != null && IsObjectVisible(value) && (IsObjectEnabled(value) || IsDesignOnly()))))
					{
						// A handler of the changing event can set Cancel, in which case none of
						// the focus fields change and no changed event is raised.
						ObjectCancelEventArgs e = new ObjectCancelEventArgs(value);
						OnFocusedObjectChanging(e);
						if (!e.Cancel)
						{
							// Clearing the group field keeps group focus and item focus exclusive,
							// so at most one of _focusedGroup and _focusedItem is non-null after
							// this setter.
							_focusedGroup = null;
							_focusedItem = value;
							_focusedObject = value;

							OnFocusedObjectChanged(new ObjectEventArgs(_focusedObject));
							// Focusing also tries to select the same object; SelectedObject
							// applies its own enabled and selectable checks, so focus can move
							// while selection stays where it was.
							SelectedObject = _focusedObject;
						}
					}
				}
		}

		/// <summary>
		/// Internal counterpart of FocusedItem that also accepts groups. Only ListGroupLite or
		/// ListBarItemLite values are handled, so null or any other type is ignored and cannot
		/// clear focus through this property. There is no equality check, so assigning the current
		/// object raises the changing and changed events again.
		/// </summary>
		internal object FocusedObject
		{
			get {
					return _focusedObject;
				}
			set {
					if ((value is ListGroupLite) || (value is ListBarItemLite))
					{
						ObjectCancelEventArgs e = new ObjectCancelEventArgs(value);
						OnFocusedObjectChanging(e);
						if (!e.Cancel)
						{
							if (value is ListGroupLite)
							{
								_focusedGroup = (ListGroupLite)value;
								_focusedItem = null;
								_focusedObject = value;
							}
							else if (value is ListBarItemLite)
							{
								_focusedGroup = null;
								_focusedItem = (ListBarItemLite)value;
								_focusedObject = value;
							}
							
							OnFocusedObjectChanged(new ObjectEventArgs(_focusedObject));
							SelectedObject = _focusedObject;
						}
					}
				}
		}
		
		/// <summary>
		/// Gets or sets the selected group.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Behavior")]
		public ListGroupLite SelectedGroup
		{
			get { return _selectedGroup; }
			set { 
					if (_selectedGroup != value)
					{
						// The previously selected group is recorded on the new group before
						// selection is attempted, so PrevGroup is set even if BeforeSelect cancels
						// or the group is not selectable.
						if (value != null)
							value.PrevGroup = SelectedGroup;
						SelectedObject = value;
					}
				}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Behavior")]
			public ListBarItemLite SelectedItem
		{
			get { return _selectedItem; }
			set { 
					if (_selectedItem != value)
					{
						// The previously selected item is stored on the new item before
						// SelectedObject runs its checks, so PrevItem is written whether or not
						// the selection then succeeds.
						if (value != null) 
							value.PrevItem = SelectedItem;
						SelectedObject = value;
					}
				}
		}

		/// <summary>
		/// Gets or sets the object that is currently selected in the control.
		/// </summary>
		[Description("Gets or sets the object that is currently selected in the control.")]
		[DefaultValue(null)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Behavior")]
		internal object SelectedObject
		{
			get { return _selectedObject; }
			set { 
					// Reassigning the current selection returns at once, so no BeforeSelect,
					// AfterSelect or layout pass happens.
					if (_selectedObject == value)
						return;
					
					// Null always passes and clears the selection. A non-null object must be
					// selectable and also enabled (or the base control in DesignOnly mode).
					// Anything else is dropped silently without events.
					if (value == null || (value != null && (IsObjectEnabled(value) || base.DesignOnly) && IsObjectSelectable(value)))
					{
						// suppressCallBack stays true for the whole selection change, including
						// UpdateLayout, and is reset only at the end.
						suppressCallBack = true;
						
						ObjectCancelEventArgs e = new ObjectCancelEventArgs(value);
						OnBeforeSelect(e);
						if (!e.Cancel)
						{
							// AfterSelect is raised only when the resulting selection is non-null,
							// so clearing the selection raises BeforeSelect but no AfterSelect.
							UpdateObjectSelection(value);
							if (_selectedObject != null)
								OnAfterSelect(new ObjectEventArgs(_selectedObject));
						}
						
						// The layout is refreshed even when a BeforeSelect handler cancelled the
						// change.
						UpdateLayout();
						suppressCallBack = false;
					}
				}
		}
		#endregion
		
		#region 'Group Style' category
		
		/// <summary>
		/// Gets or sets the drawing style of the disabled group.
		/// </summary>
		[Description("Gets or sets the drawing style of the disabled group.")]
		[Category("Group Style")]
		public NavigatorGroupLiteColorStyle DisabledGroupStyle
		{
			get { return _disabledGroupStyle; }
			// The color-style setters for groups, items and scroll buttons all delegate to a
			// shared helper that receives the backing field by reference.
			set { SetGroupStyle(ref _disabledGroupStyle, value); }
		}

		/// <summary>
		/// Gets or sets the drawing style of the focused group.
		/// </summary>
		[Description("Gets or sets the drawing style of the focused group.")]
		[Category("Group Style")]
		public NavigatorGroupLiteColorStyle FocusedGroupStyle
		{
			get { return _focusedGroupStyle; }
			set { SetGroupStyle(ref _focusedGroupStyle, value); }
		}

		/// <summary>
		/// Gets or sets the drawing style of the hovered group.
		/// </summary>
		[Description("Gets or sets the drawing style of the hovered group.")]
		[Category("Group Style")]
		public NavigatorGroupLiteColorStyle HoverGroupStyle
		{
			get { return _hoverGroupStyle; }
			set { SetGroupStyle(ref _hoverGroupStyle, value); }
		}

		/// <summary>
		/// Gets or sets the format style of the group.
		/// </summary>
		[Description("Gets or sets the format style of the group.")]
		[Category("Group Style")]
		public NavigatorGroupLiteFormatStyle GroupFormatStyle
		{
			get { return _groupFormatStyle; }
			set { 
					// Null is ignored, so a format style can be replaced but never removed through
					// this property.
					if (value == null) 
						return;
					
					if (_groupFormatStyle != value)
					{
						// The old style is unsubscribed before the new one is subscribed, so
						// changes to a replaced style object no longer trigger OnStyleChanged.
						// Removal works with a fresh delegate because delegates compare by target
						// and method.
						if (_groupFormatStyle != null)
							_groupFormatStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
						
						_groupFormatStyle = value;
						
						if (_groupFormatStyle != null)
							_groupFormatStyle.StyleChanged += new StyleEventHandler(OnStyleChanged);
					}
				}
		}
	
		/// <summary>
		/// Gets or sets the default drawing style of the group.
		/// </summary>
		[Description("Gets or sets the default drawing style of the group.")]
		[Category("Group Style")]
		public NavigatorGroupLiteColorStyle NormalGroupStyle
		{
			get { return _normalGroupStyle; }
			set { SetGroupStyle(ref _normalGroupStyle, value); }
		}
		
		/// <summary>
		/// Gets or sets the drawing style of selected group.
		/// </summary>
		[Description("Gets or sets the drawing style of selected group.")]
		[Category("Group Style")]
		public NavigatorGroupLiteColorStyle SelectedGroupStyle
		{
			get { return _selectedGroupStyle; }
			set { SetGroupStyle(ref _selectedGroupStyle, value); }
		}

		#endregion

		#region 'Item Style' category

		/// <summary>
		/// Gets or sets the drawing style of the disabled item.
		/// </summary>
		[Description("Gets or sets the drawing style of the disabled item.")]
		[Category("Item Style")]
		public NavigatorItemLiteColorStyle DisabledItemStyle
		{
			get { return _disabledItemStyle; }
			set { SetItemStyle(ref _disabledItemStyle, value); }
		}

		/// <summary>
		/// Gets or sets the drawing style of the focused item.
		/// </summary>
		[Description("Gets or sets the drawing style of the focused item.")]
		[Category("Item Style")]
		public NavigatorItemLiteColorStyle FocusedItemStyle
		{
			get { return _focusedObjectStyle; }
			set { SetItemStyle(ref _focusedObjectStyle, value); }
		}

		/// <summary>
		/// Gets or sets the drawing style of the hovered item.
		/// </summary>
		[Description("Gets or sets the drawing style of the hovered item.")]
		[Category("Item Style")]
		public NavigatorItemLiteColorStyle HoverItemStyle
		{
			get { return _hoverItemStyle; }
			set { SetItemStyle(ref _hoverItemStyle, value); }
		}

		/// <summary>
		/// Gets or sets the format style of the item.
		/// </summary>
		[Description("Gets or sets the format style of the item.")]
		[Category("Item Style")]
		public NavigatorItemLiteFormatStyle ItemFormatStyle
		{
			get { return _itemFormatStyle; }
			set { 
					// Same swap rule as GroupFormatStyle: null is ignored, and the StyleChanged
					// handler moves from the old object to the new one.
					if (value == null) 
						return;
					
					if (_itemFormatStyle != value)
					{
						if (_itemFormatStyle != null)
							_itemFormatStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
						
						_itemFormatStyle = value;
						
						if (_itemFormatStyle != null)
							_itemFormatStyle.StyleChanged += new StyleEventHandler(OnStyleChanged);
					}
				}
		}
		
		/// <summary>
		/// Gets or sets the default drawing style of the item.
		/// </summary>
		[Description("Gets or sets the default drawing style of the item.")]
		[Category("Item Style")]
		public NavigatorItemLiteColorStyle NormalItemStyle
		{
			get { return _normalItemStyle; }
			set { SetItemStyle(ref _normalItemStyle, value); }
		}
		
		/// <summary>
		/// Gets or sets the drawing style of selected item.
		/// </summary>
		[Description("Gets or sets the drawing style of selected item.")]
		[Category("Item Style")]
		public NavigatorItemLiteColorStyle SelectedItemStyle
		{
			get { return _selectedItemStyle; }
			set { SetItemStyle(ref _selectedItemStyle, value); }
		}

		#endregion

		#region 'Scroll Button Style' category

		/// <summary>
		/// Gets or sets the drawing style of the disabled scroll button.
		/// </summary>
		[Description("Gets or sets the drawing style of the disabled scroll button.")]
		[Category("Scroll Button Style")]
		public ButtonColorStyle DisabledScrollButtonStyle
		{
			get { return _disabledScrollButtonStyle; }
			set { SetScrollButtonStyle(ref _disabledScrollButtonStyle, value); }
		}

		/// <summary>
		/// Gets or sets the drawing style of the hovered scroll button.
		/// </summary>
		[Description("Gets or sets the drawing style of the hovered scroll button.")]
		[Category("Scroll Button Style")]
		public ButtonColorStyle HoverScrollButtonStyle
		{
			get { return _hoverScrollButtonStyle; }
			set { SetScrollButtonStyle(ref _hoverScrollButtonStyle, value); }
		}

		/// <summary>
		/// Gets or sets the format style of the scroll button.
		/// </summary>
		[Description("Gets or sets the format style of the scroll button.")]
		[Category("Scroll Button Style")]
		public ButtonFormatStyle ScrollButtonFormatStyle
		{
			get { return _scrollButtonFormatStyle; }
			set { 
					// Same swap rule as the other format styles: null is ignored, and the handler
					// is detached from the old style before it is attached to the new one.
					if (value == null) 
						return;
					
					if (_scrollButtonFormatStyle != value)
					{
						if (_scrollButtonFormatStyle != null)
							_scrollButtonFormatStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
						
						_scrollButtonFormatStyle = value;
						
						if (_scrollButtonFormatStyle != null)
							_scrollButtonFormatStyle.StyleChanged += new StyleEventHandler(OnStyleChanged);
					}
				}
		}
		
		/// <summary>
		/// Gets or sets the default drawing style of the scroll button.
		/// </summary>
		[Description("Gets or sets the default drawing style of the scroll button.")]
		[Category("Scroll Button Style")]
		public ButtonColorStyle NormalScrollButtonStyle
		{
			get { return _normalScrollButtonStyle; }
			set { SetScrollButtonStyle(ref _normalScrollButtonStyle, value); }
		}

		/// <summary>
		/// Gets or sets the drawing style of selected scroll button.
		/// </summary>
		[Description("Gets or sets the drawing style of selected scroll button.")]
		[Category("Scroll Button Style")]
		public ButtonColorStyle SelectedScrollButtonStyle
		{
			get { return _selectedScrollButtonStyle; }
			set { SetScrollButtonStyle(ref _selectedScrollButtonStyle, value); }
		}
		#endregion

		#endregion

		#region Protected methods

		protected override void _contentPanel_Paint(object sender, PaintEventArgs e)
		{
			// Painting happens only while allowPaint is zero; any other value skips the whole
			// paint, including the style refresh.
			if (allowPaint == 0)
			{
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				
				// The current color and format styles are refreshed before the empty-groups check,
				// so they are up to date even when nothing is drawn.
				UpdateColorStyle();
				UpdateFormatStyle();
				
				if (Groups.Count <= 0)
					return;
				
				// Only NavigatorExpandMode.One uses the selected-group drawing path; every other
				// mode draws the flattened list.
				switch (ExpandMode)
				{
					case NavigatorExpandMode.One:
						
						DrawGroupsOne(e.Graphics);
						
						break;
						
					default:
						
						DrawGroupsMulti(e.Graphics);
						
						break;
				}
			}
		}

		/// <summary>
		/// In One mode, this first draws the header of each visible group in collection order, then
		/// draws the selected group's items from firstVisibleItem onward. firstVisibleObject serves
		/// only as a guard here.
		/// </summary>
		private void DrawGroupsOne(Graphics g)
		{
			if (firstVisibleObject == null)
				return;
			
			// draw all categories with the position less than the position of the selected category
			
			RectangleF rect = RectangleF.Empty;
			// This is the bottom edge of the panel client area; for example, with Y 0 and Height
			// 300 it is 300. A visible group whose header top is at 310 ends the loop, and no
			// later group is considered.
			float compareValue = (panelClientRect.Y + panelClientRect.Height);
			
			for (int i = 0; i < Groups.Count; i++)
			{
				if (!Groups[i].Visible)
					continue;
				
				rect = Groups[i].HeaderRect;
				if (rect.Y > compareValue)
					break;
			
				// Each group must set the current format and color styles before drawing, because
				// DrawGroupBackground and DrawGroupContent read only those shared fields.
				UpdateCurrentGroupFormatStyle(Groups[i]);
				UpdateCurrentGroupColorStyle(Groups[i]);

				DrawGroupBackground(g, Groups[i]);

				DrawGroupContent(g, Groups[i]);
			}
			
			// draw the items of the selected group

			if (SelectedGroup == null || firstVisibleItem == null)
				return;
			
			ListBarItemLite item = null;
			// Item drawing starts at the first visible item's index within the selected group, not
			// at zero, so items scrolled above the content area are not painted.
			int startIndex = SelectedGroup.Items.IndexOf(firstVisibleItem);
			
			for (int i = startIndex; i < SelectedGroup.Items.Count; i++)
			{
				// Items stop at the bottom of the selected group's content rectangle, not at the
				// panel bottom, so nothing is drawn below that group's own area.
				compareValue = (SelectedGroup.ContentRect.Y + SelectedGroup.ContentRect.Height);
				
				rect = (RectangleF)GetObjectBounds(SelectedGroup.Items[i], true);
				if (rect.Y > compareValue)
					return;
				
				item = SelectedGroup.Items[i];

				UpdateCurrentItemFormatStyle(item);
				UpdateCurrentItemColorStyle(item);

				DrawItemBackground(g, item);
				
				// Header and Item types share the content drawing, and Separator draws a separator
				// line. Any other type gets only its background.
				switch (item.ItemType)
				{
					case NavigatorItemLiteType.Header:
					case NavigatorItemLiteType.Item:
						
						DrawItemContent(g, item);
						
						break;

					case NavigatorItemLiteType.Separator:

						DrawSeparator(g, item);

						break;
				}
			}
		}

		/// <summary>
		/// Walks CurrentList, in which groups and their items form one sequence, starting at
		/// firstVisibleObject. The walk stops at the first object that begins past the panel's far
		/// edge: the bottom edge when vertical, the right edge when horizontal.
		/// </summary>
		private void DrawGroupsMulti(Graphics g)
		{
			if (firstVisibleObject == null)
				return;
			
			bool quitLoop = false;
			Rectangle rect = Rectangle.Empty;
			int startIndex = CurrentList.IndexOf(firstVisibleObject);
			int compareValue = 0;
			
			if (Orientation == Orientation.Vertical)
				compareValue = (panelClientRect.Y + panelClientRect.Height);
			else
				compareValue = (panelClientRect.X + panelClientRect.Width);

			ListGroupLite group = null;
			ListBarItemLite item = null;

			for (int i = startIndex; i < CurrentList.Count; i++)
			{
				rect = GetObjectBounds(CurrentList[i], true);
				
				if (Orientation == Orientation.Vertical)
					quitLoop = (rect.Y > compareValue);
				else
					quitLoop = (rect.X > compareValue);
					
				if (quitLoop)
					return;

				// A group sets the shared current styles and becomes the group that later items
				// are drawn under.
				if (CurrentList[i] is ListGroupLite)
				{
					group = (ListGroupLite)CurrentList[i];

					UpdateCurrentGroupFormatStyle(group);
					UpdateCurrentGroupColorStyle(group);
					
					DrawGroupBackground(g, group);
					
					DrawGroupContent(g, group);
				}
				else if (group != null && CurrentList[i] is ListBarItemLite)
				{
					item = (ListBarItemLite)CurrentList[i];

					UpdateCurrentItemFormatStyle(item);
					UpdateCurrentItemColorStyle(item);
					
					DrawItemBackground(g, item);
					
					switch (item.ItemType)
					{
						case NavigatorItemLiteType.Header:
						case NavigatorItemLiteType.Item:
							
							DrawItemContent(g, item);
							break;

						case NavigatorItemLiteType.Separator:

							DrawSeparator(g, item);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Draws one group in layers: the content fill with the header area cut out, the header
		/// fill, the outer border, the header border, and a dotted focus frame. Groups with empty
		/// bounds, a width or height of 2 or less, or no current styles are skipped.
		/// </summary>
		private void DrawGroupBackground(Graphics g, ListGroupLite group)
		{
			if (group.Bounds.IsEmpty || group.Bounds.Width <= 2 || group.Bounds.Height <= 2 || currentGroupFormatStyle == null || currentGroupColorStyle == null)
				return;

			g.ResetClip();
			
			// draw the content region

			RectangleF rect = group.HeaderRect;
			switch (Orientation)
			{
				// The header rectangle is nudged by one pixel toward the content side before it
				// becomes the excluded region. For horizontal orientation, Y moves up 1, Width
				// shrinks by 2 and Height grows by 1; for vertical, X moves left 1, Width grows by
				// 1 and Height shrinks by 2.
				case Orientation.Horizontal:	rect.Y -= 1f; rect.Width -= 2f; rect.Height += 1f; break;
				default:						rect.X -= 1f; rect.Width += 1f; rect.Height -= 2f; break;
			}
			
			Region excludedRegion = new Region(CommonMethods.GetDrawingPath(AdjustRelativePosition(rect), currentGroupFormatStyle.BorderCornerShape, currentGroupFormatStyle.BorderCornerRadius));
			DrawGroupBackground(g, group.ContentRect, group.State, null, 0, false, excludedRegion);

			g.ResetClip();

			// draw the header background

			DrawGroupBackground(g, group.HeaderRect, group.State, GetGroupStaticImage(group.State, group.StyleFromParent, group.NormalStyle, group.HoverStyle), group.GetFadeValue(), true, null);
			
			// draw the complete border
			
			RectangleF boundsRect = AdjustRelativePosition((RectangleF)group.Bounds);
			// The width and height are reduced by one because a GDI+ outline drawn at width w
			// covers w + 1 pixels, so the right and bottom border lines stay inside the bounds.
			boundsRect.Width -= 1;
			boundsRect.Height -= 1;

			// With no header border color, the exclusion is dropped and the outer border is drawn
			// around the header as well. Otherwise the outer border skips the header region and
			// the header border below draws that part.
			if (currentGroupColorStyle.HeaderBorderColor == Color.Empty)
			{
				excludedRegion.Dispose();
				excludedRegion = null;
			}
			
			CommonMethods.DrawBorder(g, boundsRect, currentGroupFormatStyle.BorderCornerShape, currentGroupFormatStyle.BorderVisibility, currentGroupFormatStyle.BorderLineStyle, currentGroupFormatStyle.BorderCornerRadius, currentGroupColorStyle.BorderColor, excludedRegion);
			if (excludedRegion != null)
				excludedRegion.Dispose();
			
			g.ResetClip();

			// draw the header border
			
			boundsRect = AdjustRelativePosition(group.HeaderRect);
			boundsRect.Width -= 1;
			boundsRect.Height -= 1;
	
			CommonMethods.DrawBorder(g, boundsRect, currentGroupFormatStyle.BorderCornerShape, currentGroupFormatStyle.BorderVisibility, currentGroupFormatStyle.BorderLineStyle, currentGroupFormatStyle.BorderCornerRadius, currentGroupColorStyle.HeaderBorderColor, null);
			
			// draw the focus border
			
			if (group.Focused)
			{
				boundsRect = AdjustRelativePosition(group.HeaderRect);
				boundsRect.Width -= 1;
				boundsRect.Height -= 1;
	
				// The focus frame sits one pixel inside the header border. It always uses a dotted
				// line and the control-level FocusFrameColor, not a group color.
				boundsRect.Inflate(-1, -1);
	
				CommonMethods.DrawBorder(g, boundsRect, currentGroupFormatStyle.BorderCornerShape, currentGroupFormatStyle.BorderVisibility, LineStyle.Dots, currentGroupFormatStyle.BorderCornerRadius, currentColorStyle.FocusFrameColor, null);
			}
		}

		/// <summary>
		/// Fills one rectangle with either the header image or the header or content colors. The
		/// rectangle is converted with AdjustRelativePosition here, so callers pass unadjusted
		/// group rectangles.
		/// </summary>
		protected void DrawGroupBackground(Graphics g, RectangleF rect, ObjectState state, Image staticImage, int fadeValue, bool header, Region excRegion)
		{
			rect = AdjustRelativePosition(rect);

			// is drawing image

			if (header && currentGroupColorStyle.HeaderBackImage != null)
			{
				// With alpha fading on a hovered or focused header, the static image is drawn
				// fully opaque and the header image is drawn over it at fadeValue, which
				// cross-fades the two. Otherwise the header image alone is drawn at the alpha
				// derived from Transparency.
				if (base.FadingEffect == FadingEffect.Alpha && (state == ObjectState.Hover || state == ObjectState.Focused))
				{
					CommonMethods.DrawBackground(g, rect, staticImage, currentGroupFormatStyle.BorderCornerShape, currentGroupFormatStyle.BorderCornerRadius, 255, excRegion);
					CommonMethods.DrawBackground(g, rect, currentGroupColorStyle.HeaderBackImage, currentGroupFormatStyle.BorderCornerShape, currentGroupFormatStyle.BorderCornerRadius, fadeValue, excRegion);
				}
				else
					CommonMethods.DrawBackground(g, rect, currentGroupColorStyle.HeaderBackImage, currentGroupFormatStyle.BorderCornerShape, currentGroupFormatStyle.BorderCornerRadius, CommonMethods.GetAlphaValue(currentGroupColorStyle.Transparency), excRegion);
					
				return;
			}

			// is drawing colors

			Color color1 = currentGroupColorStyle.BackColor;
			Color color2 = currentGroupColorStyle.BackFadeColor;
			
			if (header)
			{
				color1 = currentGroupColorStyle.HeaderBackColor;
				color2 = currentGroupColorStyle.HeaderBackFadeColor;
			}
			
			Brush brush1 = null;

			// A solid brush is used when both colors match or FillStyle is Solid. Otherwise the
			// gradient is built on the rectangle grown by one pixel on each side, so the tiled
			// gradient does not wrap at the fill's edges.
			if (color1 == color2 || currentGroupColorStyle.FillStyle == FillStyle.Solid)
				brush1 = new SolidBrush(color1);
			else
			{
				RectangleF rect1 = rect;
				rect1.Inflate(1, 1);
				
				// For content with a rounded bottom corner, the gradient area is extended upward
				// by the radius, just as the fill rectangle is in the vertical case below. For
				// example, Y 99 and Height 52 after inflating become Y 95 and Height 56 with
				// radius 4.
				if (!header && (currentGroupFormatStyle.BorderCornerShape.BottomLeft != CornerShape.Square || currentGroupFormatStyle.BorderCornerShape.BottomRight != CornerShape.Square))
				{
					rect1.Y -= currentGroupFormatStyle.BorderCornerRadius;
					rect1.Height += currentGroupFormatStyle.BorderCornerRadius;
				}
				
				brush1 = new LinearGradientBrush(rect1, color1, color2, CommonMethods.GetGradientAngle(currentGroupColorStyle.FillStyle), false);
			}

			rect.Width -= 1;
			rect.Height -= 1;
			
			if (header)
				CommonMethods.DrawBackground(g, rect, brush1, currentGroupFormatStyle.BorderCornerShape, currentGroupFormatStyle.BorderCornerRadius, excRegion);
			else
			{
				// The corner shape is cloned so that squaring the corners next to the header does
				// not change the shared format style.
				BorderCornerShape shape = ((BorderCornerShape)currentGroupFormatStyle.BorderCornerShape.Clone());

				switch (Orientation)
				{
					case Orientation.Horizontal: 
						
						shape.TopLeft = CornerShape.Square;
						shape.BottomLeft = CornerShape.Square;

						// The content fill is pulled under the header, by the corner radius when
						// the far corners are rounded and by one pixel otherwise, so no gap shows
						// between header and content. For example, with radius 5 and X 40, X
						// becomes 35 and Width grows by 5.
						if (currentGroupFormatStyle.BorderCornerShape.TopRight != CornerShape.Square || currentGroupFormatStyle.BorderCornerShape.BottomRight != CornerShape.Square)
						{
							rect.X -= currentGroupFormatStyle.BorderCornerRadius;
							rect.Width += currentGroupFormatStyle.BorderCornerRadius;
						}
						else
						{
							rect.X -= 1;
							rect.Width += 1;
						}
						
						break;
					
					 default:
					 
						shape.TopLeft = CornerShape.Square;
						shape.TopRight = CornerShape.Square;
					 
						if (currentGroupFormatStyle.BorderCornerShape.BottomLeft != CornerShape.Square || currentGroupFormatStyle.BorderCornerShape.BottomRight != CornerShape.Square)
						{
							rect.Y -= currentGroupFormatStyle.BorderCornerRadius;
							rect.Height += currentGroupFormatStyle.BorderCornerRadius;
						}
						else
						{
							rect.Y -= 1;
							rect.Height += 1;
						}
				
						break;
				}			

				CommonMethods.DrawBackground(g, rect, brush1, shape, currentGroupFormatStyle.BorderCornerRadius, null);
			}

			// Both branches above create a new brush, so it is disposed here; the image branch
			// returns before any brush exists.
			brush1.Dispose();
		}

		/// <summary>
		/// Draws a group's image and then its text with the current group styles, using the same
		/// size and style guard as the background drawing.
		/// </summary>
		private void DrawGroupContent(Graphics g, ListGroupLite group)
		{
			if (group.Bounds.IsEmpty || group.Bounds.Width <= 2 || group.Bounds.Height <= 2 || currentGroupFormatStyle == null || currentGroupColorStyle == null)
				return;

			g.ResetClip();

			// draw the image
			
			bool needToDisposeImage = false;
			
			Image image = GetObjectImage(group);
			
			if (image == null)
			{
				// When the group has no direct image, the image is taken from the list lookup and
				// marked for disposal after it is drawn. An image from GetObjectImage is not
				// disposed here.
				image = GetObjectImageFromList(group);
				needToDisposeImage = true;
			}
			
			if (image != null)
			{
				CommonMethods.DrawImage(g, AdjustRelativePosition(group.ImageRect), image, CommonMethods.GetAlphaValue(currentGroupColorStyle.Transparency));

				if (needToDisposeImage)
					image.Dispose();
			}

			// draw the text
			
			if (string.IsNullOrEmpty(group.Text)) 
				return;
			
			// Text is skipped when the text rectangle is 2 pixels or less in either dimension, as
			// well as when the text is empty.
			if (group.TextRect.Width <= 2f || group.TextRect.Height <= 2f) 
				return;

			TextStyle textStyle = new TextStyle();

			textStyle.Alignment = currentGroupFormatStyle.TextAlign;
			textStyle.TextColor = currentGroupColorStyle.TextColor;
			textStyle.Font = currentGroupFormatStyle.Font;
			textStyle.ShadowColor = currentGroupColorStyle.TextShadowColor;
			textStyle.Rendering = currentGroupFormatStyle.TextRendering;
			
			// The only difference between the orientations is the final DrawText flag, which is
			// true for horizontal and false otherwise.
			switch (Orientation)
			{
				case Orientation.Horizontal:	CommonMethods.DrawText(g, group.Text, AdjustRelativePosition(group.TextRect), Point.Empty, textStyle, true); break;
				default:						CommonMethods.DrawText(g, group.Text, AdjustRelativePosition(group.TextRect), Point.Empty, textStyle, false); break;
			}
		}

		#endregion
	}
}
