/*
 * Lays out ListBarLite items, panels and separators, shows or hides the two scroll buttons, and
 * handles mouse focus, selection, hover and style reset for this part of the class. Each layout
 * method first calls UpdateCurrentItemFormatStyle, then reads the shared currentItemFormatStyle
 * field for margin, padding, spacing and font. Each one stores bounds on the item through the
 * SetObject* helpers and returns the size it took. EstimateScrollBarVisibility sets
 * isHScrollVisible or isVScrollVisible from listSize, so it has to run before
 * UpdateHorizontalScrollBar or UpdateVerticalScrollBar read that flag to place the buttons and set
 * scrollMaxValue and scrollStep. Mouse handlers pass hit-test results to ProcessItemSelection and
 * ProcessHoverObject, and the ShouldSerialize/Reset pairs follow the WinForms designer naming
 * convention for each style property.
 */
#region IntegralUI for WinForms Namespaces
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Drawing;
using LidorSystems.IntegralUI.Style;
#endregion

#region System.Drawing Namespace
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
#endregion

#region System.Windows.Forms Namespace
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
#endregion

#region System Namespace
using System;
using System.Security.Permissions;
#endregion

#region System.Collection Namespace
using System.Collections.ObjectModel;
#endregion



namespace QuickStart.Controls
{
    /// <summary>
    /// Represents the navigator object similar to Outlook 2003 navigation paine.
    /// </summary>
    public partial class ListBarLite : NavigatorBaseLite
    {

        #region - Internal UI Update Methods for ListItemLite -

        /// <summary>
        /// Lays out one item for horizontal orientation, where items run side by side: image on
        /// top, text below it, and the item filling the full height of the field. It returns the
        /// item's outer size (without margins) so the caller can advance along the row. If
        /// currentItemFormatStyle is null it returns SizeF.Empty and stores no bounds.
        /// </summary>
        private SizeF UpdateItemHorizontalLayout(ListBarItemLite item, RectangleF parentContentSpace)
        {
            SizeF itemSize = SizeF.Empty;

            if (currentItemFormatStyle != null)
            {
                // This must run before any currentItemFormatStyle read below, because it loads the
                // style that this item uses.
                UpdateCurrentItemFormatStyle(item);
                // The field is the parent space shrunk by the style margins. For example, parent
                // (0,0,100,200) with margin 2 on all sides gives (2,2,96,196). Negative widths are
                // not clamped.
                RectangleF itemFieldRect = new RectangleF(parentContentSpace.X + currentItemFormatStyle.Margin.Left,
                    parentContentSpace.Y + currentItemFormatStyle.Margin.Top,
                    parentContentSpace.Width - (currentItemFormatStyle.Margin.Left + currentItemFormatStyle.Margin.Right),
                    parentContentSpace.Height - (currentItemFormatStyle.Margin.Top + currentItemFormatStyle.Margin.Bottom));

                // The draw point starts at the padded top-left of the field and moves down as each
                // part is placed.
                PointF currDrawPoint = new PointF(itemFieldRect.X + currentItemFormatStyle.Padding.Left,
                    itemFieldRect.Y + currentItemFormatStyle.Padding.Top);

                // An empty itemImgSize means items get no image slot, so no image rect is set and
                // no vertical space is reserved.
                if (itemImgSize.IsEmpty == false)
                {
                    // Only an image fetched from the list is marked for disposal after measuring;
                    // an image returned by GetObjectImage is left alone.
                    bool doDispose = false;
                    Size iconImgSize = itemImgSize;
                    Image img = this.GetObjectImage(item);
                    if (img == null)
                    {
                        img = this.GetObjectImageFromList(item);
                        doDispose = true;
                    }
                    if (img != null)
                    {
                        // ImageScaleFactor is a percentage. A 32x32 image at 50/50 gives 16x16,
                        // and the result is then capped at itemImgSize on each axis. The slot
                        // keeps itemImgSize even when the drawn image is smaller.
                        iconImgSize = new Size((int)(((float)img.Width * (float)currentItemFormatStyle.ImageScaleFactor.X) / 100f),
                            (int)(((float)img.Height * (float)currentItemFormatStyle.ImageScaleFactor.Y) / 100f));
                        if (iconImgSize.Width > itemImgSize.Width)
                            iconImgSize.Width = itemImgSize.Width;
                        if (iconImgSize.Height > itemImgSize.Height)
                            iconImgSize.Height = itemImgSize.Height;
                        if (doDispose)
                        {
                            img.Dispose();
                        }
                    }

                    // When no image is found, iconImgSize stays at itemImgSize, so the rect still
                    // covers the full slot.
                    this.SetObjectImageRect(item, new RectangleF(currDrawPoint.X, currDrawPoint.Y, iconImgSize.Width, iconImgSize.Height));
                    // The text starts below the whole image slot plus ContentSpacing, not below
                    // the scaled image, so items with small images keep their text on one
                    // baseline.
                    currDrawPoint.Y += (float)itemImgSize.Height + currentItemFormatStyle.ContentSpacing;
                    itemSize.Height += (float)itemImgSize.Height + currentItemFormatStyle.ContentSpacing;
                }
                // The item is at least as wide as the image slot, even when that slot is empty
                // (0).
                if (itemImgSize.Width > itemSize.Width)
                    itemSize.Width = itemImgSize.Width;

                // A 2x2 bitmap only supplies a Graphics to measure with. Both are disposed right
                // after measuring and are never drawn to.
                Bitmap bmp = new Bitmap(2, 2);
                Graphics gdi = Graphics.FromImage(bmp);

                SizeF textSize = ControlBase.GetTextSize(gdi, CommonMethods.ConvertToIntRect(new RectangleF(currDrawPoint, SizeF.Empty)), item.Text,
                    currentItemFormatStyle.Font, false);
                gdi.Dispose();
                bmp.Dispose();
                this.SetObjectTextSize(item, textSize);
                itemSize.Height += (int)textSize.Width;
                this.SetObjectTextRect(item, new RectangleF(currDrawPoint.X, currDrawPoint.Y, textSize.Height, textSize.Width));

                // The text's height (its extent across the run) widens the item when it is wider
                // than the image slot.
                if (textSize.Height > itemSize.Width)
                    itemSize.Width = (int)textSize.Height;

                itemSize.Width += currentItemFormatStyle.Padding.Left + currentItemFormatStyle.Padding.Right;
                
                itemSize.Height = itemFieldRect.Height;

                // The bounds start at the field origin (inside the margins) and are rounded to an
                // integer rectangle.
                this.SetObjectBounds(item, CommonMethods.ConvertToIntRect(new RectangleF(itemFieldRect.X, itemFieldRect.Y, itemSize.Width, itemSize.Height)));
                // The content rect is the bounds minus padding. The Adjust calls then fit the
                // stored image and text rects into it, so they must come after
                // SetObjectContentRect and read item.ContentRect.
                this.SetObjectContentRect(item, new RectangleF(itemFieldRect.X + currentItemFormatStyle.Padding.Left,
                                                                            itemFieldRect.Y + currentItemFormatStyle.Padding.Top,
                                                                            itemSize.Width - (currentItemFormatStyle.Padding.Left + currentItemFormatStyle.Padding.Right),
                                                                            itemSize.Height - (currentItemFormatStyle.Padding.Top + currentItemFormatStyle.Padding.Bottom)));
                this.AdjustObjectImageRect(item, item.ContentRect);
                this.AdjustObjectTextRect(item, item.ContentRect);
            }
            return itemSize;
        }

        /// <summary>
        /// Vertical twin of UpdateItemHorizontalLayout. Items stack top to bottom: image on the
        /// left, text to its right, and the item stretched to the full field width with its height
        /// taken from its content. It returns SizeF.Empty when currentItemFormatStyle is null.
        /// </summary>
        private SizeF UpdateItemVerticalLayout(ListBarItemLite item, RectangleF parentContentSpace)
        {
            SizeF itemSize = SizeF.Empty;

            if (currentItemFormatStyle != null)
            {
                UpdateCurrentItemFormatStyle(item);
                RectangleF itemFieldRect = new RectangleF(parentContentSpace.X + currentItemFormatStyle.Margin.Left,
                    parentContentSpace.Y + currentItemFormatStyle.Margin.Top,
                    parentContentSpace.Width - (currentItemFormatStyle.Margin.Left + currentItemFormatStyle.Margin.Right),
                    parentContentSpace.Height - (currentItemFormatStyle.Margin.Top + currentItemFormatStyle.Margin.Bottom));

                PointF currDrawPoint = new PointF(itemFieldRect.X + currentItemFormatStyle.Padding.Left,
                    itemFieldRect.Y + currentItemFormatStyle.Padding.Top);

                if (itemImgSize.IsEmpty == false)
                {
                    bool doDispose = false;
                    Size iconImgSize = itemImgSize;
                    Image img = this.GetObjectImage(item);
                    if (img == null)
                    {
                        img = this.GetObjectImageFromList(item);
                        doDispose = true;
                    }
                    if (img != null)
                    {
                        iconImgSize = new Size((int)(((float)img.Width * (float)currentItemFormatStyle.ImageScaleFactor.X) / 100f),
                            (int)(((float)img.Height * (float)currentItemFormatStyle.ImageScaleFactor.Y) / 100f));
                        if (iconImgSize.Width > itemImgSize.Width)
                            iconImgSize.Width = itemImgSize.Width;
                        if (iconImgSize.Height > itemImgSize.Height)
                            iconImgSize.Height = itemImgSize.Height;
                        if (doDispose)
                        {
                            img.Dispose();
                        }
                    }

                    this.SetObjectImageRect(item, new RectangleF(currDrawPoint.X, currDrawPoint.Y, iconImgSize.Width, iconImgSize.Height));
                    // The text starts right of the whole image slot plus ContentSpacing, and that
                    // same amount is added to the item width.
                    currDrawPoint.X += (float)itemImgSize.Width + currentItemFormatStyle.ContentSpacing;
                    itemSize.Width += (float)itemImgSize.Width + currentItemFormatStyle.ContentSpacing;
                }
                // The item is at least as tall as the image slot.
                if (itemImgSize.Height > itemSize.Height)
                    itemSize.Height = itemImgSize.Height;

                Bitmap bmp = new Bitmap(2, 2);
                Graphics gdi = Graphics.FromImage(bmp);
                SizeF textSize = ControlBase.GetTextSize(gdi, CommonMethods.ConvertToIntRect(new RectangleF(currDrawPoint, SizeF.Empty)), item.Text,
                    currentItemFormatStyle.Font, false);
                gdi.Dispose();
                bmp.Dispose();
                this.SetObjectTextSize(item, textSize);
                // Unlike the horizontal case, the text keeps its measured orientation: its width
                // adds to the item width, and the text rect uses textSize as is.
                itemSize.Width += (int)textSize.Width;
                this.SetObjectTextRect(item, new RectangleF(currDrawPoint, textSize));

                if (textSize.Height > itemSize.Height)
                    itemSize.Height = (int)textSize.Height;



                // The accumulated width is replaced by the full field width, so every vertical
                // item spans the field.
                itemSize.Width = itemFieldRect.Width;
                itemSize.Height += currentItemFormatStyle.Padding.Top + currentItemFormatStyle.Padding.Bottom;

                this.SetObjectBounds(item, CommonMethods.ConvertToIntRect(new RectangleF(itemFieldRect.X, itemFieldRect.Y, itemSize.Width, itemSize.Height)));
                this.SetObjectContentRect(item, new RectangleF(itemFieldRect.X + currentItemFormatStyle.Padding.Left,
                                                                            itemFieldRect.Y + currentItemFormatStyle.Padding.Top,
                                                                            itemSize.Width - (currentItemFormatStyle.Padding.Left + currentItemFormatStyle.Padding.Right),
                                                                            itemSize.Height - (currentItemFormatStyle.Padding.Top + currentItemFormatStyle.Padding.Bottom)));
                this.AdjustObjectImageRect(item, item.ContentRect);
                this.AdjustObjectTextRect(item, item.ContentRect);
            }
            return itemSize;
        }




        /// <summary>
        /// Returns the size a panel item would take: the hosted panel's current Width and Height (0
        /// when there is no panel) plus the style padding. Nothing is stored on the item. Example:
        /// a 120x80 panel with padding 3 on all sides gives 126x86.
        /// </summary>
        private SizeF CalcPanelSize(ListBarItemLite item)
        {
            SizeF size = SizeF.Empty;
            UpdateCurrentItemFormatStyle(item);
            if (item.Panel != null)
            {
                if (item.Panel.Width > size.Width)
                    size.Width = item.Panel.Width;
                if (item.Panel.Height > size.Height)
                    size.Height = item.Panel.Height;
            }
            size.Width += currentItemFormatStyle.Padding.Left + currentItemFormatStyle.Padding.Right;
            size.Height += currentItemFormatStyle.Padding.Top + currentItemFormatStyle.Padding.Bottom;
            return size;
        }

        /// <summary>
        /// Places an item's hosted panel for horizontal orientation and adds it to the parent
        /// group's content panel. The panel gets its OriginalSize width and the padded field
        /// height. Returns the item's width (panel width plus padding) and the full field height.
        /// </summary>
        private SizeF UpdatePanelHorizontalLayout(ListGroupLite parentGroup, ListBarItemLite item, RectangleF parentContentSpace)
        {
            SizeF itemSize = SizeF.Empty;
            UpdateCurrentItemFormatStyle(item);
            RectangleF itemFieldRect = new RectangleF(parentContentSpace.X + currentItemFormatStyle.Margin.Left,
                    parentContentSpace.Y + currentItemFormatStyle.Margin.Top,
                    parentContentSpace.Width - (currentItemFormatStyle.Margin.Left + currentItemFormatStyle.Margin.Right),
                    parentContentSpace.Height - (currentItemFormatStyle.Margin.Top + currentItemFormatStyle.Margin.Bottom));

            PointF currDrawPoint = new PointF(itemFieldRect.X + currentItemFormatStyle.Padding.Left,
                itemFieldRect.Y + currentItemFormatStyle.Padding.Top);

            if (item.Panel != null)
            {
                // Position comes from the padded draw point, width from OriginalSize, and height
                // from the field less top and bottom padding.
                Rectangle rc = new Rectangle((int)currDrawPoint.X, (int)currDrawPoint.Y, item.Panel.OriginalSize.Width, (int)(itemFieldRect.Height -
                    (currentItemFormatStyle.Padding.Top + currentItemFormatStyle.Padding.Bottom)));
                // rc is computed in this control's ContentPanel coordinates. Going through screen
                // coordinates turns it into coordinates of the group's ContentPanel, which will
                // hold the panel.
                item.Panel.Bounds = parentGroup.ContentPanel.RectangleToClient(this.ContentPanel.RectangleToScreen(rc));

                // The panel is added to the group's ContentPanel on each layout pass, after its
                // Bounds are set.
                parentGroup.ContentPanel.Controls.Add(item.Panel);
                if (item.Panel.OriginalSize.Width > itemSize.Width)
                    itemSize.Width = item.Panel.OriginalSize.Width;
            }
            itemSize.Width += currentItemFormatStyle.Padding.Left + currentItemFormatStyle.Padding.Right;

            // The item always takes the full field height, whatever the panel's height.
            itemSize.Height = itemFieldRect.Height;

            // Only bounds are stored for panel items; no content, image or text rects are set
            // here.
            this.SetObjectBounds(item, CommonMethods.ConvertToIntRect(new RectangleF(itemFieldRect.X, itemFieldRect.Y, itemSize.Width, itemSize.Height)));
            return itemSize;
        }


        /// <summary>
        /// Vertical twin of UpdatePanelHorizontalLayout. The panel spans the padded field width,
        /// keeps its OriginalSize height, and is reparented into the group's ContentPanel. The
        /// item's height is that panel height plus padding, and its width is the full field width.
        /// </summary>
        private SizeF UpdatePanelVerticalLayout(ListGroupLite parentGroup, ListBarItemLite item, RectangleF parentContentSpace)
        {
            SizeF itemSize = SizeF.Empty;
            UpdateCurrentItemFormatStyle(item);
            RectangleF itemFieldRect = new RectangleF(parentContentSpace.X + currentItemFormatStyle.Margin.Left,
                    parentContentSpace.Y + currentItemFormatStyle.Margin.Top,
                    parentContentSpace.Width - (currentItemFormatStyle.Margin.Left + currentItemFormatStyle.Margin.Right),
                    parentContentSpace.Height - (currentItemFormatStyle.Margin.Top + currentItemFormatStyle.Margin.Bottom));

            PointF currDrawPoint = new PointF(itemFieldRect.X + currentItemFormatStyle.Padding.Left,
                itemFieldRect.Y + currentItemFormatStyle.Padding.Top);

            if (item.Panel != null)
            {
                // The width is the field width less left and right padding, cast to int. The
                // height comes from OriginalSize.
                Rectangle rc = new Rectangle((int)currDrawPoint.X, (int)currDrawPoint.Y, (int)(itemFieldRect.Width -
                    (currentItemFormatStyle.Padding.Left + currentItemFormatStyle.Padding.Right)), item.Panel.OriginalSize.Height);
                // This converts coordinates from this control's ContentPanel to the group's
                // ContentPanel, as in the horizontal case.
                item.Panel.Bounds = parentGroup.ContentPanel.RectangleToClient(this.ContentPanel.RectangleToScreen(rc));

                parentGroup.ContentPanel.Controls.Add(item.Panel);
                if (item.Panel.OriginalSize.Height > itemSize.Height)
                    itemSize.Height = item.Panel.OriginalSize.Height;
            }

            // Without a panel, the item is still as wide as the field, and its height is only the
            // top plus bottom padding.
            itemSize.Width = itemFieldRect.Width;
            itemSize.Height += currentItemFormatStyle.Padding.Top + currentItemFormatStyle.Padding.Bottom;

            this.SetObjectBounds(item, CommonMethods.ConvertToIntRect(new RectangleF(itemFieldRect.X, itemFieldRect.Y, itemSize.Width, itemSize.Height)));
            return itemSize;
        }



        /// <summary>
        /// A separator's natural size is a fixed 4x4 core plus padding on each axis. For example,
        /// padding 2 on all sides gives 8x8.
        /// </summary>
        private SizeF CalcSeparatorSize(ListBarItemLite item)
        {
            SizeF size = SizeF.Empty;
            UpdateCurrentItemFormatStyle(item);
            size.Width = 4;
            size.Height = 4;
            size.Width += currentItemFormatStyle.Padding.Left + currentItemFormatStyle.Padding.Right;
            size.Height += currentItemFormatStyle.Padding.Top + currentItemFormatStyle.Padding.Bottom;
            return size;
        }


        /// <summary>
        /// Horizontal separator: 4 px plus left and right padding wide, and the full field height
        /// tall. Only bounds are stored.
        /// </summary>
        private SizeF UpdateSeparatorHorizontalLayout(ListBarItemLite item, RectangleF parentContentSpace)
        {
            SizeF itemSize = SizeF.Empty;
            UpdateCurrentItemFormatStyle(item);
            RectangleF itemFieldRect = new RectangleF(parentContentSpace.X + currentItemFormatStyle.Margin.Left,
                    parentContentSpace.Y + currentItemFormatStyle.Margin.Top,
                    parentContentSpace.Width - (currentItemFormatStyle.Margin.Left + currentItemFormatStyle.Margin.Right),
                    parentContentSpace.Height - (currentItemFormatStyle.Margin.Top + currentItemFormatStyle.Margin.Bottom));

            PointF currDrawPoint = new PointF(itemFieldRect.X + currentItemFormatStyle.Padding.Left,
                itemFieldRect.Y + currentItemFormatStyle.Padding.Top);


            currDrawPoint.Y = itemFieldRect.Y + currentItemFormatStyle.Padding.Top;

            itemSize.Width = 4;
            itemSize.Height = itemFieldRect.Height - (currentItemFormatStyle.Padding.Top + currentItemFormatStyle.Padding.Bottom);

            itemSize.Width += currentItemFormatStyle.Padding.Left + currentItemFormatStyle.Padding.Right;

            itemSize.Height = itemFieldRect.Height;

            this.SetObjectBounds(item, CommonMethods.ConvertToIntRect(new RectangleF(itemFieldRect.X, itemFieldRect.Y, itemSize.Width, itemSize.Height)));
            return itemSize;
        }


        /// <summary>
        /// Vertical separator: the full field width wide, and 4 px plus top and bottom padding
        /// tall. Only bounds are stored.
        /// </summary>
        private SizeF UpdateSeparatorVerticalLayout(ListBarItemLite item, RectangleF parentContentSpace)
        {
            SizeF itemSize = SizeF.Empty;
            UpdateCurrentItemFormatStyle(item);
            RectangleF itemFieldRect = new RectangleF(parentContentSpace.X + currentItemFormatStyle.Margin.Left,
                    parentContentSpace.Y + currentItemFormatStyle.Margin.Top,
                    parentContentSpace.Width - (currentItemFormatStyle.Margin.Left + currentItemFormatStyle.Margin.Right),
                    parentContentSpace.Height - (currentItemFormatStyle.Margin.Top + currentItemFormatStyle.Margin.Bottom));

            PointF currDrawPoint = new PointF(itemFieldRect.X + currentItemFormatStyle.Padding.Left,
                itemFieldRect.Y + currentItemFormatStyle.Padding.Top);



            currDrawPoint.X = itemFieldRect.X + currentItemFormatStyle.Padding.Left;

            itemSize.Width = itemFieldRect.Width - (currentItemFormatStyle.Padding.Left + currentItemFormatStyle.Padding.Right);
            itemSize.Height = 4;

            itemSize.Width = itemFieldRect.Width;
            itemSize.Height += currentItemFormatStyle.Padding.Top + currentItemFormatStyle.Padding.Bottom;

            this.SetObjectBounds(item, CommonMethods.ConvertToIntRect(new RectangleF(itemFieldRect.X, itemFieldRect.Y, itemSize.Width, itemSize.Height)));
            return itemSize;
        }


        #endregion

        #region - UI Update Events -

        /// <summary>
        /// Decides whether scroll buttons are needed along the current orientation. Only the flag
        /// for that axis is reset and possibly set; the other flag is left untouched.
        /// </summary>
        private void EstimateScrollBarVisibility()
        {
            Orientation orientation = this.Orientation;
            if (orientation == System.Windows.Forms.Orientation.Horizontal)
            {
                isHScrollVisible = false;

                NavigatorExpandMode expandMode = this.ExpandMode;
                if (expandMode == NavigatorExpandMode.One)
                {
                    // In One mode, the list must overflow the selected group's content area, at
                    // least one item in the selected group must be visible, and the area must be
                    // wider than two buttons with their 3-px insets. For example, with
                    // scrollButtonSize 16 the content must exceed 38 px.
                    if ((GetVisibleItemCount() > 0) && (listSize.Width > selGroupContentSize.Width) && (selGroupContentSize.Width > (2 * (scrollButtonSize + 2 + 1))))
                    {
                        isHScrollVisible = true;
                    }
                }
                else if (NavigatorExpandMode.One != expandMode)
                {
                    // In any other expand mode, the whole list is compared against the client
                    // rectangle instead.
                    if (listSize.Width > clientRect.Width)
                        isHScrollVisible = true;
                }
            }
            else if (orientation == System.Windows.Forms.Orientation.Vertical)
            {
                isVScrollVisible = false;
                NavigatorExpandMode expandMode = this.ExpandMode;
                if (expandMode == NavigatorExpandMode.One)
                {
                    // This is the vertical version of the One-mode test, using heights. A selected
                    // group with no visible items never scrolls.
                    if ((GetVisibleItemCount() > 0) && (listSize.Height > selGroupContentSize.Height) && (selGroupContentSize.Height > (2 * (scrollButtonSize + 2 + 1))))
                    {
                        isVScrollVisible = true;
                    }
                }
                else if (expandMode != NavigatorExpandMode.One)
                {
                    if (listSize.Height > clientRect.Height)
                        isVScrollVisible = true;
                }
            }
        }
        #endregion

        #region - UI Update/Layout methods -
        /// <summary>
        /// Shows and places the left and right scroll buttons, and computes scrollMaxValue and
        /// scrollStep for horizontal orientation. It reads isHScrollVisible, so
        /// EstimateScrollBarVisibility should run first.
        /// </summary>
        protected void UpdateHorizontalScrollBar()
        {
            // Nothing happens while allowUpdate is nonzero, so the buttons and scroll values keep
            // their previous state until updates are allowed again.
            if (allowUpdate == 0)
            {
                // With scrolling turned off, the scroll position is reset and both buttons are
                // hidden, whatever the overflow.
                if (Scrollable == false)
                {
                    this.CurrentScrollPos = Point.Empty;
                    scrollButtonTopLeft.Hide();
                    scrollButtonBottomRight.Hide();
                    return;
                }
                if ((isHScrollVisible) && (clientRect.Width > 0) && (clientRect.Height > 0))
                {
                    // Buttons are only ever enabled here, never disabled; a disabled control
                    // leaves them as they were.
                    if (this.Enabled == true)
                    {
                        scrollButtonTopLeft.Enabled = true;
                        scrollButtonBottomRight.Enabled = true;
                    }
                    scrollButtonTopLeft.Show();
                    scrollButtonBottomRight.Show();

                    NavigatorExpandMode expandMode = this.ExpandMode;
                    if (expandMode == NavigatorExpandMode.One)
                    {
                        // If the selected group's content rect is empty, the buttons are shown but
                        // scrollMaxValue, scrollStep and the button bounds keep their old values.
                        if (selGroupContentRect.IsEmpty == false)
                        {
                            // The maximum offset is the overflow plus one, clamped at zero. For
                            // example, a list 300 wide in 200 of content gives 101.
                            scrollMaxValue = (int)(listSize.Width - selGroupContentSize.Width) + 1;
                            if (scrollMaxValue < 0)
                                scrollMaxValue = 0;
                            // The step is the average item width over currentItemCount. For
                            // example, 300 / 5 = 60 per click, and 0 when there are no items.
                            if (currentItemCount > 0)
                                scrollStep = listSize.Width / currentItemCount;
                            else
                                scrollStep = 0;
                            // In One mode, both buttons are small squares at the bottom of the
                            // group content, inset 2 px on the left and 3 px from the right and
                            // bottom edges.
                            scrollButtonTopLeft.Bounds = new Rectangle(2, (int)selGroupContentRect.Height - scrollButtonSize - 2 - 1, scrollButtonSize, scrollButtonSize);
                            scrollButtonBottomRight.Bounds = new Rectangle((int)selGroupContentRect.Width - scrollButtonSize - 2 - 1, (int)selGroupContentRect.Height - scrollButtonSize - 2 - 1, scrollButtonSize, scrollButtonSize);
                        }
                    }
                    else
                    {
                        // Outside One mode, the visible span is the client width less two buttons
                        // and 1 px each. For example, list 500, client 300 and button 16 give 500
                        // - 266 + 1 = 235.
                        scrollMaxValue = (int)(listSize.Width - (clientRect.Width - (2 * (scrollButtonSize + 1)))) + 1;
                        if (scrollMaxValue < 0)
                            scrollMaxValue = 0;
                        if (this.CurrentList.Count > 0)
                            scrollStep = listSize.Width / this.CurrentList.Count;
                        else
                            scrollStep = 0;
                        // Here the buttons are full-height strips on the left and right edges of
                        // the client rectangle.
                        scrollButtonTopLeft.Bounds = new Rectangle(clientRect.X, clientRect.Y, scrollButtonSize, clientRect.Height);
                        scrollButtonBottomRight.Bounds = new Rectangle((clientRect.X + clientRect.Width) - scrollButtonSize, clientRect.Y, scrollButtonSize, clientRect.Height);
                    }
                }
                else
                {
                    // When there is no overflow or the client area is empty, the scroll position
                    // is reset so the content is not left shifted.
                    this.CurrentScrollPos = Point.Empty;
                    scrollButtonTopLeft.Hide();
                    scrollButtonBottomRight.Hide();
                }
            }
        }

        /// <summary>
        /// Vertical twin of UpdateHorizontalScrollBar. It uses heights, isVScrollVisible, and up
        /// and down buttons. It is likewise skipped while allowUpdate is nonzero.
        /// </summary>
        private void UpdateVerticalScrollBar()
        {
            if (allowUpdate == 0)
            {
                if (this.Scrollable == false)
                {
                    this.CurrentScrollPos = Point.Empty;
                    scrollButtonTopLeft.Hide();
                    scrollButtonBottomRight.Hide();
                    return;
                }
                if ((isVScrollVisible) && (clientRect.Width > 0) && (clientRect.Height > 0))
                {
                    if (this.Enabled == true)
                    {
                        scrollButtonTopLeft.Enabled = true;
                        scrollButtonBottomRight.Enabled = true;
                    }
                    scrollButtonTopLeft.Show();
                    scrollButtonBottomRight.Show();

                    NavigatorExpandMode expandMode = this.ExpandMode;
                    if (expandMode == NavigatorExpandMode.One)
                    {
                        if (selGroupContentRect.IsEmpty == false)
                        {
                            // The maximum offset is the height overflow plus one, clamped at zero,
                            // and the step is the list height divided by currentItemCount.
                            scrollMaxValue = (int)(listSize.Height - selGroupContentSize.Height) + 1;
                            if (scrollMaxValue < 0)
                                scrollMaxValue = 0;
                            if (currentItemCount > 0)
                                scrollStep = listSize.Height / currentItemCount;
                            else
                                scrollStep = 0;
                            // In One mode, both buttons sit at the right edge of the group
                            // content: one 2 px from the top, the other 3 px from the bottom.
                            scrollButtonTopLeft.Bounds = new Rectangle((int)selGroupContentRect.Width - scrollButtonSize - 2 - 1, 2, scrollButtonSize, scrollButtonSize);
                            scrollButtonBottomRight.Bounds = new Rectangle((int)selGroupContentRect.Width - scrollButtonSize - 2 - 1, (int)selGroupContentRect.Height - scrollButtonSize - 2 - 1, scrollButtonSize, scrollButtonSize);
                        }
                    }
                    else
                    {
                        // Outside One mode, the usable height excludes two buttons plus 1 px each
                        // before the overflow is measured.
                        scrollMaxValue = (int)(listSize.Height - (clientRect.Height - (2 * (scrollButtonSize + 1)))) + 1;
                        if (scrollMaxValue < 0)
                            scrollMaxValue = 0;
                        if (this.CurrentList.Count > 0)
                            scrollStep = listSize.Height / this.CurrentList.Count;
                        else
                            scrollStep = 0;
                        // Here the buttons are full-width strips across the top and bottom of the
                        // client rectangle.
                        scrollButtonTopLeft.Bounds = new Rectangle(clientRect.X, clientRect.Y, clientRect.Width, scrollButtonSize);
                        scrollButtonBottomRight.Bounds = new Rectangle(clientRect.X, (clientRect.Y + clientRect.Height) - scrollButtonSize, clientRect.Width, scrollButtonSize);
                    }
                }
                else
                {
                    this.CurrentScrollPos = Point.Empty;
                    scrollButtonTopLeft.Hide();
                    scrollButtonBottomRight.Hide();
                }
            }
        }

        /// <summary>
        /// Counts the items in the selected group whose Visible is true. Returns 0 when no group is
        /// selected.
        /// </summary>
        private int GetVisibleItemCount()
        {
            int visCont = 0;
            if (this.SelectedGroup != null)
            {
                foreach(ListBarItemLite objItem in this.SelectedGroup.Items)
                {
                    if (objItem.Visible == true)
                        visCont++;
                }
            }
            return visCont;
        }
        #endregion

        #region - Mouse Events -

        /// <summary>
        /// Takes focus outside design mode, then hit-tests the click. The hit object, which may be
        /// null, is passed to SelectObject, and a left click on an enabled object, or any object in
        /// design-only mode, also goes through ProcessItemSelection. Base handling runs last.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            #region check focus
            if (this.DesignMode == false)
            {
                // suppressCallBack is true only for the duration of the Focus call and is cleared
                // right after.
                suppressCallBack = true;
                this.Focus();
                suppressCallBack = false;
            }
            #endregion
            #region check item click
            Point mousePoint = new Point(e.X, e.Y);

            object clickItem = this.GetObjectAt(mousePoint);


            // SelectObject is called for every click, including misses where clickItem is null.
            this.SelectObject(clickItem);

            if (clickItem != null)
            {
                if ((this.IsObjectEnabled(clickItem) == true) || (this.IsDesignOnly() == true))
                {
                    if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                    {
                        this.ProcessItemSelection(clickItem);
                    }
                }
            }

            #endregion
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Hover is updated before the base handler raises MouseMove.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Point mousePoint = new Point(e.X, e.Y);

            this.ProcessHoverObject(mousePoint);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Turns off hover.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Clearing both hover references means that when the pointer re-enters,
            // ProcessHoverObject does a fresh hit-test and repaints.
            prevHoverObject = null;
            if (_hoverObject != null)
            {
                _hoverObject = null;
            }
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        #endregion

        #region - UI Events -
        /// <summary>
        /// Makes obj the focused object and, in Multi expand mode, toggles a group. It returns true
        /// only when that happens. Non-selectable or null objects, and any call during a drag or
        /// drag-over, return false with no change.
        /// </summary>
        private bool ProcessItemSelection(object obj)
        {
            bool retValue = false;
            if ((IsObjectSelectable(obj) == false) || (draggingStarted == true) || (dragOverInProcess == true))
                return retValue;
            if (obj != null)
            {
                if ((this.IsObjectEnabled(obj) == true) || (this.IsDesignOnly() == true))
                {
                    this.FocusedObject = obj;
                    if ((this.ExpandMode == NavigatorExpandMode.Multi) && (obj is ListGroupLite))
                    {
                        (obj as ListGroupLite).Toggle();
                    }
                    retValue = true;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Sets the hover state, and invalidates the control if we need to repaint.
        /// </summary>
        private bool ProcessHoverObject(Point mousePos)
        {
            bool retValue = false;
            // While dragging, hover is cleared and hoverStop is set, with no repaint, and false is
            // returned. Every other path returns true.
            if ((draggingStarted == true) || (dragOverInProcess == true))
            {
                hoverStop = true;
                _hoverObject = null;
                return retValue;
            }

            bool resetHover = false;
            // The current hover object is kept while the pointer stays inside its bounds, and only
            // re-hit-tested once the pointer leaves them.
            if (_hoverObject != null)
            {
                prevHoverObject = _hoverObject;
                RectangleF rc = (RectangleF)this.GetObjectBounds(_hoverObject, true);
                // For groups, only the header rect counts. Outside One mode it is shifted by the
                // current scroll position, so it matches what is drawn.
                if (_hoverObject is ListGroupLite)
                {
                    rc = (_hoverObject as ListGroupLite).HeaderRect;
                    if (NavigatorExpandMode.One != this.ExpandMode)
                    {
                        rc.X = rc.X - this.CurrentScrollPos.X;
                        rc.Y = rc.Y - this.CurrentScrollPos.Y;
                    }
                }
                // An empty rect never resets hover, so an object with no bounds stays hovered
                // until it is cleared elsewhere or on mouse leave.
                if ((!rc.IsEmpty) && (rc.Contains(mousePos) == false))
                {
                    resetHover = true;
                }
            }
            if ((_hoverObject == null) || (resetHover == true))
            {
                hoverStop = false;
                prevHoverObject = _hoverObject;
                _hoverObject = this.GetObjectAt(mousePos);
            }
            // The control repaints only when the hovered object changed, for example when the
            // pointer moves from one item to another or onto empty space.
            if (_hoverObject != prevHoverObject)
                this.Invalidate();

            return true;
        }
        #endregion

        #region - Styles  -

        #region "DisabledGroupStyle"
        /// <summary>
        /// The designer serializes DisabledGroupStyle only when the style object exists and reports
        /// a change, so a style that was never touched, or was reset, is left out of generated
        /// code.
        /// </summary>
        private bool ShouldSerializeDisabledGroupStyle()
        {
            return ((_disabledGroupStyle != null) && (_disabledGroupStyle.IsStyleChanged() == true));
        }

        /// <summary>
        /// This method resets the <see cref="DisabledGroupStyle"/> to the default value.
        /// </summary>
        private void ResetDisabledGroupStyle()
        {
            // The property getter is used rather than the field, so Reset also works when the
            // field has not been created yet.
            this.DisabledGroupStyle.Reset();
            this.Invalidate();
        }
        #endregion

        #region "FocusedGroupStyle"
        private bool ShouldSerializeFocusedGroupStyle()
        {
            return ((_focusedGroupStyle != null) && (_focusedGroupStyle.IsStyleChanged() == true));
        }

        /// <summary>
        /// This method resets the <see cref="FocusedGroupStyle"/> to the default value.
        /// </summary>
        private void ResetFocusedGroupStyle()
        {
            this.FocusedGroupStyle.Reset();
            this.Invalidate();
        }
        #endregion

        #region "GroupFormatStyle"
        private bool ShouldSerializeGroupFormatStyle()
        {
            return ((_groupFormatStyle != null) && (_groupFormatStyle.IsStyleChanged() == true));
        }

        /// <summary>
        /// This method resets the <see cref="GroupFormatStyle"/> to the default value.
        /// </summary>
        private void ResetGroupFormatStyle()
        {
            // Resetting the group format style re-runs layout rather than only repainting, because
            // its values are read when sizes are computed.
            this.GroupFormatStyle.Reset();
            this.UpdateLayout();
        }


        #endregion

        #region "HoverGroupStyle"
        private bool ShouldSerializeHoverGroupStyle()
        {
            return ((_hoverGroupStyle != null) && (_hoverGroupStyle.IsStyleChanged() == true));
        }

        /// <summary>
        /// This method resets the <see cref="HoverGroupStyle"/> to the default value.
        /// </summary>
        private void ResetHoverGroupStyle()
        {
            this.HoverGroupStyle.Reset();
            this.Invalidate();
        }
        #endregion

        #region "NormalGroupStyle"
        private bool ShouldSerializeNormalGroupStyle()
        {
            return ((_normalGroupStyle != null) && (_normalGroupStyle.IsStyleChanged() == true));
        }

        /// <summary>
        /// This method resets the <see cref="NormalGroupStyle"/> to the default value.
        /// </summary>
        private void ResetNormalGroupStyle()
        {
            this.NormalGroupStyle.Reset();
            this.Invalidate();
        }
        #endregion


        #region "SelectedGroupStyle"
        private bool ShouldSerializeSelectedGroupStyle()
        {
            return ((_selectedGroupStyle != null) && (_selectedGroupStyle.IsStyleChanged() == true));
        }

        /// <summary>
        /// This method resets the <see cref="SelectedGroupStyle"/> to the default value.
        /// </summary>
        private void ResetSelectedGroupStyle()
        {
            this.SelectedGroupStyle.Reset();
            this.Invalidate();
        }
        #endregion

        #region "DisabledItemStyle"
        private bool ShouldSerializeDisabledItemStyle()
        {
            return ((_disabledItemStyle != null) && (_disabledItemStyle.IsStyleChanged() == true));
        }

        /// <summary>
        /// This method resets the <see cref="DisabledItemStyle"/> to the default value.
        /// </summary>
        private void ResetDisabledItemStyle()
        {
            this.DisabledItemStyle.Reset();
            this.Invalidate();
        }
        #endregion

        #region "FocusedItemStyle"
        private bool ShouldSerializeFocusedItemStyle()
        {
            return ((_focusedObjectStyle != null) && (_focusedObjectStyle.IsStyleChanged() == true));
        }

        /// <summary>
        /// This method resets the <see cref="FocusedItemStyle"/> to the default value.
        /// </summary>
        private void ResetFocusedItemStyle()
        {
            this.FocusedItemStyle.Reset();
            this.Invalidate();
        }
        #endregion

        #region "ItemFormatStyle"
        private bool ShouldSerializeItemFormatStyle()
        {
            return ((_itemFormatStyle != null) && (_itemFormatStyle.IsStyleChanged() == true));
        }

        /// <summary>
        /// This method resets the <see cref="ItemFormatStyle"/> to the default value.
        /// </summary>
        private void ResetItemFormatStyle()
        {
            // Like the group format style, the item format style reset triggers UpdateLayout, so
            // item bounds are recomputed with the default values.
            this.ItemFormatStyle.Reset();
            this.UpdateLayout();
        }


        #endregion

        #region "HoverItemStyle"
        private bool ShouldSerializeHoverItemStyle()
        {
            return ((_hoverItemStyle != null) && (_hoverItemStyle.IsStyleChanged() == true));
        }

        /// <summary>
        /// This method resets the <see cref="HoverItemStyle"/> to the default value.
        /// </summary>
        private void ResetHoverItemStyle()
        {
            // Hover appearance only affects drawing, so invalidating the control is enough after a
            // reset.
            this.HoverItemStyle.Reset();
            this.Invalidate();
        }
        #endregion

        #region "NormalItemStyle"
        /// <summary>
        /// This method returns false when _normalItemStyle has not been created, so the designer
        /// writes no value for an item style that was never accessed.
        /// </summary>
        private bool ShouldSerializeNormalItemStyle()
        {
            return ((_normalItemStyle != null) && (_normalItemStyle.IsStyleChanged() == true));
        }

        /// <summary>
        /// This method resets the <see cref="NormalItemStyle"/> to the default value.
        /// </summary>
        private void ResetNormalItemStyle()
        {
            // After the reset, Invalidate repaints items with the default normal style; layout is
            // not recomputed.
            this.NormalItemStyle.Reset();
            this.Invalidate();
        }
        #endregion

        #endregion
    }
}
