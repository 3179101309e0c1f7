/*
 * Handles focus, selection, hit testing, image sizing and keyboard navigation for a bar of groups
 * and their items. UpdateCurrentList rebuilds CurrentList as each visible group followed by its
 * visible items when the group is expanded, and hit testing, focus fallback and key navigation all
 * index into that list. Keys arrive through ProcessCmdKey, which raises suppressCallBack while a
 * per-key handler moves FocusedObject and CurrentScrollPos; a handler result of 1 then makes the
 * focused object the selection. Selection lives in _selectedObject, _selectedGroup and
 * _selectedItem, which UpdateObjectSelection keeps in step with the per-object selected flags.
 * Stored bounds are absolute, and subtracting CurrentScrollPos turns them into positions in the
 * visible panel.
 */
namespace QuickStart.Controls
{
  using System;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Drawing;

  using System.Windows.Forms;
  
  using LidorSystems.IntegralUI;
  using LidorSystems.IntegralUI.Controls;
  using LidorSystems.IntegralUI.Controls.Style;
  using LidorSystems.IntegralUI.Collections;
  using LidorSystems.IntegralUI.Drawing;

  using QuickStart.Controls.Collections;
  using QuickStart.Controls.Style;


  /// <summary>
  /// Represents a buttons bar.
  /// </summary>
  public partial class ListBarLite : NavigatorBaseLite
  {
    // Windows messages handled in ProcessCmdKey.
    private const int WM_KEYDOWN = 0x0100;
    private const int WM_SYSKEYDOWN = 0x0104;

    /// <summary>
    /// Draws the border of the scroll button.
    /// </summary>
    /// <param name="g">The graphics object to draw on.</param>
    /// <param name="rect">A <see cref="Rectangle"/> object specifying the bounds of the scroll button.</param>
    private void DrawScrollButtonBorder(Graphics g, Rectangle rect) {
      // We reduce -1 for bottom and right sizes.
      rect.Width -= 1;
      // For a 20 by 20 button the border rectangle becomes 19 by 19, so its right and bottom edges
      // sit at offset 19, the last pixel column and row inside the button.
      rect.Height -= 1;
                                   
      // Shape, visibility, line style and corner radius come from currentScrollButtonFormatStyle
      // and the color from currentScrollButtonColorStyle, so both fields have to describe this
      // button before the call; the last argument is passed as null.
      CommonMethods.DrawBorder(g, rect,
        this.currentScrollButtonFormatStyle.BorderCornerShape,
        this.currentScrollButtonFormatStyle.BorderVisibility,
        this.currentScrollButtonFormatStyle.BorderLineStyle,
        this.currentScrollButtonFormatStyle.BorderCornerRadius,
        this.currentScrollButtonColorStyle.BorderColor, null);
    }

    /// <summary>
    /// Raises the System.Windows.Forms.Control.GotFocus event.
    /// </summary>
    /// <param name="e">The <see cref="System.EventArgs"/> that contains the event data.</param>
    protected override void OnGotFocus(EventArgs e) {
      // While keyboard handling has suppressCallBack raised, focus passes straight to the base
      // class without choosing a focused object or repainting.
      if (this.suppressCallBack) {
        base.OnGotFocus(e);
        return;
      }

      // Select an object
      // If focused object is null we look for the selected object
      // to focus it.
      if (this._focusedObject == null) {
        // If selected object is not null and visible and enabled
        // we select it.
        if (this._selectedObject != null && IsObjectVisible(this._selectedObject) &&
           (IsObjectEnabled(this._selectedObject) || this.DesignOnly)) {
          // The selected object takes focus only when it is visible and enabled; in DesignOnly
          // mode a disabled but visible selection is focused as well.
          this.FocusedObject = this._selectedObject;
        }
          // Else we give the focus to the first visible object.
        else {
          // Falls back to the first entry of CurrentList without checking whether it is enabled;
          // an empty list leaves nothing focused.
          if (this.CurrentList.Count > 0)
            this.FocusedObject = this.CurrentList[0];
          else
            this.FocusedObject = null;
        }
      }

      // Repaints even when the focused object did not change, so the focus cue is redrawn on every
      // focus gain.
      Invalidate(); // repaint
      base.OnGotFocus(e);
    }

    /// <summary>
    /// Raises the System.Windows.Forms.Control.LostFocus event.
    /// </summary>
    /// <param name="e">An System.EventArgs that contains the event data.</param>
    protected override void OnLostFocus(EventArgs e) {
      // Focus is always cleared on leaving, so the next OnGotFocus chooses it again from the
      // selection or from the first entry of CurrentList.
      FocusedObject = null;
      Invalidate(); // Repaint
      base.OnLostFocus(e);
    }

    /// <summary>
    /// Returns a relative position
    /// </summary>
    /// <param name="rect">The rect object to be adjusted</param> 
    /// <returns></returns>
    private RectangleF AdjustRelativePosition(RectangleF rect) {
      return AdjustRelativePosition(rect, false);
    }

    /// <summary>
    /// In One mode only items (isItem true) are shifted by the scroll offset and everything else
    /// keeps absolute coordinates; in every other mode all rectangles are shifted. With
    /// CurrentScrollPos at (0, 40) a rectangle at Y 100 comes back at Y 60. The one-argument
    /// overload passes false, so in One mode it returns the rectangle unchanged.
    /// </summary>
    private RectangleF AdjustRelativePosition(RectangleF rect, bool isItem) {
      switch (this.ExpandMode) {
#region One
        case NavigatorExpandMode.One:
          if (isItem) {
            rect.X -= this.CurrentScrollPos.X;
            rect.Y -= this.CurrentScrollPos.Y;
          }
          break;
#endregion
        default:
          rect.X -= this.CurrentScrollPos.X;
          rect.Y -= this.CurrentScrollPos.Y;
          break;
      }

      return rect;
    }

    /// <summary>
    /// Acts only on groups; any other object is ignored. Normally OnBeforeSelect may cancel the
    /// change, and OnAfterSelect reports whatever _selectedObject holds after the update. With
    /// suppressCallBack raised the selection changes with no events at all.
    /// </summary>
    internal void ChangeSelection(object obj, bool value) {
      if (obj is ListGroupLite) {
        if (!this.suppressCallBack) {
          ObjectCancelEventArgs e = new ObjectCancelEventArgs(obj);
          OnBeforeSelect(e);
          if (e.Cancel == false) {
            UpdateObjectSelection(obj);
            if (this._selectedObject != null)
              OnAfterSelect(new ObjectEventArgs(this._selectedObject));
          }
        }
        else
          UpdateObjectSelection(obj);
      }
    }

    /// <summary>
    /// Retrieves the size, in pixels, of an object (ListBarGroup or ListBarItem).
    /// </summary>
    /// <param name="obj">An Object. May be a ListBarGroup or a ListBarItem.</param>
    /// <param name="useRelativePosition">Indicates whether to retrieve the relative position of the object
    /// in the Panel client area.</param>
    /// <returns>A <c>System.Drawing.Rectangle</c> value.</returns>
    private Rectangle GetObjectBounds(object obj, bool useRelativePosition) {
      // GetObjectBounds(obj) gives absolute bounds; subtracting the scroll offset maps them into
      // the panel, so an item at Y 250 with the scroll at Y 100 is reported at Y 150.
      Rectangle rect = GetObjectBounds(obj);
      if (useRelativePosition) {
        rect.X -= this.CurrentScrollPos.X;
        rect.Y -= this.CurrentScrollPos.Y;
      }
      return rect;
    }

    /// <summary>
    /// Gets a value indicating the state of the scroll button.
    /// </summary>
    /// <param name="scrollButton">A <see cref="LidorSystems.IntegralUI.Controls.Button"/></param> object.
    /// <returns>A <see cref="LidorSystems.IntegralUI.ObjectState"/> value.</returns>
    private ObjectState GetScrollButtonState(LidorSystems.IntegralUI.Controls.Button scrollButton) {
      if (scrollButton != null) {
        // The screen mouse position is converted into the button's own client coordinates before
        // the hit test.
        Point pt = scrollButton.PointToClient(Control.MousePosition);

        // The enabled check comes before the hover test, so a disabled button under the cursor
        // reports Inactive, never Hover. Only Inactive, Hover or Normal are returned, and a null
        // button counts as Normal.
        if (!scrollButton.Enabled) {
          return ObjectState.Inactive;
        }

        if (scrollButton.ClientRectangle.Contains(pt)) {
          return ObjectState.Hover;
        }

        return ObjectState.Normal;
      }

      return ObjectState.Normal;
    }

    /// <summary>
    /// Walks backwards from the group's index and returns the nearest earlier group in CurrentList,
    /// skipping items between them. Returns null when the group is null, not in the list, or the
    /// first group in it.
    /// </summary>
    private ListGroupLite GetPrevGroup(ListGroupLite group) {
      if (group != null && this.CurrentList.Contains(group)) {
        int index = this.CurrentList.IndexOf(group);

        for (int i = index-1; i >= 0; i--) {
          if (this.CurrentList[i] is ListGroupLite) {
            return (ListGroupLite)this.CurrentList[i];
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Gets the size of images according to the container collection type.
    /// </summary>
    /// <param name="objType">A string value indicating the object type.</param>
    /// <param name="objCollection">An objects collection to iterate into.</param>
    /// <returns>A <c>System.Drawing.Size</c> object.</returns>
    private Size GetImageSize(string objType, ObjectCollection objCollection) {
      // Width and height maxima are tracked separately, so the result can pair the widest image's
      // width with the tallest image's height. "GROUP" skips items, "ITEM" skips groups, and any
      // other string measures both; an empty collection yields Size.Empty.
      Size maxSize = Size.Empty;
      Size imageSize = Size.Empty;
      int imageIndex = -1;
      bool isOk = false;
      ListGroupLite lbGroup = null;
      ListBarItemLite lbItem = null;

      for (int i = 0; i < objCollection.Count; i++) {
        switch (objType) {
          
          case "GROUP":
            if (objCollection[i] is ListBarItemLite)
              continue;
            break;

          case "ITEM":
            if (objCollection[i] is ListGroupLite)
              continue;
            break;

          default:
            break;
        }

        // Reset for each entry so an entry with no image cannot reuse the previous entry's size or
        // index.
        isOk        = false;
        imageIndex  = -1;
        imageSize   = Size.Empty;
          
        if (objCollection[i] is ListGroupLite) {
          lbGroup = (ListGroupLite)objCollection[i];
          // Sets currentGroupFormatStyle for this group so its ImageScaleFactor applies below; the
          // field is left holding the style of the last group measured.
          UpdateCurrentGroupFormatStyle(lbGroup);
            
          // Priority is SelectedImage when selected, then Image, then the image list.
          // ImageScaleFactor is a percentage per axis: a 32 by 32 image at (150, 100) measures 48
          // by 32, with fractions truncated by the int cast.
          if (lbGroup.Selected && lbGroup.SelectedImage != null) {
            isOk      = true;
            imageSize = 
              new Size((int)(lbGroup.SelectedImage.Width * currentGroupFormatStyle.ImageScaleFactor.X / 100f),
                       (int)(lbGroup.SelectedImage.Height * currentGroupFormatStyle.ImageScaleFactor.Y / 100f));
          }
          else if (lbGroup.Image != null) {
            isOk = true;
            imageSize = 
              new Size((int)(lbGroup.Image.Width * currentGroupFormatStyle.ImageScaleFactor.X / 100f),
                       (int)(lbGroup.Image.Height * currentGroupFormatStyle.ImageScaleFactor.Y / 100f));
          }
          else if (GroupImageList != null) {
            // A selected group takes only SelectedImageIndex; if that is negative, ImageIndex is
            // not tried, so the group contributes no image-list size.
            if (lbGroup.Selected) {
              if (lbGroup.SelectedImageIndex >= 0)
                imageIndex = lbGroup.SelectedImageIndex;
            }
            else if (lbGroup.ImageIndex >= 0)
              imageIndex = lbGroup.ImageIndex;

            // Every image in a list shares ImageSize, so only a valid index matters here; an index
            // past the end of the list adds nothing.
            if (imageIndex >= 0 && imageIndex < GroupImageList.Images.Count) {
              isOk = true;
              imageSize = new Size(
                (int)(GroupImageList.ImageSize.Width * currentGroupFormatStyle.ImageScaleFactor.X / 100f),
                (int)(GroupImageList.ImageSize.Height * currentGroupFormatStyle.ImageScaleFactor.Y / 100f));
            }
          }
        }
        else if (objCollection[i] is ListBarItemLite) {
          lbItem = (ListBarItemLite)objCollection[i];
          // Items follow the same order of image sources as groups, scaled by
          // currentItemFormatStyle and sized from ItemImageList.
          UpdateCurrentItemFormatStyle(lbItem);

          if (lbItem.Selected && lbItem.SelectedImage != null) {
            isOk      = true;
            imageSize = new Size(
              (int)(lbItem.SelectedImage.Width * currentItemFormatStyle.ImageScaleFactor.X / 100f),
              (int)(lbItem.SelectedImage.Height * currentItemFormatStyle.ImageScaleFactor.Y / 100f));
          }
          else if (lbItem.Image != null) {
            isOk = true;
            imageSize = new Size(
              (int)(lbItem.Image.Width * currentItemFormatStyle.ImageScaleFactor.X / 100f),
              (int)(lbItem.Image.Height * currentItemFormatStyle.ImageScaleFactor.Y / 100f));
          }
          else if (ItemImageList != null) {
            if (lbItem.Selected) {
              if (lbItem.SelectedImageIndex >= 0)
                imageIndex = lbItem.SelectedImageIndex;
            }
            else if (lbItem.ImageIndex >= 0)
              imageIndex = lbItem.ImageIndex;

            if (imageIndex >= 0 && imageIndex < ItemImageList.Images.Count) {
              isOk = true;
              imageSize = new Size(
                (int)(ItemImageList.ImageSize.Width * currentItemFormatStyle.ImageScaleFactor.X / 100f),
                (int)(ItemImageList.ImageSize.Height * currentItemFormatStyle.ImageScaleFactor.Y / 100f));
            }
          }
        }

        // Entries with no image leave the maxima untouched.
        if (isOk) {
          if (imageSize.Width > maxSize.Width)
            maxSize.Width = imageSize.Width;
          if (imageSize.Height > maxSize.Height)
            maxSize.Height = imageSize.Height;
        }
      }

      return maxSize;
    }

    /// <summary>
    /// Clears the selected flag on every group in Groups and on every item in them, visible or not,
    /// before setting the new flags.
    /// </summary>
    private void UpdateObjectSelection(object obj) {
      // Remove all selection flags.
      foreach (ListGroupLite loopListGroup in this.Groups) {
        ChangeObjectSelection(loopListGroup, false);
        foreach (ListBarItemLite loopListBarItem in loopListGroup.Items) {
          ChangeObjectSelection(loopListBarItem, false);
        }
      }

      if (obj is ListGroupLite) {
        // Selecting a group keeps the previously selected item only when it belongs to that group,
        // re-marking it; an item from another group is dropped.
        if (this._selectedItem != null) {
          if (this._selectedItem.Group == obj)
            ChangeObjectSelection(this._selectedItem, true);
          else
            this._selectedItem = null;
        }

        this._selectedGroup = (ListGroupLite)obj;
      }
      else if (obj is ListBarItemLite) {
        this._selectedItem = (ListBarItemLite)obj;

        // An item with a group makes that group the selected group and marks it; an item with no
        // group ends up with no selected group.
        if (this._selectedItem.Group != null) {
          this._selectedGroup = this._selectedItem.Group;
          ChangeObjectSelection(this._selectedGroup, true);
        }
        else if (this._selectedGroup != null && this._selectedGroup == this._selectedItem.Group) {
          ChangeObjectSelection(this._selectedGroup, true);
        }
        else
          this._selectedGroup = null;
      }

      // The object itself is marked last, so afterwards the flags are on the object and on the
      // related group or item kept above.
      this._selectedObject = obj;
      if (this._selectedObject != null && this._selectedObject is NavigatorBaseLiteObject) {
        ChangeObjectSelection((NavigatorBaseLiteObject)this._selectedObject, true);
      }
    }

    /// <summary>
    /// Unlike UpdateObjectSelection, the flags of the target itself are never cleared first. For a
    /// group, other groups and their items are cleared and the group's own items keep their flags.
    /// For an item, other groups are cleared, every item in its own group is cleared, and the
    /// selected group is dropped if it does not contain the item.
    /// </summary>
    private void UpdateObjectSelection2(object obj) {
      
      // Remove all selection flags.
      // Here to avoid infinte loop
      // If the container is a group we remove the 
      // selected state only for items
      // If the container is an item we remove the 
      // selected state only for groups
      if (obj is ListGroupLite) {
        foreach (ListGroupLite loopListGroup in this.Groups) {
          if ((ListGroupLite)loopListGroup != (ListGroupLite)obj) {
            ChangeObjectSelection(loopListGroup, false);

            foreach (ListBarItemLite loopListBarItem in loopListGroup.Items) {
              ChangeObjectSelection(loopListBarItem, false); 
            }
          }
        }
        // If item selected not belongs to this group we deselect it.
        if (this._selectedItem != null && this._selectedItem.Group != (ListGroupLite)obj) {
          ChangeObjectSelection(this._selectedItem, false);
          this._selectedItem = null;
        }

        this._selectedGroup = (ListGroupLite)obj;
      }
      else if (obj is ListBarItemLite) {
        ListBarItemLite item = (ListBarItemLite)obj;
        
        foreach (ListGroupLite loopListGroup in this.Groups) {
          if (loopListGroup != item.Group) {
            ChangeObjectSelection(loopListGroup, false);

            foreach (ListBarItemLite loopListBarItem in loopListGroup.Items) {
              ChangeObjectSelection(loopListBarItem, false); 
            }
          }
        }

        // If selected group doesn't contain the item we unselect it.
        if (this._selectedGroup != null && !this._selectedGroup.Items.Contains(obj)) {
          ChangeObjectSelection(this._selectedGroup, false);
          this._selectedGroup = null;
        }

        // If the new item group is not null, we disselect all items.
        if (item.Group != null) {
          foreach (ListBarItemLite listBarItem in item.Group.Items) {
            ChangeObjectSelection(listBarItem, false);
          }
        }

        this._selectedItem = (ListBarItemLite)obj;

        // When the selected group was dropped above, or none existed, the item's own group becomes
        // the selected group and is marked.
        if (this._selectedGroup == null) {
          this._selectedGroup = this._selectedItem.Group;
          ChangeObjectSelection(this._selectedGroup, true);
        }
      }

      this._selectedObject = obj;
      if (this._selectedObject != null && this._selectedObject is NavigatorBaseLiteObject) {
        ChangeObjectSelection((NavigatorBaseLiteObject)this._selectedObject, true);
      }
    }

    /// <summary>
    /// Retrieves the object located at the specified position
    /// in the control client area
    /// </summary>
    /// <param name="pos">The position to find the object located there.</param>
    public object GetObjectAt(Point pos) {
      // Same hit test as the two-integer overload.
      return GetObjectAt(pos.X, pos.Y);
    }
    
    /// <summary>
    /// Retrieves the object located at the specified position
    /// in the control client area
    /// </summary>
    /// <param name="x">The horizontal position of the mouse.</param>
    /// <param name="y">The vertical position of the mouse.</param>
    public object GetObjectAt(int x, int y) {
      
      // Two passes: items first, then group headers, so where an item and a header overlap the
      // item wins. Entries with empty bounds are skipped, and null is returned when nothing is
      // hit.
      RectangleF rect = RectangleF.Empty;

      foreach(object obj in this.CurrentList) {
        // Every entry that is not a ListGroupLite is tested as an item, using scroll-adjusted
        // bounds.
        if (!(obj is ListGroupLite)) {
          rect = GetObjectBounds(obj, true);

          if (!rect.IsEmpty) {
            if (rect.Contains(x, y)) {
              return obj;
            }
          }
        }
      }

      foreach(object obj in this.CurrentList) {
        if (obj is ListGroupLite) {
          rect = ((ListGroupLite)obj).HeaderRect;

          // In One mode header rectangles are tested unshifted, matching AdjustRelativePosition,
          // which leaves non-item rectangles unshifted in that mode.
          if (this.ExpandMode != NavigatorExpandMode.One) {
            rect.X -= this.CurrentScrollPos.X;
            rect.Y -= this.CurrentScrollPos.Y;
          }
          if (!rect.IsEmpty) {
            if (rect.Contains(x, y)) {
              return obj;
            }
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Gets the image of the an object (groups or items) from the image list.
    /// </summary>
    /// <param name="obj">A <see cref="NavigatorBaseLiteObject"/> object.</param>
    /// <returns></returns>
    protected Image GetObjectImageFromList(NavigatorBaseLiteObject obj) {
      // Groups read GroupImageList and items ItemImageList; any other type, a missing list or an
      // index out of range gives null.
      if (obj != null) {
        ImageList imgList = null;

        if (obj is ListGroupLite) {
          imgList = this.GroupImageList;
        }
        else if (obj is ListBarItemLite) {
          imgList = this.ItemImageList;
        }

        if (imgList != null) {
          int imageIndex = -1;
          // A selected object uses only SelectedImageIndex and an unselected one only ImageIndex,
          // with no fallback between them.
          if (obj.Selected) {
            if (obj.SelectedImageIndex >= 0)
              imageIndex = obj.SelectedImageIndex;
          }
          else if (obj.ImageIndex >= 0)
          {
            imageIndex = obj.ImageIndex;
          }

          if (imageIndex >= 0 && imageIndex < imgList.Images.Count) {
            return imgList.Images[imageIndex];
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Collapse all groups.
    /// </summary>
    public void CollapseAll() {
      // Every group is collapsed between SuspendUpdate and ResumeUpdate; ResumeUpdate is reached
      // only if no Collapse call throws.
      SuspendUpdate();

      foreach (ListGroupLite grp in this.Groups) {
        grp.Collapse();
      }
      
      ResumeUpdate();
    }

    /// <summary>
    /// Expands all groups.
    /// </summary>
    public void ExpandAll() {
      // Same bracketing as CollapseAll, with Expand on every group.
      SuspendUpdate();

      foreach (ListGroupLite grp in this.Groups) {
        grp.Expand();
      }

      ResumeUpdate();
    }

    /// <summary>
    /// Processes keyboard input.
    /// </summary>
    /// <param name="msg">A <see cref="System.Windows.Forms.Message"/> that represents
    /// the key to process.
    /// </param>
    /// <param name="keyData">One of the <see cref="System.Windows.Forms.Keys"/> values 
    /// that represents the key to process.
    /// </param>
    /// <returns></returns> 
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
      // In design mode keys are handled even while the control is disabled.
      if (this.DesignMode || this.Enabled) {
        // The MainWindow procedure captures the following keys and
        // doesn't generate the WM_KEYDOWN message.
        // Here we process them.
        if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN) {
          // Runs only while the control holds focus and some object is focused.
          if (this.Focused && this._focusedObject != null) {
            // ChangeSelection and OnGotFocus read this flag, so while it is raised they take their
            // quiet paths without events or focus bookkeeping.
            suppressCallBack = true;

            Rectangle clientRect = panelClientRect;

            // Handlers return 1 when focus moved and should become the selection and 2 when
            // nothing more is to be done; 0 means no handler ran and the key goes to the base
            // class.
            int selInternally = 0; // 1 -> Yes, 0 -> No.

            switch (keyData) {
              // DOWN ARROW
              case Keys.Down:
                // Up and Down act only in vertical orientation and Left and Right only in
                // horizontal; in the other orientation the result stays 0 and the key is not
                // consumed.
                if (this.Orientation == Orientation.Vertical)
                  selInternally = ProcessKeyDown();
                break;
          
              // UP ARROW
              case Keys.Up:
                if (this.Orientation == Orientation.Vertical)
                  selInternally = ProcessKeyUp();
                break;

              // LEFT ARROW
              case Keys.Left:
                if (this.Orientation == Orientation.Horizontal)
                  selInternally = ProcessKeyLeft();
                break;

              // RIGHT ARROW
              case Keys.Right:
                if (this.Orientation == Orientation.Horizontal)
                  selInternally = ProcessKeyRight();
                break;

              // PAGE DOWN
              case Keys.PageDown:
                if (this.Orientation == Orientation.Horizontal)
                  selInternally = ProcessHorizontalKeyPageDown();
                else
                  selInternally = ProcessVerticalKeyPageDown();
                break;

              // PAGE UP
              case Keys.PageUp:
                if (this.Orientation == Orientation.Horizontal)
                  selInternally = ProcessHorizontalKeyPageUp();
                else
                  selInternally = ProcessVerticalKeyPageUp();
                break;

              // HOME
              case Keys.Home:
                selInternally = ProcessKeyHome();
                break;

              // END
              case Keys.End:
                selInternally = ProcessKeyEnd();
                break;
          
              // ENTER - SPACE
              case Keys.Enter:
              case Keys.Space:
                // ProcessKeyEnter always returns 2, so Enter and Space are consumed but never
                // change the selection.
                selInternally = ProcessKeyEnter();
                break;
          
            }

            // Selection follows focus only when a handler reported a move.
            if (selInternally == 1 && this._focusedObject != null) {
              SelectedObject = this._focusedObject;
            }
                  
            suppressCallBack = false;
            // A result of 2 also returns true, so a key that moved nothing is still kept from the
            // base class.
            if (selInternally > 0) {
              return true;
            }
          }
        }
      }
      return base.ProcessCmdKey (ref msg, keyData);
    }
    
    /// <summary>
    /// Process key pressings.
    /// </summary>
    /// <returns></returns>
    private int ProcessKeyDown() {

      // Steps forward with GetNextObject. When the vertical scrollbar shows and the candidate's
      // vertical band is not inside panelClientRect, scrolls down by its height plus spacing: a
      // 24-pixel group header with GroupSpacing 2 moves the scroll by 26.
      object next;

      do {

        next = GetNextObject(this._focusedObject, 1, true, true);

        if (next != null) {
          int vGap = this.ItemSpacing;
          RectangleF nextRect = GetObjectBounds(next, true);
          // Groups are measured by their header rectangle and spaced by GroupSpacing; items use
          // their bounds and ItemSpacing.
          if (next is NavigatorGroupLite) {
            vGap = this.GroupSpacing;

            nextRect = ((NavigatorGroupLite)next).HeaderRect;
          }
          
          if (this.isVScrollVisible) {
            if (!panelClientRect.Contains(new Rectangle(panelClientRect.X, (int)nextRect.Y - this.CurrentScrollPos.Y,
              panelClientRect.Width, (int)nextRect.Height))) {
              this.CurrentScrollPos = new Point(CurrentScrollPos.X, CurrentScrollPos.Y + (int)nextRect.Height + vGap);
            }
          }
        }

        // Returns 2 when there is nothing further or navigation returned the current object, which
        // also ends the loop at the end of the list.
        if (next == null || this._focusedObject == next) {
          return 2; // No.
        }

        // Focus moves onto each candidate, and the loop repeats while it is hidden or disabled, so
        // such objects are passed over.
        this.FocusedObject = next;
      } 
      while (!IsObjectVisible(next) || !IsObjectEnabled(next));

      return 1; // Yes.
    }

    private int ProcessKeyUp() {

      object next;
      
      do {
        // Mirrors ProcessKeyDown with GetPrevObject, scrolling up by the candidate's height plus
        // spacing.
        next = GetPrevObject(this._focusedObject, 1, true, true);
        
        if (next != null) {
          int vGap = this.ItemSpacing;
          RectangleF nextRect = GetObjectBounds(next, true);
          if (next is NavigatorGroupLite) {
            vGap = this.GroupSpacing;

            nextRect = ((NavigatorGroupLite)next).HeaderRect;
          }
          
          if (this.isVScrollVisible) {
            if (!panelClientRect.Contains(new Rectangle(panelClientRect.X, (int)nextRect.Y - this.CurrentScrollPos.Y,
              panelClientRect.Width, (int)nextRect.Height))) {
              this.CurrentScrollPos = new Point(CurrentScrollPos.X, CurrentScrollPos.Y - (int)(nextRect.Height + vGap));
            }
          }
        }

        if (next == null || this._focusedObject == next) {
          return 2; // No.
        }

        this.FocusedObject = next;
      } 
      while (!IsObjectVisible(next) || !IsObjectEnabled(next));

      return 1; // Yes.
    }

    private int ProcessKeyLeft() {

      object next;
      
      do {
        // Uses GetNextObject and the horizontal band; when the horizontal scrollbar shows and the
        // candidate lies outside it, scroll X grows by its width plus spacing.
        next = GetNextObject(this._focusedObject, 1, true, true);
        
        if (next != null) {
          int vGap = this.ItemSpacing;
          RectangleF nextRect = GetObjectBounds(next, true);
          if (next is NavigatorGroupLite) {
            vGap = this.GroupSpacing;

            nextRect = ((NavigatorGroupLite)next).HeaderRect;
          }
          
          if (this.isHScrollVisible) {
            if (!panelClientRect.Contains(new Rectangle(
              (int)nextRect.X - this.CurrentScrollPos.X, panelClientRect.Y,
              (int)nextRect.Width, panelClientRect.Height))) {
              this.CurrentScrollPos = new Point(CurrentScrollPos.X + (int)nextRect.Width + vGap, CurrentScrollPos.Y);
            }
          }
        }

        if (next == null || this._focusedObject == next) {
          return 2; // No.
        }

        this.FocusedObject = next;
      } 
      while (!IsObjectVisible(next) || !IsObjectEnabled(next));

      return 1; // Yes.
    }

    private int ProcessKeyRight() {

      object next;
      
      do {
        // Uses GetPrevObject and reduces scroll X by the candidate's width plus spacing when it
        // lies outside the visible band.
        next = GetPrevObject(this._focusedObject, 1, true, true);
        
        if (next != null) {
          int vGap = this.ItemSpacing;
          RectangleF nextRect = GetObjectBounds(next, true);
          if (next is NavigatorGroupLite) {
            vGap = this.GroupSpacing;

            nextRect = ((NavigatorGroupLite)next).HeaderRect;
          }
          
          if (this.isHScrollVisible) {
            if (!panelClientRect.Contains(new Rectangle(
              (int)nextRect.X - this.CurrentScrollPos.X, panelClientRect.Y,
              (int)nextRect.Width, panelClientRect.Height))) {
              this.CurrentScrollPos = new Point(CurrentScrollPos.X - (int)(nextRect.Width + vGap), CurrentScrollPos.Y);
            }
          }
        }

        if (next == null || this._focusedObject == next) {
          return 2; // No.
        }

        this.FocusedObject = next;
      } 
      while (!IsObjectVisible(next) || !IsObjectEnabled(next));

      return 1; // Yes.
    }

    private int ProcessHorizontalKeyPageDown() {
      
      Point next = Point.Empty;
      object nextObject = null;
      object focused = this._focusedObject;
      
      RectangleF itemRect = GetObjectBounds(focused);
      if (focused is NavigatorGroupLite) {
        itemRect = ((NavigatorGroupLite)focused).HeaderRect;
      }

      // With no horizontal scrollbar the key does nothing and returns 2.
      if (!this.isHScrollVisible) {
        return 2; // No.
      }

      // Probes one panel width right of the focused object's visible left edge: an item at X 300
      // with scroll X 100 and a 400-pixel panel probes from X 600.
      next = new Point((int)itemRect.X - this.CurrentScrollPos.X + panelClientRect.Width, (int)itemRect.Y);

      int step = 0;
      nextObject = null;

      // Tries up to ten points, 5 pixels apart (offsets 0 through 45), until one hits an object.
      while (nextObject == null && step < 50) {
        nextObject = GetObjectAt(next.X + step, next.Y);
        step += 5;
      }

      if (nextObject != null) {
        if (nextObject is NavigatorGroupLite) {
          // The found object's absolute left edge becomes the scroll X, bringing it to the start
          // of the panel.
          this.CurrentScrollPos = 
            new Point((int)((NavigatorGroupLite)nextObject).HeaderRect.X, this.CurrentScrollPos.Y);
        }
        else {
          this.CurrentScrollPos = new Point(GetObjectBounds(nextObject).X, this.CurrentScrollPos.Y);
        }
      }
      else {
        // If no probe hit, focus jumps to the last entry of CurrentList and the scroll goes to
        // scrollMaxValue.
        nextObject = this.CurrentList[this.CurrentList.Count-1];
        this.CurrentScrollPos = new Point(this.scrollMaxValue, this.CurrentScrollPos.Y);
      }

      // Reports a move only when focus actually changed.
      if (nextObject != null && this._focusedObject != nextObject) {
        this.FocusedObject = nextObject;
      
        return 1; // Yes.
      }

      return 2; // No.
    }

    private int ProcessHorizontalKeyPageUp() {

      Point next = Point.Empty;
      object nextObject = null;
      object focused = this._focusedObject;
      
      // The page methods read bounds without the scroll adjustment and subtract the scroll
      // offset themselves below.
      RectangleF itemRect = GetObjectBounds(focused);
      if (focused is NavigatorGroupLite) {
        itemRect = ((NavigatorGroupLite)focused).HeaderRect;
      }

      if (!this.isHScrollVisible) {
        return 2; // No.
      }

      // Probes one panel width left of the focused object's visible left edge, again stepping
      // right in 5-pixel increments.
      next = new Point((int)itemRect.X - this.CurrentScrollPos.X - panelClientRect.Width, (int)itemRect.Y);

      int step = 0;
      nextObject = null;

      while (nextObject == null && step < 50) {
        nextObject = GetObjectAt(next.X + step, next.Y);
        step += 5;
      }

      if (nextObject != null) {
        // When the probe finds the object already focused, neither scroll nor focus changes and 2
        // is returned.
        if (this._focusedObject != nextObject) {
          if (nextObject is NavigatorGroupLite) {
            this.CurrentScrollPos =
              new Point((int)((NavigatorGroupLite)nextObject).HeaderRect.X, this.CurrentScrollPos.Y);
          }
          else {
            this.CurrentScrollPos = new Point(GetObjectBounds(nextObject).X, this.CurrentScrollPos.Y);
          }

          this.FocusedObject = nextObject;
          
          return 1; // Yes.
        }
      }
      else if (this.CurrentList.Count > 0 && this._focusedObject != this.CurrentList[0]) {
        this.CurrentScrollPos = new Point(this.scrollMinValue, this.CurrentScrollPos.Y);
        this.FocusedObject = this.CurrentList[0];
        
        return 1; // Yes.
      }

      return 2; // No.
    }

    private int ProcessVerticalKeyPageDown() {

      Point next = Point.Empty;
      object nextObject = null;
      object focused = this._focusedObject;
      
      RectangleF itemRect = GetObjectBounds(focused);
      if (focused is NavigatorGroupLite) {
        itemRect = ((NavigatorGroupLite)focused).HeaderRect;
      }

      // With no vertical scrollbar the key does nothing and returns 2.
      if (!this.isVScrollVisible) {
        return 2; // No.
      }

      // Probes one panel height below the focused object's visible top: an item at Y 500 with
      // scroll Y 200 and a 300-pixel panel probes from Y 600 to 645.
      next = new Point((int)itemRect.X, (int)itemRect.Y - this.CurrentScrollPos.Y + panelClientRect.Height);

      int step = 0;
      nextObject = null;

      while (nextObject == null && step < 50) {
        nextObject = GetObjectAt(next.X, next.Y + step);
        step += 5;
      }

      if (nextObject != null) {
        if (nextObject is NavigatorGroupLite) {
          this.CurrentScrollPos = 
            new Point(this.CurrentScrollPos.X, (int)((NavigatorGroupLite)nextObject).HeaderRect.Y);
        }
        else {
          // The found object's absolute top becomes the scroll Y, bringing it to the top of the
          // panel.
          this.CurrentScrollPos = new Point(this.CurrentScrollPos.X, GetObjectBounds(nextObject).Y);
        }
      }
      else {
        // If no probe hit, focus jumps to the last entry and the scroll to scrollMaxValue.
        nextObject = this.CurrentList[this.CurrentList.Count-1];
        this.CurrentScrollPos = new Point(this.CurrentScrollPos.X, this.scrollMaxValue);
      }

      if (nextObject != null && this._focusedObject != nextObject) {
        this.FocusedObject = nextObject;
      
        return 1; // Yes.
      }

      return 2; // No.
    }

    private int ProcessVerticalKeyPageUp() {

      Point next = Point.Empty;
      object nextObject = null;
      object focused = this._focusedObject;
      
      RectangleF itemRect = GetObjectBounds(focused);
      if (focused is NavigatorGroupLite) {
        itemRect = ((NavigatorGroupLite)focused).HeaderRect;
      }

      if (!this.isVScrollVisible) {
        return 2; // No.
      }

      // Probes one panel height above the focused object's visible top; the probes still step
      // downward by 5 pixels.
      next = new Point((int)itemRect.X, (int)itemRect.Y - this.CurrentScrollPos.Y - panelClientRect.Height);

      int step = 0;
      nextObject = null;

      while (nextObject == null && step < 50) {
        nextObject = GetObjectAt(next.X, next.Y + step);
        step += 5;
      }

      if (nextObject != null) {
        if (this._focusedObject != nextObject) {
          if (nextObject is NavigatorGroupLite) {
            this.CurrentScrollPos =
              new Point(this.CurrentScrollPos.X, (int)((NavigatorGroupLite)nextObject).HeaderRect.Y);
          }
          else {
            this.CurrentScrollPos = new Point(this.CurrentScrollPos.X, GetObjectBounds(nextObject).Y);
          }
        
          this.FocusedObject = nextObject;
          return 1; // Yes.
        }
      }
      else if (this.CurrentList.Count > 0 && this._focusedObject != this.CurrentList[0]) {
        this.CurrentScrollPos = new Point(this.CurrentScrollPos.X, this.scrollMinValue);
        this.FocusedObject = this.CurrentList[0];
        return 1; // Yes.
      }
      return 2; // No.
    }

    private int ProcessKeyHome() {
      if (this.CurrentList.Count > 0) {
        // Focus moves to the object GetFirstObject returns; returns 2 when it is null or already
        // focused.
        object first = GetFirstObject(true, true);
      
        if (first != null && this._focusedObject != first) {
          this.FocusedObject = first;

          // Only the axis matching Orientation is reset to scrollMinValue, and only while that
          // axis's scrollbar shows.
          switch (this.Orientation) {
            case Orientation.Horizontal:
              if (this.isHScrollVisible) {
                this.CurrentScrollPos = new Point(this.scrollMinValue, this.CurrentScrollPos.Y);
              }
              break;

            case Orientation.Vertical:
              if (this.isVScrollVisible) {
                this.CurrentScrollPos = new Point(this.CurrentScrollPos.X, this.scrollMinValue);
              }
              break;
          }

          return 1; // Yes.
        }

      }
      return 2; // No.
    }

    private int ProcessKeyEnd() {
      if (this.CurrentList.Count > 0) {
        // Mirrors ProcessKeyHome with GetLastObject, moving the scroll to scrollMaxValue.
        object last = GetLastObject(true, true);
      
        if (last != null && this._focusedObject != last) {
          this.FocusedObject = last;

          switch (this.Orientation) {
            case Orientation.Horizontal:
              if (this.isHScrollVisible) {
                this.CurrentScrollPos = new Point(this.scrollMaxValue, this.CurrentScrollPos.Y);
              }
              break;

            case Orientation.Vertical:
              if (this.isVScrollVisible) {
                this.CurrentScrollPos = new Point(this.CurrentScrollPos.X, this.scrollMaxValue);
              }
              break;
          }

          return 1; // Yes.
        }
      }
      return 2; // No.
    }

    private int ProcessKeyEnter() {
      // A focused group is toggled between expanded and collapsed; a focused item gets no action,
      // yet the key is still consumed.
      if (this._focusedObject != null && this._focusedObject is ListGroupLite) {
        ((ListGroupLite)this._focusedObject).Toggle();
      }
      return 2; // No.
    }

    /// <summary>
    /// Updates the current list of visible objects (displayed).
    /// </summary>
    protected override void UpdateCurrentList() {
      // Runs base.UpdateCurrentList before appending, so display order is each visible group
      // followed by its items, the order GetPrevGroup and key navigation walk.
      base.UpdateCurrentList ();
    
      foreach (ListGroupLite lbGroup in this.Groups) {
        // Layout reset and parent assignment happen for every group, hidden ones included.
        lbGroup.ResetLayout();
        lbGroup.SetParent(this);

        if (lbGroup.Visible) {
          this.CurrentList.Add(lbGroup);
          // Items of a collapsed or hidden group are neither laid out nor given their group and
          // parent in this pass, and they stay out of CurrentList.
          if (lbGroup.Expanded) {
            foreach (ListBarItemLite lbItem in lbGroup.Items) {
              ResetObjectLayout(lbItem);
              lbItem.SetGroup(lbGroup);
              lbItem.SetParent(this);

              if (lbItem.Visible) {
                this.CurrentList.Add(lbItem); // Add item only if group is expanded.
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Updates the layout of the control.
    /// </summary>
    public override void UpdateLayout() {
      // Requests a full update with UpdateAction.All, passing false as the second argument.
      UpdateLayout(UpdateAction.All, false);
    }
  }
}
