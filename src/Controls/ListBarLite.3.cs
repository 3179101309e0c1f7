/*
 * Draws the list bar's items, separators and scroll buttons, raises the control's group and item
 * events, and keeps selection, focus and layout in step with group and item collection changes.
 * Each drawing method reads the shared currentItemFormatStyle and currentItemColorStyle and does
 * nothing if either is null. Collection handlers call GroupChanging before a change, and its
 * result becomes the collection's Cancel flag. They call GroupChanged afterwards to move selection
 * and focus and to call UpdateLayout. The scroll buttons step once on Click, and repeat through
 * scrollTimer between MouseDown and MouseUp.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using LidorSystems.IntegralUI.Collections;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Controls;
using LidorSystems.IntegralUI.Drawing;
using LidorSystems.IntegralUI.Style;
using QuickStart.Controls.Collections;

using Button = LidorSystems.IntegralUI.Controls.Button;

namespace QuickStart.Controls
{
	public partial class ListBarLite : NavigatorBaseLite
	{
        #region Members

        #region Private methods
        #region Draw

        /// <summary>
        /// Items whose bounds are empty or at most 2 pixels in either dimension are skipped. In
        /// ExpandMode.One with a selected group, drawing is clipped to that group's content rect,
        /// and excRegion is built and passed to every fill and border call below. Separator items
        /// get a trailing line instead of a fill. Other items get a fill, a border and, when
        /// focused, a dotted focus frame.
        /// </summary>
        private void DrawItemBackground( Graphics g, ListBarItemLite item )
		{
			if( item.Bounds.IsEmpty || item.Bounds.Width <= 2 || item.Bounds.Height <= 2 )
				return;
			if( currentItemFormatStyle == null || currentItemColorStyle == null )
				return;

            // Clears any clip left by an earlier item before this item's clip is set.
            g.ResetClip();
	
			Region excRegion = null;	

			if( ExpandMode == NavigatorExpandMode.One && SelectedGroup != null )
			{
				RectangleF r = SelectedGroup.ContentRect;
				// Shrinks the clip by one pixel per side; a content rect of (10,20,100,200) clips
				// to (11,21,98,198).
				r.Inflate( (int)-1, (int)-1 );
				g.SetClip( r );

				r = SelectedGroup.ContentRect;
				if( Orientation == Orientation.Horizontal )
				{
					r.X = (float)panelClientRect.X;
					// The first excluded strip runs from the panel's left edge to the content
					// rect's left edge; with panelClientRect.X 0 and ContentRect.X 30, the strip
					// is X 0, width 30.
					r.Width = SelectedGroup.ContentRect.X - panelClientRect.X;
					excRegion = new Region( r );
	
					r = SelectedGroup.ContentRect;
					// The second strip is 2 pixels wide and straddles the content rect's right
					// edge; with X 30 and width 100 it covers X 129 to 131.
					r.X = r.X + r.Width - 1;
					r.Width = 2;
					excRegion.Union( r );
				}
				else
				{
					r.Y = (float)panelClientRect.Y;
					r.Height = SelectedGroup.ContentRect.Y - panelClientRect.Y;	
					excRegion = new Region( r );
	
					r = SelectedGroup.ContentRect;
					r.Y = r.Y + r.Height - 1;
					r.Height = 2;
					excRegion.Union( r );
				}
			}
			
			// Both rectangles start equal. rect keeps the full item bounds and supplies the
			// separator line's end, while rect2 is narrowed and used for the fill, the border and
			// the line's start.
			RectangleF rect = AdjustRelativePosition( (RectangleF)item.Bounds, true );
			RectangleF rect2 = AdjustRelativePosition( (RectangleF)item.Bounds, true );

			// For a separator, rect2 ends up as wide as the caption text plus 5. A text width of
			// 40 gives 45, and the decrement below makes it 44.
			if( item.ItemType == NavigatorItemLiteType.Separator )
			{
				rect2.Width = item.Bounds.Width - 50;
				rect2.Width = item.TextSize.Width + 5;
			}

			// Takes one pixel off rect2. In ExpandMode.One this is conditional: horizontal layouts
			// always lose a pixel of width, but lose height only when the horizontal scroll bar is
			// hidden. Vertical layouts always lose height, but lose width only when the vertical
			// scroll bar is hidden.
			switch( ExpandMode )
			{
				case NavigatorExpandMode.One:
					if( Orientation == Orientation.Horizontal )
					{
						rect2.Width -= (float)1;
						if( !isHScrollVisible )
							rect2.Height -= (float)1;
					}
					else
					{
						if( !isVScrollVisible )
							rect2.Width -= (float)1;
						rect2.Height -= (float)1;
					}
					break;
				default:
					rect2.Width -= (float)1;
					rect2.Height -= (float)1;
					break;
			}

			if( item.ItemType != NavigatorItemLiteType.Separator )
			{	
				DrawItemBackground( g, rect2, GetItemStaticImage( item ), item.State, item.GetFadeValue(), excRegion );
			}
	
			if( item.ItemType != NavigatorItemLiteType.Separator )
			{
				CommonMethods.DrawBorder( g, rect2, currentItemFormatStyle.BorderCornerShape, currentItemFormatStyle.BorderVisibility, currentItemFormatStyle.BorderLineStyle, currentItemFormatStyle.BorderCornerRadius, currentItemColorStyle.BorderColor, excRegion );
			}
			else
			{
				// Switches to default smoothing so the one-pixel line is drawn without
				// antialiasing, then restores the caller's mode. The line runs at mid-height from
				// the end of the text area to 5 pixels before the item's right edge. With rect.X
				// 0, rect width 200 and rect2 width 44, it spans x 44 to 195.
				SmoothingMode v = g.SmoothingMode;
				g.SmoothingMode = SmoothingMode.Default;

				Pen pen = new Pen( currentItemColorStyle.BorderColor );
				g.DrawLine( pen, 
					rect2.X + rect2.Width, 
					rect2.Y + rect2.Height / 2, 
					rect.X + rect.Width - 5, 
					rect2.Y + rect2.Height / 2 );
				pen.Dispose();

				g.SmoothingMode = v;
                // Separators return here, so they never get a focus frame.
                return;
			}
	
			// The focus frame sits one pixel inside the border and takes its color from the
			// control-level currentColorStyle, not from the item's color style.
			if( item.Focused )
			{
				rect2.Inflate( (int)-1, (int)-1 );
				CommonMethods.DrawBorder( g, rect2, currentItemFormatStyle.BorderCornerShape, currentItemFormatStyle.BorderVisibility, LineStyle.Dot, currentItemFormatStyle.BorderCornerRadius, currentColorStyle.FocusFrameColor, excRegion );
			}
		}

		/// <summary>
		/// Does not check the current styles for null; the item overload checks them before
		/// calling. A back image, when set, takes precedence over color fills and returns early. In
		/// fade mode for hover and selected states, the static image is drawn fully opaque (255)
		/// and the back image is laid over it at fadeValue alpha, so the two blend. Any other state
		/// draws only the back image, at the alpha derived from Transparency.
		/// </summary>
		protected void DrawItemBackground( 
            Graphics g, RectangleF rect, Image staticImage, ObjectState state, int fadeValue, Region excRegion )
		{
			if( currentItemColorStyle.BackImage != null )
			{
				if( FadingEffect == FadingEffect.Fade )
				{
					if( state == ObjectState.Hover || state == ObjectState.Selected )
					{
						CommonMethods.DrawBackground( g, rect, staticImage, currentItemFormatStyle.BorderCornerShape, currentItemFormatStyle.BorderCornerRadius, (int)255, excRegion );
						CommonMethods.DrawBackground( g, rect, currentItemColorStyle.BackImage, currentItemFormatStyle.BorderCornerShape, currentItemFormatStyle.BorderCornerRadius, (int)fadeValue, excRegion );
					}
					else
					{
						CommonMethods.DrawBackground( g, rect, currentItemColorStyle.BackImage, currentItemFormatStyle.BorderCornerShape, currentItemFormatStyle.BorderCornerRadius, CommonMethods.GetAlphaValue( currentItemColorStyle.Transparency ), excRegion );
					}
				}
				else
				{
					CommonMethods.DrawBackground( g, rect, currentItemColorStyle.BackImage, currentItemFormatStyle.BorderCornerShape, currentItemFormatStyle.BorderCornerRadius, CommonMethods.GetAlphaValue( currentItemColorStyle.Transparency ), excRegion );
				}
				return;
			}

			Brush brush = null;
            // Uses a solid brush when both colors match or the fill style is Solid. Otherwise a
            // gradient is built at the angle GetGradientAngle gives for the fill style.
            if( currentItemColorStyle.BackColor == currentItemColorStyle.BackFadeColor || currentItemColorStyle.FillStyle == FillStyle.Solid )
            {
				brush = new SolidBrush( currentItemColorStyle.BackColor );
			}
			else
			{
				RectangleF r = rect;
				// The gradient rectangle is inflated by one pixel per side so that rect's edge
				// pixels fall inside the gradient's range.
				r.Inflate( (int)1, (int)1 );
				brush = new LinearGradientBrush( 
					r, 
		            currentItemColorStyle.BackColor, 
		            currentItemColorStyle.BackFadeColor, 
		            (float)CommonMethods.GetGradientAngle( currentItemColorStyle.FillStyle ), false );
			}
			
			CommonMethods.DrawBackground( 
				g, 
				rect, 
				brush,
				currentItemFormatStyle.BorderCornerShape,
				currentItemFormatStyle.BorderCornerRadius,
				excRegion );
			
			// Both brush kinds are created in this method, so it disposes them after the single
			// fill.
			brush.Dispose();
		}

		/// <summary>
		/// Uses the same guards and clip as the background, but has no excluded region. An image
		/// from GetObjectImage is drawn as is. When there is none, the image-list fallback is used
		/// and flagged through disposeImage, so only that fallback image is disposed after drawing.
		/// Text is skipped when empty or when its rect is at most 2 pixels in either dimension.
		/// </summary>
		private void DrawItemContent( Graphics g, ListBarItemLite item )
		{
			if( item.Bounds.IsEmpty || item.Bounds.Width <= 2 || item.Bounds.Height <= 2 )
				return;
			if( currentItemFormatStyle == null || currentItemColorStyle == null )
				return;

            g.ResetClip();

			if( ExpandMode == NavigatorExpandMode.One && SelectedGroup != null )
			{
				RectangleF r = SelectedGroup.ContentRect;
				r.Inflate( (int)-1, (int)-1 );
				g.SetClip( r );
			}

			bool disposeImage = false;
			Image img = GetObjectImage( item );

			// If doesn't exist, try to get one from ImageList
			if( img == null )
			{
				img = this.GetObjectImageFromList( item );
                disposeImage = true;
			}

			if( img != null )
			{
				CommonMethods.DrawImage( 
					g, 
					AdjustRelativePosition( item.ImageRect, true ),
					img, 
                    CommonMethods.GetAlphaValue( currentItemColorStyle.Transparency ) );

				if( disposeImage )
					img.Dispose();
			}

			if( item.Text == null || item.Text.Length == 0 )
				return;
			if( item.TextRect.Width <= 2 || item.TextRect.Height <= 2 )
				return;

			// Text settings come from the current item styles, except the underline, which always
			// uses LineStyle.Small.
			TextStyle style = new TextStyle(); 
			style.Alignment = currentItemFormatStyle.TextAlign;    
			style.TextColor = currentItemColorStyle.TextColor;    
			style.Font = currentItemFormatStyle.Font;
			style.ShadowColor = currentItemColorStyle.TextShadowColor;
			style.Rendering = currentItemFormatStyle.TextRendering;
			style.UnderlineStyle = LineStyle.Small;
			style.UnderlineColor = currentItemColorStyle.UnderlineColor;

			// The two calls differ only in their last DrawText argument: true for horizontal
			// orientation, false for vertical.
			if( Orientation == Orientation.Horizontal )
			{
				CommonMethods.DrawText( 
					g, 
					item.Text, 
					AdjustRelativePosition( item.TextRect, true ), 
					Point.Empty, 
					style, 
					true );
			}
			else
			{
				CommonMethods.DrawText( 
					g, 
					item.Text, 
					AdjustRelativePosition( item.TextRect, true ), 
					Point.Empty, 
					style, 
					false );
			}
		}

		/// <summary>
		/// Clips to the full content rect, which is not shrunk as it is for items, and draws in
		/// SeparatorColor. In vertical orientation the line is horizontal and inset 5 pixels at
		/// each end; bounds X 0, width 100, height 10 give a line from x 5 to 95 at y 5. In
		/// horizontal orientation the line is vertical through the center, inset 5 pixels top and
		/// bottom.
		/// </summary>
		private void DrawSeparator( Graphics g, ListBarItemLite item )
		{
			if( item.Bounds.IsEmpty || item.Bounds.Width <= 2 || item.Bounds.Height <= 2 )
				return;
			if( currentItemFormatStyle == null || currentItemColorStyle == null )
				return;

			g.ResetClip();

			if( ExpandMode == NavigatorExpandMode.One && SelectedGroup != null )
			{
				g.SetClip( SelectedGroup.ContentRect );
			}

			Pen pen = new Pen( currentItemColorStyle.SeparatorColor );
			RectangleF rect = AdjustRelativePosition( (RectangleF)item.Bounds, true );

			if( Orientation == Orientation.Vertical )
			{
				rect.X += 5;
				rect.Width -= 10;
				g.DrawLine( pen,
					rect.X, 
					rect.Y + rect.Height / 2, 
					rect.X + rect.Width, 
					rect.Y + rect.Height / 2 );
			}
			else
			{
				rect.Y += 5;
				rect.Height -= 10;
				g.DrawLine( pen,
					rect.X + rect.Width / 2, 
					rect.Y, 
					rect.X + rect.Width / 2, 
					rect.Y + rect.Height );
			}

			pen.Dispose();
		}

		#endregion
		#region Event calling

		/// <summary>
		/// Maps a string key to a selection event. Any key other than the two listed raises
		/// nothing.
		/// </summary>
		internal void CallEvent( object obj, string change )
        {
            ObjectEventArgs e = new ObjectEventArgs( obj );
            switch( change )
            {
                case "GROUP_SELECTION":
                    OnGroupSelectionChanged( e );
                    break;
                case "ITEM_SELECTION":
                    OnItemSelectionChanged( e );
                    break;
            }
        }

        /// <summary>
        /// Each On method raises its event only when a handler is attached. They are virtual, so a
        /// derived class can run code before or instead of the handlers.
        /// </summary>
        protected virtual void OnGroupAdding( ObjectCancelEventArgs e )
        {
            if( GroupAdding != null )
                GroupAdding( this, e );
        }

        protected virtual void OnGroupAdded( ObjectEventArgs e )
        {
            if( GroupAdded != null )
                GroupAdded( this, e );
        }

        protected virtual void OnGroupRemoving( ObjectCancelEventArgs e )
        {
            if( GroupRemoving != null )
                GroupRemoving( this, e );
        }

        protected virtual void OnGroupRemoved( ObjectEventArgs e )
        {
            if( GroupRemoved != null )
                GroupRemoved( this, e );
        }


        protected virtual void OnBeforeCollapse( ObjectCancelEventArgs e )
        {
            if( BeforeCollapse != null )
                BeforeCollapse( this, e );
        }

        protected virtual void OnAfterCollapse( ObjectEventArgs e )
        {
            if( AfterCollapse != null )
                AfterCollapse( this, e );
        }

        protected virtual void OnBeforeExpand( ObjectCancelEventArgs e )
        {
            if( BeforeExpand != null )
                BeforeExpand( this, e );
        }

        protected virtual void OnAfterExpand( ObjectEventArgs e )
        {
            if( AfterExpand != null )
                AfterExpand( this, e );
        }

        /// <summary>
        /// Wraps the group in cancelable args, raises the matching "before" event and returns the
        /// Cancel value the handlers left. An unrecognized key raises no event.
        /// </summary>
        internal bool GroupChanging( ListGroupLite group, string change )
        {
            ObjectCancelEventArgs e = new ObjectCancelEventArgs( group );
            switch( change )
            {
                case "GROUP_ADDING":
                    OnGroupAdding( e );
                    break;
                case "GROUP_COLLAPSING":
                    OnBeforeCollapse( e );
                    break;
                case "GROUP_EXPANDING":
                    OnBeforeExpand( e );
                    break;
                case "GROUP_REMOVING":
                    OnGroupRemoving( e );
                    break;
            }
            return e.Cancel;
        }

        /// <summary>
        /// Runs after a change has been applied. A new group is selected before GroupAdded fires,
        /// so handlers already see it selected. Each recognized case ends with UpdateLayout.
        /// </summary>
        internal void GroupChanged( ListGroupLite group, string change )
        {
            ObjectEventArgs e = new ObjectEventArgs( group );
            switch( change )
            {
                case "GROUP_ADDED":
                    SelectedGroup = group;
                    OnGroupAdded( e );
                    UpdateLayout();
                    break;
                case "GROUP_COLLAPSED":
                    OnAfterCollapse( e );
                    UpdateLayout();
                    break;
                case "GROUP_EXPANDED":
                    OnAfterExpand( e );
                    UpdateLayout();
                    break;
                case "GROUP_REMOVED":

                    // Selection falls back to the previous group if it is still in CurrentList,
                    // then to the first entry, then to null. For example, removing the third group
                    // selects the second if that one is still listed.
                    if( group.PrevGroup != null && CurrentList.Contains( group.PrevGroup ) )
                        SelectedObject = group.PrevGroup;
                    else if( CurrentList.Count > 0 )
                        SelectedObject = CurrentList[ 0 ];
                    else
                        SelectedObject = null;

                    if( CurrentList.Count == 0 )
                        SelectedObject = null;

                    // PrevGroup has already been read for selection before ResetParent detaches
                    // the group.
                    group.ResetParent();

                    // Compares against the backing field but assigns through the FocusedObject
                    // property, so focus moves to the group before the removed one.
                    if( _focusedObject == group )
                        FocusedObject = GetPrevGroup( group );

                    OnGroupRemoved( e );
                    UpdateLayout();
                    break;
            }
        }

        protected void OnGroupSelectionChanged( ObjectEventArgs args ) 
        {
            if( this.GroupSelectionChanged != null )
                this.GroupSelectionChanged( this, args );
        }

        #endregion
        #region Collection events

        /// <summary>
        /// Cancels any value that is not a ListGroupLite, so the collection holds only groups. An
        /// accepted group that still has a parent is removed from that parent's Groups first, so it
        /// belongs to only one owner at a time.
        /// </summary>
        protected void OnGroupCollectionAdding( object sender, ObjectCollectionCancelEventArgs args )
        {
            if( !( args.Value is ListGroupLite ) )
            {
                args.Cancel = true;
                return;
            }

            ListGroupLite group = (ListGroupLite)args.Value;
            args.Cancel = GroupChanging( group, "GROUP_ADDING" );

            if( !args.Cancel )
            {
                if( group.Parent != null )
                    group.Parent.Groups.Remove( group );
            }
        }

        protected void OnGroupCollectionAdded( object sender, ObjectCollectionEventArgs args )
        {
            if( args.Value is ListGroupLite )
            {
                ListGroupLite group = (ListGroupLite)args.Value;
                // The parent is set before GROUP_ADDED selects the group and relayouts.
                group.SetParent( this );
                GroupChanged( group, "GROUP_ADDED" );
            }
        }

        /// <summary>
        /// Suspends updates until the Cleared handler resumes them, so the two handlers work as a
        /// pair. Selection and focus fields are cleared directly rather than through their
        /// properties, and the scroll position is reset so the emptied list starts at the origin.
        /// </summary>
        protected void OnGroupCollectionClearing( object sender, CancelEventArgs e )
        {
            SuspendUpdate();

            _focusedGroup = null;
            _focusedItem = null;
            _focusedObject = null;
            _selectedGroup = null;
            _selectedObject = null;
            _selectedItem = null;

            ResetScrollPos();
        }

        protected void OnGroupCollectionCleared( object sender, EventArgs args )
        {
            ResumeUpdate();
        }

        /// <summary>
        /// Non-group values are refused outright; for groups, the cancel decision comes from the
        /// GroupRemoving handlers.
        /// </summary>
        protected void OnGroupCollectionRemoving( object sender, ObjectCollectionCancelEventArgs args )
        {
            if( !( args.Value is ListGroupLite ) )
            {
                args.Cancel = true;
                return;
            }

            args.Cancel = GroupChanging( (ListGroupLite)args.Value, "GROUP_REMOVING" );
        }

        /// <summary>
        /// Selection, focus, parent reset, the event and relayout for the removed group are all
        /// handled by GroupChanged.
        /// </summary>
        protected void OnGroupCollectionRemoved( object sender, ObjectCollectionEventArgs args )
        {
            if( args.Value is ListGroupLite )
                GroupChanged( (ListGroupLite)args.Value, "GROUP_REMOVED" );
        }

        /// <summary>
        /// The item events follow the same pattern as the group events: each is raised only when a
        /// handler is attached.
        /// </summary>
        protected virtual void OnItemAdding( ObjectCancelEventArgs e )
        {
            if( ItemAdding != null )
                ItemAdding( this, e );
        }

        protected virtual void OnItemAdded( ObjectEventArgs e )
        {
            if( ItemAdded != null )
                ItemAdded( this, e );
        }

        protected virtual void OnItemRemoving( ObjectCancelEventArgs e )
        {
            if( ItemRemoving != null )
                ItemRemoving( this, e );
        }

        protected virtual void OnItemRemoved( ObjectEventArgs e )
        {
            if( ItemRemoved != null )
                ItemRemoved( this, e );
        }

        /// <summary>
        /// Recognizes only adding and removing; any other key raises nothing.
        /// </summary>
        internal bool ItemChanging( ListBarItemLite item, string change )
        {
            ObjectCancelEventArgs e = new ObjectCancelEventArgs( item );
            switch( change )
            {
                case "ITEM_ADDING":
                    OnItemAdding( e );
                    break;
                case "ITEM_REMOVING":
                    OnItemRemoving( e );
                    break;
            }
            return e.Cancel;
        }

        /// <summary>
        /// A newly added item becomes the selected item before ItemAdded fires. On removal,
        /// selection falls back the same way as for groups, using PrevItem. Both ResetGroup and
        /// ResetParent detach the item. Focus moves through GetPrevObject rather than GetPrevGroup.
        /// </summary>
        internal void ItemChanged( ListBarItemLite item, string change )
        {
            ObjectEventArgs e = new ObjectEventArgs( item );
            switch( change )
            {
                case "ITEM_ADDED":
                    SelectedItem = item;
                    OnItemAdded( e );
                    UpdateLayout();
                    break;
                case "ITEM_REMOVED":
                    if( item.PrevItem != null && CurrentList.Contains( item.PrevItem ) )
                        SelectedObject = item.PrevItem;
                    else if( CurrentList.Count > 0 )
                        SelectedObject = CurrentList[ 0 ];
                    else
                        SelectedObject = null;

                    if( CurrentList.Count == 0 )
                        SelectedObject = null;

                    item.ResetGroup();
                    item.ResetParent();

                    if( _focusedObject == item )
                        FocusedObject = GetPrevObject( item );

                    OnItemRemoved( e );
                    UpdateLayout();
                    break;
            }
        }

        protected void OnItemSelectionChanged( ObjectEventArgs args ) 
        {
            if( this.ItemSelectionChanged != null )
                this.ItemSelectionChanged( this, args );
        }

        #region Item collection event helpers

        /// <summary>
        /// Suspends updates, then clears the selected and focused item fields when they belong to
        /// the collection being cleared. If the focused item was inside a group of this control,
        /// focus passes to that group. For example, clearing a focused group's items leaves the
        /// group itself focused.
        /// </summary>
        internal void ClearItemCollection( ListBarItemLiteCollection itemCollection )
        {
            SuspendUpdate();

            if( itemCollection.Contains( _selectedItem ) )
                _selectedItem = null;

            if( itemCollection.Contains( _focusedItem ) )
            {
                _focusedItem = null;

                if( itemCollection.Owner is ListGroupLite && Groups.Contains( itemCollection.Owner ) )
                {
                    _focusedGroup = (ListGroupLite)itemCollection.Owner;
                    _focusedObject = _focusedGroup;
                }
            }
        }
        #endregion

        #endregion
        #region Button events
        /// <summary>
        /// Acts only while the left button is down, as reported by Control.MouseButtons. The
        /// top/left button decreases the scroll position and any other sender increases it.
        /// UpdateScrollPos then applies one step.
        /// </summary>
        private void OnScrollButton_Click( object sender, EventArgs e )
		{
			if( ( Control.MouseButtons & MouseButtons.Left ) == MouseButtons.Left )
			{
				if( sender == scrollButtonTopLeft )
				{
					increaseScrollPos = false;
				}
				else
				{
					increaseScrollPos = true;
				}

				UpdateScrollPos();
			}
		}

		/// <summary>
		/// Sets the same direction as Click, then starts scrollTimer only if it is not already
		/// running, so scrolling repeats while the button is held. Invalidate repaints the button
		/// in its pressed state.
		/// </summary>
		private void OnScrollButton_MouseDown( object sender, MouseEventArgs e )
		{
			if( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
			{
				Button b = (Button)sender;
				if( b == scrollButtonTopLeft )
				{
					increaseScrollPos = false;
				}
				else
				{
					increaseScrollPos = true;
				}

				if( !scrollTimer.Enabled )
				{
					scrollTimer.Start();
					scrollTimer.Enabled = true;
				}
				b.Invalidate();
			}
		}
		
		/// <summary>
		/// Stops the timer on any mouse button's release. The null check covers a timer that was
		/// never created.
		/// </summary>
		private void OnScrollButton_MouseUp( object sender, MouseEventArgs e )
		{
			Button b = (Button)sender;

			if( scrollTimer != null && scrollTimer.Enabled )
			{
				scrollTimer.Enabled = false;
				scrollTimer.Stop();
			}

			b.Invalidate();
		}

		/// <summary>
		/// The enter, leave and move handlers only invalidate, so the Paint handler redraws the
		/// button's hover look.
		/// </summary>
		private void OnScrollButton_MouseEnter( object sender, EventArgs e )
		{
			Button b = (Button)sender;
			b.Invalidate();
		}

		private void OnScrollButton_MouseLeave( object sender, EventArgs e )
		{
			Button b = (Button)sender;
			b.Invalidate();
		}

		private void OnScrollButton_MouseMove( object sender, MouseEventArgs e )
		{
			Button b = (Button)sender;
			b.Invalidate();
		}

		/// <summary>
		/// The current scroll button styles are updated for this button first. Drawing then goes
		/// background, arrow, border, so the border stays on top.
		/// </summary>
		private void OnScrollButtont_Paint( object sender, PaintEventArgs e )
		{
			Button scrollButton = (Button)sender;

			UpdateCurrentScrollButtonColorStyle( scrollButton );
			UpdateCurrentScrollButtonFormatStyle();

			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			
			DrawScrollButtonBackground( e.Graphics, scrollButton.ClientRectangle );
			DrawScrollButtonFront( sender, e.Graphics, scrollButton.ClientRectangle );
			DrawScrollButtonBorder( e.Graphics, scrollButton.ClientRectangle );
		}

		/// <summary>
		/// Width and height lose one pixel so the border fits. A 16x16 client gives a 15x15 fill,
		/// with the brush spanning (-1,-1,17,17).
		/// </summary>
		private void DrawScrollButtonBackground( Graphics g, Rectangle rect )
		{
			rect.Width -= (int)1;
			rect.Height -= (int)1;

			Rectangle r = rect;
			r.Inflate( (int)1, (int)1 );

			Brush bkBrush = CommonMethods.GetDrawingBrush( 
				r,
				currentScrollButtonColorStyle.BackColor,
				currentScrollButtonColorStyle.BackFadeColor,
				currentScrollButtonColorStyle.FillStyle );

			CommonMethods.DrawBackground( 
				g, 
				rect, 
				bkBrush,
				currentScrollButtonFormatStyle.BorderCornerShape,
				currentScrollButtonFormatStyle.BorderCornerRadius,
				null );

			bkBrush.Dispose();
		}

		/// <summary>
		/// Draws nothing when a front image is set. A button at its scroll limit counts as
		/// non-active: the top/left button at scrollMinValue, the other at scrollMaxValue. The X
		/// position is checked in horizontal orientation and Y in vertical.
		/// </summary>
		private void DrawScrollButtonFront( object sender, Graphics g, Rectangle  rect )
		{
			if( currentScrollButtonColorStyle.FrontImage != null )
				return;

			bool nonActive = false;
			if( Orientation == Orientation.Horizontal )
			{
				if( sender == scrollButtonTopLeft )
				{
					if( CurrentScrollPos.X == scrollMinValue )
						nonActive = true;
				}
				else
				{
					if( CurrentScrollPos.X == scrollMaxValue )
						nonActive = true;
				}
			}
			else
			{
				if( sender == scrollButtonTopLeft )
				{
					if( CurrentScrollPos.Y == scrollMinValue )
						nonActive = true;
				}
				else
				{
					if( CurrentScrollPos.Y == scrollMaxValue )
						nonActive = true;
				}
			}

			// For a non-active button on an enabled control, the shared style's ForeColor is
			// changed by 90 under the Office2007 theme and by 75 otherwise.
			if( Enabled )
			{
				if( nonActive )
				{
					if( this.UseTheme && this.VisualStyle == VisualStyle.Office2007 )
					{
						currentScrollButtonColorStyle.ForeColor = CommonMethods.ChangeColor( currentScrollButtonColorStyle.ForeColor, 90, true );
					}
					else
					{
						currentScrollButtonColorStyle.ForeColor = CommonMethods.ChangeColor( currentScrollButtonColorStyle.ForeColor, 75, true );
					}
				}
			}
			
			PointF[] pts = null;
			GraphicsPath gp = new GraphicsPath();

			RectangleF r = RectangleF.Empty;
			Brush brush = new SolidBrush( currentScrollButtonColorStyle.ForeColor );

			// The arrow fits in a square of side scrollButtonSize minus 4, 2 pixels from the
			// leading edge and centered across the button. With size 16 and height 20, r is
			// (2,4,12,12). In ExpandMode.One it shrinks to (4,6,8,8) and shifts 1 pixel outward.
			// The left arrow then has r (3,6,8,8), with its tip at (5,10) and its base at x 9 from
			// y 6 to 14.
			switch( Orientation )
			{
				case Orientation.Horizontal:
					r = new RectangleF( 
						rect.X + 2, 
						rect.Y + ( rect.Height - ( scrollButtonSize - 4 ) ) / 2, 
						scrollButtonSize - 4, 
						scrollButtonSize - 4 );
					if( this.ExpandMode == NavigatorExpandMode.One )
					{
						r.Inflate( -2, -2 );
						if( sender == scrollButtonTopLeft )
						{
							r.X -= (float)1;
						}
						else
						{
							r.X += (float)1;
						}
					}
					if( sender == scrollButtonTopLeft )
					{
						pts = new PointF[]
							{
								new PointF( r.X + r.Width / 4, r.Y + r.Height / 2 ),
								new PointF( r.X + r.Width - r.Width / 4, r.Y ),
								new PointF( r.X + r.Width - r.Width / 4, r.Y + r.Height ) };
					}
					else
					{
						pts = new PointF[]
							{
								new PointF( r.X + r.Width - r.Width / 4, r.Y + r.Height / 2 ),
								new PointF( r.X + r.Width / 4, r.Y ),
								new PointF( r.X + r.Width / 4, r.Y + r.Height ) };
					}
					break;

				case Orientation.Vertical:
					r = new RectangleF( 
						rect.X + ( rect.Width - ( scrollButtonSize - 4 ) ) / 2, 
						rect.Y + 2, 
						scrollButtonSize - 4, 
						scrollButtonSize - 4 );
					if( this.ExpandMode == NavigatorExpandMode.One )
					{
						r.Inflate( -2, -2 );
					}
					// In vertical orientation the top button's square always moves up one pixel,
					// whatever the ExpandMode. The top arrow's apex sits a quarter down from the
					// top and its base three quarters down.
					if( sender == scrollButtonTopLeft )
					{
						r.Y -= (float)1;

						pts = new PointF[]
							{
								new PointF( r.X + r.Width / 2, r.Y + r.Height / 4 ),
								new PointF( r.X + r.Width, r.Y + r.Height - r.Height / 4 ),
								new PointF( r.X, r.Y + r.Height - r.Height / 4 ) };
					}
					else
					{
						pts = new PointF[]
							{
								new PointF( r.X + r.Width / 2, r.Y + r.Height - r.Height / 4 ),
								new PointF( r.X, r.Y + r.Height / 4 ),
								new PointF( r.X + r.Width, r.Y + r.Height / 4 ) };
					}
					break;
			}

			// The three points form an open figure; FillPath closes it when filling, giving a
			// solid triangle.
			gp.AddLines( pts );
			g.FillPath( brush, gp );

			brush.Dispose();
			gp.Dispose();
		}

        #endregion

        #endregion
        #endregion
    }
}
