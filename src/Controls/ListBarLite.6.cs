/*
 * Computes the geometry of a list bar: group headers are sized from their image slot and measured
 * text, groups and their items are stacked along a running cursor, and each group's content panel
 * is placed to match. UpdateCurrentVerticalLayoutMulti walks CurrentList in order and treats the
 * items after a group as that group's children. It calls UpdateGroupVerticalLayout for each header
 * and the per-type item layout methods for each item, closing a group's content height only when
 * the next group or the list end arrives. The style fields currentGroupFormatStyle and
 * currentItemFormatStyle are shared state that the UpdateCurrent*FormatStyle calls reload before
 * they are read. After layout, UpdateCurrentView shifts the visible content panels by the scroll
 * offset, using the bounds that layout stored.
 */
namespace QuickStart.Controls {
	#region Using directives

	using System;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Text;
	using System.Drawing.Imaging;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	using LidorSystems.IntegralUI.Collections;

	using LidorSystems.IntegralUI;
	using LidorSystems.IntegralUI.Drawing;
	using LidorSystems.IntegralUI.Containers;
	
	using QuickStart.Controls.Style;


	#endregion

	public partial class ListBarLite : NavigatorBaseLite {
		#region Private Methods

		/// <summary>
		/// A group's content height is unknown until all of its items are placed, so each group is
		/// closed lazily. Example: group Margin.Top 2 and header 24 give a cursor of 26, and the
		/// content rect starts at 26. ContentPadding.Top 4 moves the cursor to 30. One item with
		/// Margin.Top 1 and height 20 ends at 51. The next group adds item Margin.Bottom 1 and
		/// ContentPadding.Bottom 4, giving 56, so the content height is 56 - 26 = 30.
		/// </summary>
		private void UpdateCurrentVerticalLayoutMulti(UpdateAction updateFlag, bool keepActive) {
			// Incremented for every entry in CurrentList, so groups and skipped items are counted
			// too.
			currentItemCount = 0;

			if (CurrentList.Count > 0) {
				ListGroupLite group = null;
				ListBarItemLite item = null;

				// Both spaces start as the whole client area; only Y is moved for groups, while
				// the item space is rebuilt from each group's content rect.
				RectangleF groupContentSpace = panelClientRect, itemContentSpace = panelClientRect;

				SizeF groupSize = SizeF.Empty, itemSize = SizeF.Empty;
				PointF newPos = panelClientRect.Location;

				for (int i = 0; i < CurrentList.Count; i++) {
					if (CurrentList[i] is ListGroupLite) { // Object is group
                        // Closes the previous group's last item. This runs before
                        // UpdateCurrentGroupFormatStyle below, so ContentPadding.Bottom still
                        // comes from the previous group's style; reordering would apply the new
                        // group's padding to the old group.
                        if (item != null) { // Last item is not null
							newPos.Y += currentItemFormatStyle.Margin.Bottom + currentGroupFormatStyle.ContentPadding.Bottom;
							item = null;
						}

						// Finishes the previous group: its content and bounds heights stretch from
						// their own top down to the current cursor.
						if (group != null) {
							SetObjectContentRect(group, new RectangleF(group.ContentRect.X, group.ContentRect.Y, group.ContentRect.Width, newPos.Y - group.ContentRect.Y));
							SetObjectBounds(group, new Rectangle(group.Bounds.X, group.Bounds.Y, group.Bounds.Width, (int)(newPos.Y - group.Bounds.Y)));
							
							// GroupSpacing is added only between groups; the group closed after
							// the loop does not get it.
							newPos.Y += currentGroupFormatStyle.Margin.Bottom + GroupSpacing;

							// The float content rect is truncated to integers for the hosted
							// panel.
							group.ContentPanel.Bounds = new Rectangle((int)group.ContentRect.X, (int)group.ContentRect.Y, (int)group.ContentRect.Width, (int)group.ContentRect.Height);
						}

						groupContentSpace.Y = newPos.Y;

						group = (ListGroupLite)CurrentList[i];

						// Loads this group's margins and paddings, which the cursor arithmetic and
						// item space below read.
						UpdateCurrentGroupFormatStyle(group);
						
						groupSize = UpdateGroupVerticalLayout(group, groupContentSpace);

						// groupSize.Height is the header height with padding included; the top
						// margin is added because the header was placed below it.
						newPos.Y += currentGroupFormatStyle.Margin.Top + groupSize.Height;

						// The group's content rect starts directly under the header with zero
						// height. Its X and Width, less the content padding, are what the items
						// inherit, because Y is reset for each item.
						itemContentSpace = group.ContentRect;
						itemContentSpace.X += currentGroupFormatStyle.ContentPadding.Left;
						itemContentSpace.Y += currentGroupFormatStyle.ContentPadding.Top;
						itemContentSpace.Width -= currentGroupFormatStyle.ContentPadding.Left + currentGroupFormatStyle.ContentPadding.Right;
						itemContentSpace.Height -= currentGroupFormatStyle.ContentPadding.Top + currentGroupFormatStyle.ContentPadding.Bottom;

						SetObjectHeaderRect(group, new RectangleF(group.HeaderRect.X, group.HeaderRect.Y, group.HeaderRect.Width, group.HeaderRect.Height));
						
						// The header rect less the group padding is the box in which the image and
						// text are aligned.
						RectangleF contentRect = new RectangleF(group.HeaderRect.X + currentGroupFormatStyle.Padding.Left, 
							group.HeaderRect.Y + currentGroupFormatStyle.Padding.Top, 
							group.HeaderRect.Width - (currentGroupFormatStyle.Padding.Left + currentGroupFormatStyle.Padding.Right),
							group.HeaderRect.Height - (currentGroupFormatStyle.Padding.Top + currentGroupFormatStyle.Padding.Bottom));

						AdjustObjectImageRect(group, contentRect);
						AdjustObjectTextRect(group, contentRect);
					}
					else if (group != null && CurrentList[i] is ListBarItemLite) { // Object is item
						// The first item of a group is pushed down by the group's top content
						// padding; each later item is instead separated by the previous item's
						// bottom margin plus ItemSpacing.
						if (item == null) {
							newPos.Y += currentGroupFormatStyle.ContentPadding.Top;
						}

						if (item != null) {
							newPos.Y += currentItemFormatStyle.Margin.Bottom + ItemSpacing;
						}

						itemContentSpace.Y = newPos.Y;
					    
						item = (ListBarItemLite)CurrentList[i];

						switch (item.ItemType) {
							case NavigatorItemLiteType.Item:	case NavigatorItemLiteType.Header:
								itemSize = UpdateItemVerticalLayout(item, itemContentSpace);
								break;

							case NavigatorItemLiteType.Panel:
								itemSize = UpdatePanelVerticalLayout(group, item, itemContentSpace);
								break;

							case NavigatorItemLiteType.Separator:
								itemSize = UpdateSeparatorVerticalLayout(item, itemContentSpace);
								break;
						}

						// Only a size whose width and height are both zero skips the item's top
						// margin and height; the spacing before the next item is still added.
						if (!itemSize.IsEmpty) {
							newPos.Y += currentItemFormatStyle.Margin.Top + itemSize.Height;
						}
					}
					currentItemCount++;
				} // End of for

				// Closes the trailing group the same way the loop closes the earlier ones.
				if (item != null) {
					newPos.Y += currentItemFormatStyle.Margin.Bottom + currentGroupFormatStyle.ContentPadding.Bottom;
				}

				if (group != null) {
					SetObjectContentRect(group, new RectangleF(group.ContentRect.X, group.ContentRect.Y, group.ContentRect.Width, newPos.Y - group.ContentRect.Y));
					SetObjectBounds(group, new Rectangle(group.Bounds.X, group.Bounds.Y, group.Bounds.Width, (int)(newPos.Y - group.Bounds.Y)));

					group.ContentPanel.Bounds = new Rectangle((int)group.ContentRect.X, (int)group.ContentRect.Y, (int)group.ContentRect.Width, (int)group.ContentRect.Height);
				}

				// The trailing group needs its bottom margin counted in the total list height.
				if (newPos.Y > panelClientRect.Y) {
					if (group != null) {
						newPos.Y += currentGroupFormatStyle.Margin.Bottom;
					}

					// Total list height is the cursor's distance from the client top. Example: a
					// cursor at 56 plus a bottom margin of 2 over a client top of 0 gives 58. When
					// nothing advanced the cursor, listSize is left as it was.
					listSize.Height = newPos.Y - panelClientRect.Y;
				}
			}
		}

		#endregion

		#region Overriden Methods

		/// <summary>
		/// Re-offsets hosted panels after scrolling without recomputing layout. Starting from the
		/// first visible entry, it stops at the first entry whose stored bounds begin past the far
		/// viewport edge. In One mode it repositions panel-type items of the selected group and
		/// returns early. Otherwise it moves each visible group's content panel by the scroll
		/// offset.
		/// </summary>
		protected override void UpdateCurrentView() {
			firstVisibleObject = GetFirstVisibleObject();
			firstVisibleItem = GetFirstVisibleItem();

			if (firstVisibleObject != null) {
				Rectangle bounds = Rectangle.Empty;
				int pos = -1, p = 0;

				if (ExpandMode == NavigatorExpandMode.One) {
					if (firstVisibleItem != null && SelectedGroup != null) {
						// firstVisibleItem is taken from SelectedGroup.Items by
						// GetFirstVisibleItem, so it is found in that list.
						pos = SelectedGroup.Items.IndexOf((ListBarItemLite)firstVisibleItem);

						ListBarItemLite item = null;
						Rectangle rect = Rectangle.Empty;

						if (Orientation == Orientation.Horizontal) {
							// p is one pixel past the selected group's content right edge; items
							// starting beyond it are off-screen.
							p = (int)(SelectedGroup.ContentRect.X + SelectedGroup.ContentRect.Width + 1);

							for (int i = pos; i < SelectedGroup.Items.Count; i++) {
								bounds = GetObjectBounds(SelectedGroup.Items[i], true);
								if (bounds.X > p) break;

								item = SelectedGroup.Items[i];
								if (item.ItemType == NavigatorItemLiteType.Panel && item.Panel != null) {

									UpdateCurrentItemFormatStyle(item);
									// The rect is built in ContentPanel coordinates, with the
									// scroll applied on the horizontal axis and the item padding
									// removed. The round trip through screen coordinates converts
									// it to the selected group's content panel client space.
									rect = new Rectangle(item.Bounds.X - CurrentScrollPos.X + currentItemFormatStyle.Padding.Left,
										item.Bounds.Y + currentItemFormatStyle.Padding.Top,
										item.Bounds.Width - (currentItemFormatStyle.Padding.Left + currentItemFormatStyle.Padding.Right),
										item.Bounds.Height - (currentItemFormatStyle.Padding.Top + currentItemFormatStyle.Padding.Bottom));

									item.Panel.Bounds = SelectedGroup.ContentPanel.RectangleToClient(
										ContentPanel.RectangleToScreen(rect));
								}
							}
						} else {
							// This is the vertical counterpart: the scroll is subtracted from Y,
							// and the stop edge is one pixel below the group content.
							p = (int)(SelectedGroup.ContentRect.Y + SelectedGroup.ContentRect.Height + 1);

							for (int i = pos; i < SelectedGroup.Items.Count; i++) {
								bounds = GetObjectBounds(SelectedGroup.Items[i], true);
								if (bounds.Y > p) break;

								item = SelectedGroup.Items[i];
								if (item.ItemType == NavigatorItemLiteType.Panel && item.Panel != null) {

									UpdateCurrentItemFormatStyle(item);
									rect = new Rectangle(item.Bounds.X + currentItemFormatStyle.Padding.Left,
										item.Bounds.Y - CurrentScrollPos.Y + currentItemFormatStyle.Padding.Top,
										item.Bounds.Width - (currentItemFormatStyle.Padding.Left + currentItemFormatStyle.Padding.Right),
										item.Bounds.Height - (currentItemFormatStyle.Padding.Top + currentItemFormatStyle.Padding.Bottom));

									item.Panel.Bounds = SelectedGroup.ContentPanel.RectangleToClient(
										ContentPanel.RectangleToScreen(rect));
									// Puts the item panel into the group's content panel, the
									// space its bounds were converted into.
									SelectedGroup.ContentPanel.Controls.Add(item.Panel);
								}
							}
						}
					}

					Invalidate();
					return;
				}

				// Multi mode scans CurrentList from the first visible group or item.
				pos = CurrentList.IndexOf(firstVisibleObject);

				ListGroupLite group = null;

				if (Orientation == Orientation.Horizontal) {
					// The stop edge here is the client area's far edge, not a group's content
					// edge.
					p = panelClientRect.X + panelClientRect.Width;

					for (int i = pos; i < CurrentList.Count; i++) {
						bounds = GetObjectBounds(CurrentList[i], true);
						if (bounds.X > p) break;

						if (CurrentList[i] is ListGroupLite) {
							group = (ListGroupLite)CurrentList[i];
							group.ContentPanel.Bounds = new Rectangle((int)group.ContentRect.X - CurrentScrollPos.X,
								(int)group.ContentRect.Y,
								(int)group.ContentRect.Width,
								(int)group.ContentRect.Height);
						}
					}
				} else {
					p = panelClientRect.Y + panelClientRect.Height;

					for (int i = pos; i < CurrentList.Count; i++) {
						bounds = GetObjectBounds(CurrentList[i], true);
						if (bounds.Y > p) break;

						if (CurrentList[i] is ListGroupLite) {
							group = (ListGroupLite)CurrentList[i];
							group.ContentPanel.Bounds = new Rectangle((int)group.ContentRect.X,
								(int)group.ContentRect.Y - CurrentScrollPos.Y,
								(int)group.ContentRect.Width,
								(int)group.ContentRect.Height);
						}
					}
				}

				Invalidate();
			}
		}

	
		#endregion

		#region Private Methods

		/// <summary>
		/// Returns the first entry whose far edge passes the client start along the orientation
		/// axis. Example: with the client top at 0, an entry at Y -30 with height 20 ends at -10
		/// and is skipped, while the next one at Y -10 with height 25 ends at 15 and is returned.
		/// In One mode the first entry is returned at once. If no entry qualifies it falls back to
		/// the first entry, and an empty list gives null.
		/// </summary>
		private object GetFirstVisibleObject() {
			if (CurrentList.Count > 0) {
				if (ExpandMode == NavigatorExpandMode.One) {
					return CurrentList[0];
				}

				Rectangle bounds = Rectangle.Empty;

				for (int i = 0; i < CurrentList.Count; i++) {
					bounds = GetObjectBounds(CurrentList[i], true);
					if (Orientation == Orientation.Horizontal) {
						if (ExpandMode == NavigatorExpandMode.One) {
							if (SelectedGroup != null) {
								if (bounds.X + bounds.Width > SelectedGroup.ContentRect.X) return CurrentList[i];
							}
						} else {
							if (bounds.X + bounds.Width > panelClientRect.X) return CurrentList[i];
						}
					} else {
						if (ExpandMode == NavigatorExpandMode.One) {
							if (SelectedGroup != null) {
								if (bounds.Y + bounds.Height > SelectedGroup.ContentRect.Y) return CurrentList[i];
							}
						} else {
							if (bounds.Y + bounds.Height > panelClientRect.Y) return CurrentList[i];
						}
					}
				}

				return CurrentList[0];
			}

			return null;
		}
		/// <summary>
		/// Yields an item only in One mode with a selected group that has items, so other modes get
		/// null. It returns the first item whose far edge passes the group content start, otherwise
		/// the first item with Visible set, otherwise null.
		/// </summary>
		private object GetFirstVisibleItem() {
			if (ExpandMode == NavigatorExpandMode.One) {
				if (SelectedGroup != null && SelectedGroup.Items.Count > 0) {
					Rectangle bounds = Rectangle.Empty;

					foreach (ListBarItemLite item in SelectedGroup.Items) {
						bounds = GetObjectBounds(item, true);
						if (Orientation == Orientation.Horizontal) {
							if (bounds.X + bounds.Width > SelectedGroup.ContentRect.X) return item;
						} else {
							if (bounds.Y + bounds.Height > SelectedGroup.ContentRect.Y) return item;
						}
					}

					foreach (ListBarItemLite item in SelectedGroup.Items) {
						if (item.Visible) return item;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Aligns the image inside contentRect on the orientation axis only; the size and the other
		/// coordinate are kept. In horizontal orientation Top and Bottom act on X, so Top means the
		/// left edge. Example for Middle: content Y 10 and height 30 with an image of height 16
		/// give Y = 10 + 7 = 17. The group style's IconAlignment applies to whatever object is
		/// passed.
		/// </summary>
		private void AdjustObjectImageRect(NavigatorBaseLiteObject obj, RectangleF contentRect) {
			switch (currentGroupFormatStyle.IconAlignment) {
				case VerticalAlignment.Top:
					if (Orientation == System.Windows.Forms.Orientation.Vertical) {
						SetObjectImageRect(obj, new RectangleF(obj.ImageRect.X, contentRect.Y, obj.ImageRect.Width, obj.ImageRect.Height));
					} else {
						SetObjectImageRect(obj, new RectangleF(contentRect.X, obj.ImageRect.Y, obj.ImageRect.Width, obj.ImageRect.Height));
					}
					break;

				case VerticalAlignment.Bottom:
					if (Orientation == System.Windows.Forms.Orientation.Vertical) {
						SetObjectImageRect(obj, new RectangleF(obj.ImageRect.X, contentRect.Y + contentRect.Height - obj.ImageRect.Height, obj.ImageRect.Width, obj.ImageRect.Height));
					} else {
						SetObjectImageRect(obj, new RectangleF(contentRect.X + contentRect.Width - obj.ImageRect.Width, obj.ImageRect.Y, obj.ImageRect.Width, obj.ImageRect.Height));
					}
					break;

				default:	case VerticalAlignment.Middle:
					if (Orientation == System.Windows.Forms.Orientation.Vertical) {
						SetObjectImageRect(obj, new RectangleF(
							obj.ImageRect.X,
							contentRect.Y + (contentRect.Height - obj.ImageRect.Height) / 2,
							obj.ImageRect.Width, obj.ImageRect.Height));
					} else {
						SetObjectImageRect(obj, new RectangleF(
							contentRect.X + (contentRect.Width - obj.ImageRect.Width) / 2,
							obj.ImageRect.Y,
							obj.ImageRect.Width, obj.ImageRect.Height));
					}
					break;
			} // End of switch
		}
		/// <summary>
		/// Vertical orientation centres the text on Y and stretches its width to the content's
		/// right edge: content X 4 and width 100 with text at X 30 give a width of 74. Horizontal
		/// orientation centres X, shifted one pixel left, and extends the height to the content
		/// bottom.
		/// </summary>
		private void AdjustObjectTextRect(NavigatorBaseLiteObject obj, RectangleF contentRect) {
			if (Orientation == System.Windows.Forms.Orientation.Vertical) {
				SetObjectTextRect(obj, new RectangleF(
					obj.TextRect.X,
					contentRect.Y + (contentRect.Height - obj.TextRect.Height) / 2,
					contentRect.X + contentRect.Width - obj.TextRect.X, obj.TextRect.Height));
			} else {
				SetObjectTextRect(obj, new RectangleF(
					contentRect.X + (contentRect.Width - obj.TextRect.Width) / 2 - 1,
					obj.TextRect.Y,
					obj.TextRect.Width, contentRect.Y + contentRect.Height - obj.TextRect.Y));
			}
		}
		#endregion

		#region Group Methods

		/// <summary>
		/// Returns the larger of the image slot and the measured text on each axis, plus the group
		/// padding. A 2x2 bitmap supplies only a Graphics for measuring. In horizontal orientation
		/// the text width and height are swapped, matching the column header built by
		/// UpdateGroupHorizontalLayout. Fractional text sizes are truncated. The result is empty
		/// unless a group style is already loaded.
		/// </summary>
		private SizeF CalcGroupSize(ListGroupLite group) {
			SizeF size = SizeF.Empty;

			if (currentGroupFormatStyle != null) {
				UpdateCurrentGroupFormatStyle(group);

				if (groupImgSize.Width > size.Width) size.Width = groupImgSize.Width;
				if (groupImgSize.Height > size.Height) size.Height = groupImgSize.Height;

				if (!string.IsNullOrEmpty(group.Text)) {
					Bitmap bmp = new Bitmap(2, 2);
					Graphics g = Graphics.FromImage(bmp);

					SizeF textSize = ControlBase.GetTextSize(g, Rectangle.Empty, group.Text, currentGroupFormatStyle.Font, false);

					g.Dispose();
					bmp.Dispose();

					if (Orientation == Orientation.Horizontal) {
						if (textSize.Height > size.Width) size.Width = (int)textSize.Height;
						if (textSize.Width > size.Height) size.Height = (int)textSize.Width;
					} else {
						if (textSize.Width > size.Width) size.Width = (int)textSize.Width;
						if (textSize.Height > size.Height) size.Height = (int)textSize.Height;
					}
				}

				size.Width += currentGroupFormatStyle.Padding.Left + currentGroupFormatStyle.Padding.Right;
				size.Height += currentGroupFormatStyle.Padding.Top + currentGroupFormatStyle.Padding.Bottom;
			}

			return size;
		}

		/// <summary>
		/// Builds a header as a column inside the margin-reduced space, with the image stacked
		/// above the text. Its width is the larger of the slot width and the text height, plus the
		/// horizontal padding. Its height fills the whole available space. The content rect starts
		/// right of the header with zero width.
		/// </summary>
		private SizeF UpdateGroupHorizontalLayout(ListGroupLite group, RectangleF parentContentSpace) {
			SizeF size = SizeF.Empty;

			if (currentGroupFormatStyle != null) {
				UpdateCurrentGroupFormatStyle(group);

				RectangleF contentSpace = new RectangleF(parentContentSpace.X + currentGroupFormatStyle.Margin.Left,
					parentContentSpace.Y + currentGroupFormatStyle.Margin.Top,
					parentContentSpace.Width - (currentGroupFormatStyle.Margin.Left + currentGroupFormatStyle.Margin.Right),
					parentContentSpace.Height - (currentGroupFormatStyle.Margin.Top + currentGroupFormatStyle.Margin.Bottom));

				PointF newPos = new PointF(contentSpace.X + currentGroupFormatStyle.Padding.Left,
					contentSpace.Y + currentGroupFormatStyle.Padding.Top);

				if (!groupImgSize.IsEmpty) {
					bool retrieved = false;
					Size imgSize = groupImgSize;

					Image image = GetObjectImage(group);

					if (image == null) {
						image = GetObjectImageFromList(group);
						retrieved = true;
					}

					if (image != null) {
						// ImageScaleFactor is a percentage, and the result is clamped to the slot:
						// a 32x32 image at 50% becomes 16x16, and at 200% it becomes 64x64 clamped
						// to a 24-pixel slot. An image from GetObjectImageFromList is disposed
						// once its size is read; one from GetObjectImage is not.
						imgSize = new Size((int)(image.Width * currentGroupFormatStyle.ImageScaleFactor.X / 100), (int)(image.Height * currentGroupFormatStyle.ImageScaleFactor.Y / 100));

						if (imgSize.Width > groupImgSize.Width) imgSize.Width = groupImgSize.Width;
						if (imgSize.Height > groupImgSize.Height) imgSize.Height = groupImgSize.Height;

						if (retrieved) image.Dispose();
					}

					SetObjectImageRect(group, new RectangleF(newPos.X, newPos.Y, imgSize.Width, imgSize.Height));

					// The cursor advances by the full slot, not the scaled image, so the text
					// position does not depend on the image's real size.
					newPos.Y += groupImgSize.Height + currentGroupFormatStyle.ContentSpacing;
					size.Height += groupImgSize.Height + currentGroupFormatStyle.ContentSpacing;
				}

				if (groupImgSize.Width > size.Width) size.Width = groupImgSize.Width;

				if (!string.IsNullOrEmpty(group.Text)) {
					Bitmap bmp = new Bitmap(2, 2);
					Graphics g = Graphics.FromImage(bmp);

					SizeF textSize = ControlBase.GetTextSize(g, CommonMethods.ConvertToIntRect(new RectangleF(newPos, Size.Empty)), group.Text, currentGroupFormatStyle.Font, false);

					g.Dispose();
					bmp.Dispose();

					SetObjectTextSize(group, textSize);

					size.Height += (int)textSize.Width;

					// Width and height are swapped so the text occupies a column of the header.
					SetObjectTextRect(group, new RectangleF(newPos.X, newPos.Y, textSize.Height, textSize.Width));

					if (textSize.Height > size.Width) size.Width = (int)textSize.Height;
				}

				size.Width += currentGroupFormatStyle.Padding.Left + currentGroupFormatStyle.Padding.Right;
				size.Height = contentSpace.Height;

				SetObjectHeaderRect(group, new RectangleF(contentSpace.X, contentSpace.Y, size.Width, contentSpace.Height));
				SetObjectBounds(group, CommonMethods.ConvertToIntRect(new RectangleF(contentSpace.X, contentSpace.Y, size.Width, size.Height)));
				SetObjectContentRect(group, new RectangleF(contentSpace.X + size.Width, contentSpace.Y, 0, size.Height));

				// None collapses every content panel to empty bounds, One shows only the selected
				// group's panel, and any other mode shows every group's panel.
				switch (ExpandMode) {
					case NavigatorExpandMode.None:
						group.ContentPanel.Bounds = Rectangle.Empty;
						break;

					case NavigatorExpandMode.One:
						if (group == SelectedGroup) {
							group.ContentPanel.Bounds = new Rectangle((int)group.ContentRect.X, (int)group.ContentRect.Y,
								(int)group.ContentRect.Width, (int)group.ContentRect.Height);
							ContentPanel.Controls.Add(group.ContentPanel);
						} else {
							group.ContentPanel.Bounds = Rectangle.Empty;
						}
						break;

					default:
						group.ContentPanel.Bounds = new Rectangle((int)group.ContentRect.X, (int)group.ContentRect.Y,
							(int)group.ContentRect.Width, (int)group.ContentRect.Height);
						ContentPanel.Controls.Add(group.ContentPanel);
						break;
				}
			}

			return size;
		}
		/// <summary>
		/// Builds a header as a row inside the margin-reduced space, with the image left of the
		/// text. Its width fills the space. Its height is the larger of the slot and the text, plus
		/// the vertical padding: a 16-pixel slot and 18-pixel text with padding 3 and 3 give 24.
		/// The content rect starts under the header with zero height, and
		/// UpdateCurrentVerticalLayoutMulti later extends it.
		/// </summary>
		private SizeF UpdateGroupVerticalLayout(ListGroupLite group, RectangleF parentContentSpace) {
			SizeF size = SizeF.Empty;

			if (currentGroupFormatStyle != null) {
				UpdateCurrentGroupFormatStyle(group);

				RectangleF contentSpace = new RectangleF(parentContentSpace.X + currentGroupFormatStyle.Margin.Left,
					parentContentSpace.Y + currentGroupFormatStyle.Margin.Top,
					parentContentSpace.Width - (currentGroupFormatStyle.Margin.Left + currentGroupFormatStyle.Margin.Right),
					parentContentSpace.Height - (currentGroupFormatStyle.Margin.Top + currentGroupFormatStyle.Margin.Bottom));

				PointF newPos = new PointF(contentSpace.X + currentGroupFormatStyle.Padding.Left,
					contentSpace.Y + currentGroupFormatStyle.Padding.Top);

				if (!groupImgSize.IsEmpty) {
					bool retrieved = false;
					Size imgSize = groupImgSize;

					Image image = GetObjectImage(group);

					if (image == null) {
						image = GetObjectImageFromList(group);
						retrieved = true;
					}

					if (image != null) {
						imgSize = new Size((int)(image.Width * currentGroupFormatStyle.ImageScaleFactor.X / 100), (int)(image.Height * currentGroupFormatStyle.ImageScaleFactor.Y / 100));

						if (imgSize.Width > groupImgSize.Width) imgSize.Width = groupImgSize.Width;
						if (imgSize.Height > groupImgSize.Height) imgSize.Height = groupImgSize.Height;

						if (retrieved) image.Dispose();
					}

					SetObjectImageRect(group, new RectangleF(newPos.X, newPos.Y, imgSize.Width, imgSize.Height));

					// The cursor moves by the full slot width and the spacing, so text lines up
					// across groups whatever their images measure.
					newPos.X += groupImgSize.Width + currentGroupFormatStyle.ContentSpacing;
					size.Width += groupImgSize.Width + currentGroupFormatStyle.ContentSpacing;
				}

				if (groupImgSize.Height > size.Height) size.Height = groupImgSize.Height;

				if (!string.IsNullOrEmpty(group.Text)) {
					Bitmap bmp = new Bitmap(2, 2);
					Graphics g = Graphics.FromImage(bmp);

					SizeF textSize = ControlBase.GetTextSize(g, CommonMethods.ConvertToIntRect(new RectangleF(newPos, Size.Empty)), group.Text, currentGroupFormatStyle.Font, false);

					g.Dispose();
					bmp.Dispose();

					SetObjectTextSize(group, textSize);

					size.Width += (int)textSize.Width;
					SetObjectTextRect(group, new RectangleF(newPos, textSize));

					if (textSize.Height > size.Height) size.Height = (int)textSize.Height;
				}

				size.Width = contentSpace.Width;
				size.Height += currentGroupFormatStyle.Padding.Top + currentGroupFormatStyle.Padding.Bottom;

				SetObjectHeaderRect(group, new RectangleF(contentSpace.X, contentSpace.Y, contentSpace.Width, size.Height));
				SetObjectBounds(group, CommonMethods.ConvertToIntRect(new RectangleF(contentSpace.X, contentSpace.Y, size.Width, size.Height)));
				// The content rect starts at zero height, and its Y is where the caller's item
				// cursor begins.
				SetObjectContentRect(group, new RectangleF(contentSpace.X, contentSpace.Y + size.Height, size.Width, 0));

				switch (ExpandMode) {
					case NavigatorExpandMode.None:
						group.ContentPanel.Bounds = Rectangle.Empty;
						break;

					case NavigatorExpandMode.One:
						if (group == SelectedGroup) {
							group.ContentPanel.Bounds = new Rectangle((int)group.ContentRect.X, (int)group.ContentRect.Y,
								(int)group.ContentRect.Width, (int)group.ContentRect.Height);
							ContentPanel.Controls.Add(group.ContentPanel);
						} else {
							group.ContentPanel.Bounds = Rectangle.Empty;
						}
						break;

					default:
						group.ContentPanel.Bounds = new Rectangle((int)group.ContentRect.X, (int)group.ContentRect.Y,
							(int)group.ContentRect.Width, (int)group.ContentRect.Height);
						ContentPanel.Controls.Add(group.ContentPanel);
						break;
				}
			}

			return size;
		}

		#endregion
	
		#region Item Methods
		
		/// <summary>
		/// Applies the same max-of-image-and-text rule as CalcGroupSize, using the item style. The
		/// text is measured even when it is empty, and the sides are swapped in horizontal
		/// orientation.
		/// </summary>
		private SizeF CalcItemSize(ListBarItemLite item) {
			SizeF size = SizeF.Empty;

			if (currentItemFormatStyle != null) {
				UpdateCurrentItemFormatStyle(item);

				if (itemImgSize.Width > size.Width) size.Width = itemImgSize.Width;
				if (itemImgSize.Height > size.Height) size.Height = itemImgSize.Height;

				Bitmap bmp = new Bitmap(2, 2);
				Graphics g = Graphics.FromImage(bmp);

				SizeF textSize = ControlBase.GetTextSize(g, Rectangle.Empty, item.Text, currentItemFormatStyle.Font, false);
				
				g.Dispose();
				bmp.Dispose();

				if (Orientation == Orientation.Horizontal) {
					if (textSize.Height > size.Width) size.Width = (int)textSize.Height;
					if (textSize.Width > size.Height) size.Height = (int)textSize.Width;
				} else {
					if (textSize.Width > size.Width) size.Width = (int)textSize.Width;
					if (textSize.Height > size.Height) size.Height = (int)textSize.Height;
				}

				size.Width += currentItemFormatStyle.Padding.Left + currentItemFormatStyle.Padding.Right;
				size.Height += currentItemFormatStyle.Padding.Top + currentItemFormatStyle.Padding.Bottom;
			}

			return size;
		}

		#endregion

	} // End of ListBarLite class
} // End of QuickStart.Controls namespace
