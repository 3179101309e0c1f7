/*
 * Computes the positions and sizes of group headers and items in a list bar, laid out along its
 * orientation in one of two expand modes. UpdateLayout is the entry point: it resets cached sizes,
 * optionally rebuilds the current list, then dispatches by expand mode and orientation. In One
 * mode every group header is placed first, and the selected group then gets all space the headers
 * leave free, with its items laid out inside it. In Multi mode each group's items follow its
 * header inline, and each group's content rect is stretched to end after its last item. The
 * methods share state through fields such as panelClientRect, listSize, the scroll-visibility
 * flags and the current group and item format styles, which UpdateCurrentGroupFormatStyle must
 * refresh before their margins and paddings are read.
 */
using System;
using System.Drawing;

using System.Windows.Forms;

using LidorSystems.IntegralUI;

using QuickStart.Controls.Style;

namespace QuickStart.Controls
{
    public partial class ListBarLite : NavigatorBaseLite
    {
        #region Update Layout

        /// <summary>
        /// Rebuilds the whole layout; when keepActive is false the content panel is hidden and
        /// emptied first, and it is shown again and the control repainted at the end even when
        /// allowUpdate is non-zero and no layout work is done.
        /// </summary>
        protected override void UpdateLayout(UpdateAction updateFlag, bool keepActive)
		{
			base.UpdateLayout();

			// Without keepActive, any controls currently hosted in the content panel are dropped
			// before the layout is recomputed.
			if (!keepActive)
			{
				this.ContentPanel.Hide();
				this.ContentPanel.Controls.Clear();
			}

			// Layout is recomputed only while allowUpdate is zero; any other value skips straight
			// to showing the panel and invalidating.
			if (this.allowUpdate == 0)
			{
				// Clears every cached result so that values from the previous pass cannot leak in:
				// the list extent, the selected group's free area and both scroll flags.
				this.listSize = Size.Empty;

				this.selGroupContentSize = SizeF.Empty;
				this.selGroupContentRect = RectangleF.Empty;

				this.isHScrollVisible = this.isVScrollVisible = false;

				// panelClientRect uses the client size but starts at the origin, because it
				// describes coordinates inside the content panel rather than inside this control.
				this.panelClientRect = new Rectangle(0, 0, this.clientRect.Width, this.clientRect.Height);

				// The list and the group and item image sizes are rebuilt only when the List bit
				// is set in updateFlag; other updates reuse the existing CurrentList.
				if ((updateFlag & UpdateAction.List) > 0)
				{
					this.UpdateCurrentList();

					this.groupImgSize = this.GetImageSize(NavigatorObjectImageType.GROUP.ToString(), this.CurrentList);
					this.itemImgSize = this.GetImageSize(NavigatorObjectImageType.ITEM.ToString(), this.CurrentList);
				}

				// Counts every entry in CurrentList, groups and items alike.
				this.visibleItemCount = this.CurrentList.Count;

				SizeF allGroupSize;

				switch (this.ExpandMode)
				{
					// One mode: only the selected group shows content, and it receives all space
					// left over after every group header.
					case NavigatorExpandMode.One:
						this.scrollButtonSize = 16;

						if (this.ContentPanel != null)
						{
							this.ContentPanel.Bounds = this.clientRect;
						}
						this.panelClientRect = new Rectangle(0, 0, this.clientRect.Width, this.clientRect.Height);

						// The summed header extent on both axes is needed to work out how much
						// room remains for the selected group's content.
						allGroupSize = this.CalcAllGroupSize();

						// Leftover space = panel far edge minus summed group sizes; for example a
						// 300-wide panel with groups totalling 110 leaves 190. The value can be
						// zero or negative when headers alone fill the panel.
						this.selGroupContentSize = new SizeF(this.panelClientRect.X + this.panelClientRect.Width - allGroupSize.Width, this.panelClientRect.Y + this.panelClientRect.Height - allGroupSize.Height);

						// selGroupContentRect stays empty unless a group is selected and the
						// leftover along the orientation axis is positive; across the axis it is
						// the panel size minus the group margins.
						if (this.SelectedGroup != null)
						{
							this.UpdateCurrentGroupFormatStyle(this.SelectedGroup);

							switch (this.Orientation)
							{
								case Orientation.Horizontal:
									if (this.selGroupContentSize.Width > 0)
									{
										this.selGroupContentRect = new RectangleF(this.panelClientRect.X + this.currentGroupFormatStyle.Margin.Left,
																				  this.panelClientRect.Y + this.currentGroupFormatStyle.Margin.Top,
																				  this.selGroupContentSize.Width,
																				  this.panelClientRect.Height - (this.currentGroupFormatStyle.Margin.Top + this.currentGroupFormatStyle.Margin.Bottom));
									}
									break;

								case Orientation.Vertical:
									if (this.selGroupContentSize.Height > 0)
									{
										this.selGroupContentRect = new RectangleF(this.panelClientRect.X + this.currentGroupFormatStyle.Margin.Left,
																				  this.panelClientRect.Y + this.currentGroupFormatStyle.Margin.Top,
																				  this.panelClientRect.Width - (this.currentGroupFormatStyle.Margin.Left + this.currentGroupFormatStyle.Margin.Right),
																				  this.selGroupContentSize.Height);
									}
									break;
							}
						}

						// EstimateListSize sets listSize from the selected group's items before
						// the scroll-bar estimate runs.
						this.EstimateListSize();

						// This estimate runs before the One layouts because they read
						// isHScrollVisible and isVScrollVisible to shrink the area given to items.
						this.EstimateScrollBarVisibility();

						switch (this.Orientation)
						{
							case Orientation.Horizontal:
								this.UpdateHorizontalScrollBar();
								this.UpdateCurrentHorizontalLayoutOne(updateFlag, keepActive);
								break;

							case Orientation.Vertical:
								this.UpdateVerticalScrollBar();
								this.UpdateCurrentVerticalLayoutOne(updateFlag, keepActive);
								break;
						}

						this.UpdateCurrentView();

						break;

					// Multi mode: every group shows its items inline, so the layout must run first
					// to produce listSize before scroll visibility can be estimated.
					case NavigatorExpandMode.Multi:
						this.scrollButtonSize = 12;

						// Both scroll buttons are parented to this control in Multi mode; the One
						// layouts instead place them inside the selected group's content panel.
						this.Controls.Add(this.scrollButtonTopLeft);
						this.Controls.Add(this.scrollButtonBottomRight);

						switch (this.Orientation)
						{
							case Orientation.Horizontal:
								this.UpdateCurrentHorizontalLayoutMulti(updateFlag, keepActive);
								this.EstimateScrollBarVisibility();
								this.UpdateHorizontalScrollBar();

								// When scrolling is needed the client area loses room for one
								// button plus a 1-pixel gap at each end; with scrollButtonSize 12
								// and clientRect X 0, Width 200 it becomes X 13, Width 174.
								if (this.isHScrollVisible)
								{
									this.clientRect.X += (this.scrollButtonSize + 1);
									this.clientRect.Width -= (2 * (this.scrollButtonSize + 1));
								}
								break;

							case Orientation.Vertical:
								this.UpdateCurrentVerticalLayoutMulti(updateFlag, keepActive);
								this.EstimateScrollBarVisibility();
								this.UpdateVerticalScrollBar();

								if (this.isVScrollVisible)
								{
									this.clientRect.Y += (this.scrollButtonSize + 1);
									this.clientRect.Height -= (2 * (this.scrollButtonSize + 1));
								}
								break;
						}

						// Runs after clientRect may have been narrowed, so the panel and
						// panelClientRect take the area between the scroll buttons.
						if (this.ContentPanel != null)
						{
							this.ContentPanel.Bounds = this.clientRect;
						}
						this.panelClientRect = new Rectangle(0, 0, this.clientRect.Width, this.clientRect.Height);

						this.UpdateCurrentView();

						break;
				}
			}

			// Reached on every call, including when allowUpdate blocked the layout, so a panel
			// hidden above is always shown again.
			this.ContentPanel.Show();

			this.Invalidate();
		}

		/// <summary>
		/// Sets listSize along the orientation axis to the total extent of the selected group's
		/// items; with no selected group or no items, listSize is left as it is.
		/// </summary>
		private void EstimateListSize()
		{
			this.currentItemCount = 0;

			if (this.SelectedGroup != null)
			{
				this.UpdateCurrentGroupFormatStyle(this.SelectedGroup);

				var point = PointF.Empty;
				var size = SizeF.Empty;

				// Each item is measured by its type: panels, separators, and every other type
				// through CalcItemSize.
				foreach (ListBarItemLite item in this.SelectedGroup.Items)
				{
					switch (item.ItemType)
					{
						case NavigatorItemLiteType.Panel:
							size = this.CalcPanelSize(item);
							break;

						case NavigatorItemLiteType.Separator:
							size = CalcSeparatorSize(item);
							break;

						default:
							size = CalcItemSize(item);
							break;
					}

					switch (this.Orientation)
					{
						case Orientation.Horizontal:
							// Empty sizes add nothing, not even spacing, but the item is still
							// counted below.
							if (!size.IsEmpty)
							{
								point.X += (this.currentItemFormatStyle.Margin.Left + size.Width + this.currentItemFormatStyle.Margin.Right + this.ItemSpacing);
							}
							break;

						case Orientation.Vertical:
							if (!size.IsEmpty)
							{
								point.Y += (this.currentItemFormatStyle.Margin.Top + size.Height + this.currentItemFormatStyle.Margin.Bottom + this.ItemSpacing);
							}
							break;
					}

					this.currentItemCount++;
				}

				// Adds the group's content padding on both sides and removes the trailing
				// ItemSpacing. Example: item widths 50 and 30 with margins 2 and 2 and spacing 4
				// give 58 + 38 = 96, and padding 5 and 5 gives 96 + 10 − 4 = 102.
				if (this.currentItemCount > 0)
				{
					switch (this.Orientation)
					{
						case Orientation.Horizontal:
							point.X += (this.currentGroupFormatStyle.ContentPadding.Left + this.currentGroupFormatStyle.ContentPadding.Right - this.ItemSpacing);
							this.listSize.Width = point.X;
							break;

						case Orientation.Vertical:
							point.Y += (this.currentGroupFormatStyle.ContentPadding.Top + this.currentGroupFormatStyle.ContentPadding.Bottom - this.ItemSpacing);
							this.listSize.Height = point.Y;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Sums the size of every group entry in CurrentList, each with its margins and
		/// GroupSpacing, independently on both axes; non-group entries are skipped and an empty
		/// size is returned when there are no groups.
		/// </summary>
		private SizeF CalcAllGroupSize()
		{
			var allGroupSize = SizeF.Empty;

			if (this.CurrentList.Count > 0)
			{
				ListGroupLite currentGroup = null;
				var size = SizeF.Empty;

				for (var i = 0; i < this.CurrentList.Count; i++)
				{
					if (this.CurrentList[i] is ListGroupLite)
					{
						currentGroup = (ListGroupLite)this.CurrentList[i];

						size = this.CalcGroupSize(currentGroup);
						
						// Both axes are accumulated regardless of orientation, so the caller picks
						// the one it needs. Three groups of 100 by 24 with margins 1 and spacing 2
						// give 312 by 84 before the trailing spacing is removed.
						allGroupSize.Width += this.currentGroupFormatStyle.Margin.Left + size.Width + this.currentGroupFormatStyle.Margin.Right + this.GroupSpacing;
						allGroupSize.Height += this.currentGroupFormatStyle.Margin.Top + size.Height + this.currentGroupFormatStyle.Margin.Bottom + this.GroupSpacing;
					}
				}

				if (!allGroupSize.IsEmpty)
				{
					// The trailing GroupSpacing after the last group is removed from both axes.
					allGroupSize.Width -= this.GroupSpacing;
					allGroupSize.Height -= this.GroupSpacing;
				}
			}

			return allGroupSize;
		}

		/// <summary>
		/// Horizontal One-mode layout in two passes: first every group header is placed left to
		/// right, then, if room remains, the groups after the selected one are pushed right by that
		/// room and the selected group's content area and items fill the gap.
		/// </summary>
		private void UpdateCurrentHorizontalLayoutOne(UpdateAction updateFlag, bool keepActive)
		{
			if (this.CurrentList.Count > 0)
			{
				object currentObject = null;
				ListGroupLite currentGroup = null;
				ListBarItemLite currentItem = null;
				RectangleF contentRect = this.panelClientRect;
				RectangleF lastObjectRect = this.panelClientRect;
				RectangleF objectImageRect = RectangleF.Empty;
				SizeF objectSize = SizeF.Empty;
				PointF point1 = this.panelClientRect.Location;
				SizeF allGroupSize = SizeF.Empty;
				PointF point2 = this.panelClientRect.Location;

				// point1 tracks the next free X; allGroupSize.Width grows by the same amounts, so
				// it measures the header strip starting from the panel origin.
				for (var i = 0; i < this.CurrentList.Count; i++)
				{
					if (this.CurrentList[i] is ListGroupLite)
					{
						// Before the next group is placed, the previous group's content panel is
						// collapsed to an empty rectangle; the selected group's panel is sized
						// again in the second pass.
						if (currentGroup != null)
						{
							point1.X += this.GroupSpacing;
							allGroupSize.Width += this.GroupSpacing;

							currentGroup.ContentPanel.Bounds = Rectangle.Empty;
						}

						contentRect.X = point1.X;

						currentGroup = (ListGroupLite)this.CurrentList[i];
						this.UpdateCurrentGroupFormatStyle(currentGroup);

						objectSize = this.UpdateGroupHorizontalLayout(currentGroup, contentRect);

						point1.X += (this.currentGroupFormatStyle.Margin.Left + objectSize.Width + this.currentGroupFormatStyle.Margin.Right);

						// point2 records the X just past the selected group's header and right
						// margin, where its content area will start.
						if (currentGroup == this._selectedGroup)
						{
							point2 = point1;
						}

						// The image and text rectangles are derived from the header rect inset by
						// the group padding.
						objectImageRect = new RectangleF(currentGroup.HeaderRect.X + this.currentGroupFormatStyle.Padding.Left,
														 currentGroup.HeaderRect.Y + this.currentGroupFormatStyle.Padding.Top,
														 currentGroup.HeaderRect.Width - (this.currentGroupFormatStyle.Padding.Left + this.currentGroupFormatStyle.Padding.Right),
														 currentGroup.HeaderRect.Height - (this.currentGroupFormatStyle.Padding.Top + this.currentGroupFormatStyle.Padding.Bottom));

						this.AdjustObjectImageRect(currentGroup, objectImageRect);

						this.AdjustObjectTextRect(currentGroup, objectImageRect);

						allGroupSize.Width += (this.currentGroupFormatStyle.Margin.Left + objectSize.Width + this.currentGroupFormatStyle.Margin.Right);
					}
				}

				if (this.SelectedGroup != null)
				{
					// Despite its name this is free width: panel right edge minus header strip
					// width, e.g. 300 − 110 = 190. Nothing beyond the first pass is done when it
					// is zero or negative.
					var freeHeight = this.panelClientRect.X + this.panelClientRect.Width - allGroupSize.Width;

					if (freeHeight > 0)
					{
						// The scroll buttons are hosted inside the selected group's content panel,
						// since that is the only visible content area in this mode.
						this.SelectedGroup.ContentPanel.Controls.Add(this.scrollButtonTopLeft);
						this.SelectedGroup.ContentPanel.Controls.Add(this.scrollButtonBottomRight);

						point1.X = point2.X + this.GroupSpacing;

						var index1 = this.CurrentList.IndexOf(this.SelectedGroup) + 1;

						// Every group after the selected one is shifted right by the free width,
						// with its header, image, text and content rects and its bounds all moved
						// together; the bounds shift truncates the free width to an int.
						for (var i = index1; i < this.CurrentList.Count; i++)
						{
							if (this.CurrentList[i] is ListGroupLite)
							{
								currentGroup = (ListGroupLite)this.CurrentList[i];
								this.UpdateCurrentGroupFormatStyle(currentGroup);

								this.SetObjectHeaderRect(currentGroup, new RectangleF(currentGroup.HeaderRect.X + freeHeight, currentGroup.HeaderRect.Y, currentGroup.HeaderRect.Width, currentGroup.HeaderRect.Height));

								objectImageRect = new RectangleF(currentGroup.HeaderRect.X + this.currentGroupFormatStyle.Padding.Left,
																 currentGroup.HeaderRect.Y + this.currentGroupFormatStyle.Padding.Top,
																 currentGroup.HeaderRect.Width - (this.currentGroupFormatStyle.Padding.Left + this.currentGroupFormatStyle.Padding.Right),
																 currentGroup.HeaderRect.Height - (this.currentGroupFormatStyle.Padding.Top + this.currentGroupFormatStyle.Padding.Bottom));

								this.AdjustObjectImageRect(currentGroup, objectImageRect);

								this.AdjustObjectTextRect(currentGroup, objectImageRect);

								this.SetObjectContentRect(currentGroup, new RectangleF(currentGroup.ContentRect.X + freeHeight, currentGroup.ContentRect.Y, currentGroup.ContentRect.Width, currentGroup.ContentRect.Height));
								this.SetObjectBounds(currentGroup, new Rectangle(currentGroup.Bounds.X + (int)freeHeight, currentGroup.Bounds.Y, currentGroup.Bounds.Width, currentGroup.Bounds.Height));
							}
						}

						// The selected group's content rect is widened to the full free width, and
						// its bounds become header width plus free width.
						currentGroup = this.SelectedGroup;

						contentRect = new RectangleF(point1.X, this.panelClientRect.Y, freeHeight, this.panelClientRect.Height);
						this.UpdateCurrentGroupFormatStyle(currentGroup);

						// Items start at the end of the selected group's header plus the left
						// content padding.
						point1.X = point2.X + this.currentGroupFormatStyle.ContentPadding.Left;

						this.SetObjectContentRect(currentGroup, new RectangleF(currentGroup.ContentRect.X, currentGroup.ContentRect.Y, freeHeight, currentGroup.ContentRect.Height));
						this.SetObjectBounds(currentGroup, new Rectangle(currentGroup.Bounds.X, currentGroup.Bounds.Y, (int)(currentGroup.HeaderRect.Width + freeHeight), currentGroup.Bounds.Height));

						currentGroup.ContentPanel.Bounds = new Rectangle((int)currentGroup.ContentRect.X, (int)currentGroup.ContentRect.Y, (int)currentGroup.ContentRect.Width, (int)currentGroup.ContentRect.Height);

						// Items are laid out within the content rect inset by content padding; a
						// visible horizontal scroll bar takes scrollButtonSize + 4 off its height.
						lastObjectRect = currentGroup.ContentRect;
						lastObjectRect.X += this.currentGroupFormatStyle.ContentPadding.Left;
						lastObjectRect.Y += this.currentGroupFormatStyle.ContentPadding.Top;
						lastObjectRect.Width -= (this.currentGroupFormatStyle.ContentPadding.Left + this.currentGroupFormatStyle.ContentPadding.Right);
						lastObjectRect.Height -= (this.currentGroupFormatStyle.ContentPadding.Top + this.currentGroupFormatStyle.ContentPadding.Bottom);

						if (this.isHScrollVisible)
						{
							lastObjectRect.Height -= (this.scrollButtonSize + 4);
						}

						currentObject = null;

						// Every non-group entry in CurrentList is placed in sequence inside the
						// selected group's content area.
						for (var i = 0; i < this.CurrentList.Count; i++)
						{
							if (!(this.CurrentList[i] is ListGroupLite))
							{
								if (currentObject != null)
								{
									// Between items the previous item's right margin and
									// ItemSpacing are added; the left margin and width are added
									// after an item is placed.
									point1.X += this.currentItemFormatStyle.Margin.Right + this.ItemSpacing;
								}

								lastObjectRect.X = point1.X;
								currentObject = this.CurrentList[i];

								// Entries that are not ListBarItemLite get an empty size and so do
								// not advance the position.
								if (currentObject is ListBarItemLite)
								{
									currentItem = (ListBarItemLite)currentObject;

									switch (currentItem.ItemType)
									{
										case NavigatorItemLiteType.Header:
										case NavigatorItemLiteType.Item:
											objectSize = this.UpdateItemHorizontalLayout(currentItem, lastObjectRect);
											break;

										case NavigatorItemLiteType.Panel:
											objectSize = this.UpdatePanelHorizontalLayout(currentGroup, currentItem, lastObjectRect);
											break;

										case NavigatorItemLiteType.Separator:
											objectSize = this.UpdateSeparatorHorizontalLayout(currentItem, lastObjectRect);
											break;

										default:
											break;
									}
								}
								else
								{
									objectSize = SizeF.Empty;
								}

								if (!objectSize.IsEmpty)
								{
									point1.X += this.currentItemFormatStyle.Margin.Left + objectSize.Width;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Vertical mirror of the horizontal One layout: headers are stacked top to bottom, then
		/// the groups below the selected one are pushed down by the free height, and the selected
		/// group's content and items fill it.
		/// </summary>
		private void UpdateCurrentVerticalLayoutOne(UpdateAction updateFlag, bool keepActive)
		{
			if (this.CurrentList.Count > 0)
			{
				object currentObject = null;
				ListGroupLite currentGroup = null;
				ListBarItemLite currentItem = null;
				RectangleF contentRect = this.panelClientRect;
				RectangleF lastObjectRect = this.panelClientRect;
				RectangleF objectImageRect = RectangleF.Empty;
				SizeF objectSize = SizeF.Empty;
				PointF point1 = this.panelClientRect.Location;
				SizeF allGroupSize = SizeF.Empty;
				PointF point2 = this.panelClientRect.Location;

				for (var i = 0; i < this.CurrentList.Count; i++)
				{
					if (this.CurrentList[i] is ListGroupLite)
					{
						if (currentGroup != null)
						{
							point1.Y += this.GroupSpacing;
							allGroupSize.Height += this.GroupSpacing;

							currentGroup.ContentPanel.Bounds = Rectangle.Empty;
						}

						contentRect.Y = point1.Y;

						currentGroup = (ListGroupLite)this.CurrentList[i];
						this.UpdateCurrentGroupFormatStyle(currentGroup);

						objectSize = this.UpdateGroupVerticalLayout(currentGroup, contentRect);

						point1.Y += (this.currentGroupFormatStyle.Margin.Top + objectSize.Height + this.currentGroupFormatStyle.Margin.Bottom);

						if (currentGroup == this._selectedGroup)
						{
							point2 = point1;
						}

						objectImageRect = new RectangleF(currentGroup.HeaderRect.X + this.currentGroupFormatStyle.Padding.Left,
														 currentGroup.HeaderRect.Y + this.currentGroupFormatStyle.Padding.Top,
														 currentGroup.HeaderRect.Width - (this.currentGroupFormatStyle.Padding.Left + this.currentGroupFormatStyle.Padding.Right),
														 currentGroup.HeaderRect.Height - (this.currentGroupFormatStyle.Padding.Top + this.currentGroupFormatStyle.Padding.Bottom));

						this.AdjustObjectImageRect(currentGroup, objectImageRect);

						this.AdjustObjectTextRect(currentGroup, objectImageRect);

						allGroupSize.Height += (this.currentGroupFormatStyle.Margin.Top + objectSize.Height + this.currentGroupFormatStyle.Margin.Bottom);
					}
				}

				if (this.SelectedGroup != null)
				{
					// Free height is the panel bottom minus the stacked header height; nothing
					// more is done unless it is positive.
					var freeHeight = this.panelClientRect.Y + this.panelClientRect.Height - allGroupSize.Height;

					if (freeHeight > 0)
					{
						this.SelectedGroup.ContentPanel.Controls.Add(this.scrollButtonTopLeft);
						this.SelectedGroup.ContentPanel.Controls.Add(this.scrollButtonBottomRight);

						point1.Y = point2.Y + this.GroupSpacing;

						var index1 = this.CurrentList.IndexOf(this.SelectedGroup) + 1;

						// Each group after the selected one moves down by the free height; its
						// bounds use the truncated int value.
						for (var i = index1; i < this.CurrentList.Count; i++)
						{
							if (this.CurrentList[i] is ListGroupLite)
							{
								currentGroup = (ListGroupLite)this.CurrentList[i];
								this.UpdateCurrentGroupFormatStyle(currentGroup);

								this.SetObjectHeaderRect(currentGroup, new RectangleF(currentGroup.HeaderRect.X, currentGroup.HeaderRect.Y + freeHeight, currentGroup.HeaderRect.Width, currentGroup.HeaderRect.Height));

								objectImageRect = new RectangleF(currentGroup.HeaderRect.X + this.currentGroupFormatStyle.Padding.Left,
																 currentGroup.HeaderRect.Y + this.currentGroupFormatStyle.Padding.Top,
																 currentGroup.HeaderRect.Width - (this.currentGroupFormatStyle.Padding.Left + this.currentGroupFormatStyle.Padding.Right),
																 currentGroup.HeaderRect.Height - (this.currentGroupFormatStyle.Padding.Top + this.currentGroupFormatStyle.Padding.Bottom));

								this.AdjustObjectImageRect(currentGroup, objectImageRect);

								this.AdjustObjectTextRect(currentGroup, objectImageRect);

								this.SetObjectContentRect(currentGroup, new RectangleF(currentGroup.ContentRect.X, currentGroup.ContentRect.Y + freeHeight, currentGroup.ContentRect.Width, currentGroup.ContentRect.Height));
								this.SetObjectBounds(currentGroup, new Rectangle(currentGroup.Bounds.X, currentGroup.Bounds.Y + (int)freeHeight, currentGroup.Bounds.Width, currentGroup.Bounds.Height));
							}
						}

						currentGroup = this.SelectedGroup;

						contentRect = new RectangleF(this.panelClientRect.X, point1.Y, this.panelClientRect.Width, freeHeight);
						this.UpdateCurrentGroupFormatStyle(currentGroup);

						point1.Y = point2.Y + this.currentGroupFormatStyle.ContentPadding.Top;

						this.SetObjectContentRect(currentGroup, new RectangleF(currentGroup.ContentRect.X, currentGroup.ContentRect.Y, currentGroup.ContentRect.Width, freeHeight));
						// The selected group's bounds height becomes header height plus free
						// height, matching its enlarged content rect.
						this.SetObjectBounds(currentGroup, new Rectangle(currentGroup.Bounds.X, currentGroup.Bounds.Y, currentGroup.Bounds.Width, (int)(currentGroup.HeaderRect.Height + freeHeight)));

						currentGroup.ContentPanel.Bounds = new Rectangle((int)currentGroup.ContentRect.X, (int)currentGroup.ContentRect.Y, (int)currentGroup.ContentRect.Width, (int)currentGroup.ContentRect.Height);

						lastObjectRect = currentGroup.ContentRect;
						lastObjectRect.X += this.currentGroupFormatStyle.ContentPadding.Left;
						lastObjectRect.Y += this.currentGroupFormatStyle.ContentPadding.Top;
						lastObjectRect.Width -= (this.currentGroupFormatStyle.ContentPadding.Left + this.currentGroupFormatStyle.ContentPadding.Right);
						lastObjectRect.Height -= (this.currentGroupFormatStyle.ContentPadding.Top + this.currentGroupFormatStyle.ContentPadding.Bottom);

						// A visible vertical scroll bar takes scrollButtonSize + 4 off the width
						// available to items.
						if (this.isVScrollVisible)
						{
							lastObjectRect.Width -= (this.scrollButtonSize + 4);
						}

						currentObject = null;

						// Items are stacked downward, adding the previous bottom margin plus
						// ItemSpacing between them and the top margin plus height after each one.
						for (var i = 0; i < this.CurrentList.Count; i++)
						{
							if (!(this.CurrentList[i] is ListGroupLite))
							{
								if (currentObject != null)
								{
									point1.Y += this.currentItemFormatStyle.Margin.Bottom + this.ItemSpacing;
								}

								lastObjectRect.Y = point1.Y;
								currentObject = this.CurrentList[i];

								if (currentObject is ListBarItemLite)
								{
									currentItem = (ListBarItemLite)currentObject;

									switch (currentItem.ItemType)
									{
										case NavigatorItemLiteType.Header:
										case NavigatorItemLiteType.Item:
											objectSize = this.UpdateItemVerticalLayout(currentItem, lastObjectRect);
											break;

										case NavigatorItemLiteType.Panel:
											objectSize = this.UpdatePanelVerticalLayout(currentGroup, currentItem, lastObjectRect);
											break;


										case NavigatorItemLiteType.Separator:
											objectSize = this.UpdateSeparatorVerticalLayout(currentItem, lastObjectRect);
											break;

										default:
											break;
									}
								}
								else
								{
									objectSize = SizeF.Empty;
								}

								if (!objectSize.IsEmpty)
								{
									point1.Y += this.currentItemFormatStyle.Margin.Top + objectSize.Height;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Horizontal Multi-mode layout: each group header is followed inline by the items that
		/// come after it in CurrentList, and the group's content rect and bounds are stretched to
		/// end after those items; the total extent becomes listSize.Width.
		/// </summary>
		private void UpdateCurrentHorizontalLayoutMulti(UpdateAction updateFlag, bool keepActive)
		{
			// currentItemCount ends up equal to the number of CurrentList entries, because it is
			// incremented once per loop pass whatever the entry is.
			this.currentItemCount = 0;

			if (this.CurrentList.Count > 0)
			{
				ListGroupLite currentGroup = null;
				ListBarItemLite currentItem = null;
				RectangleF contentRect = this.panelClientRect;
				RectangleF lastObjectRect = this.panelClientRect;
				SizeF objectSize = SizeF.Empty;
				PointF point = this.panelClientRect.Location;

				for (var i = 0; i < this.CurrentList.Count; i++)
				{
					if (this.CurrentList[i] is ListGroupLite)
					{
						// Closing the previous group's item run adds the last item's right margin
						// and the group's right content padding.
						if (currentItem != null)
						{
							point.X += this.currentItemFormatStyle.Margin.Right + this.currentGroupFormatStyle.ContentPadding.Right;
							currentItem = null;
						}

						// The previous group's content rect and bounds are widened to reach the
						// current X, and its content panel is sized to match, before the next
						// group starts.
						if (currentGroup != null)
						{
							this.SetObjectContentRect(currentGroup, new RectangleF(currentGroup.ContentRect.X, currentGroup.ContentRect.Y, point.X - currentGroup.ContentRect.X, currentGroup.ContentRect.Height));
							this.SetObjectBounds(currentGroup, new Rectangle(currentGroup.Bounds.X, currentGroup.Bounds.Y, (int)(point.X - currentGroup.Bounds.X), currentGroup.Bounds.Height));

							point.X += this.currentGroupFormatStyle.Margin.Right + this.GroupSpacing;

							currentGroup.ContentPanel.Bounds = new Rectangle((int)currentGroup.ContentRect.X, (int)currentGroup.ContentRect.Y, (int)currentGroup.ContentRect.Width, (int)currentGroup.ContentRect.Height);
						}

						contentRect.X = point.X;

						currentGroup = (ListGroupLite)this.CurrentList[i];
						this.UpdateCurrentGroupFormatStyle(currentGroup);

						objectSize = this.UpdateGroupHorizontalLayout(currentGroup, contentRect);

						point.X += this.currentGroupFormatStyle.Margin.Left + objectSize.Width;

						// The item area for this group is its content rect inset by content
						// padding; only its X is reset as items are placed.
						lastObjectRect = currentGroup.ContentRect;
						lastObjectRect.X += this.currentGroupFormatStyle.ContentPadding.Left;
						lastObjectRect.Y += this.currentGroupFormatStyle.ContentPadding.Top;
						lastObjectRect.Width -= (this.currentGroupFormatStyle.ContentPadding.Left + this.currentGroupFormatStyle.ContentPadding.Right);
						lastObjectRect.Height -= (this.currentGroupFormatStyle.ContentPadding.Top + this.currentGroupFormatStyle.ContentPadding.Bottom);

						this.SetObjectHeaderRect(currentGroup, new RectangleF(currentGroup.HeaderRect.X, currentGroup.HeaderRect.Y, currentGroup.HeaderRect.Width, currentGroup.HeaderRect.Height));

						var objectImageRect = new RectangleF(currentGroup.HeaderRect.X + this.currentGroupFormatStyle.Padding.Left,
															 currentGroup.HeaderRect.Y + this.currentGroupFormatStyle.Padding.Top,
															 currentGroup.HeaderRect.Width - (this.currentGroupFormatStyle.Padding.Left + this.currentGroupFormatStyle.Padding.Right),
															 currentGroup.HeaderRect.Height - (this.currentGroupFormatStyle.Padding.Top + this.currentGroupFormatStyle.Padding.Bottom));

						this.AdjustObjectImageRect(currentGroup, objectImageRect);

						this.AdjustObjectTextRect(currentGroup, objectImageRect);
					}
					else if (currentGroup != null && this.CurrentList[i] is ListBarItemLite)
					{
						// The first item of a group starts after the group's left content padding;
						// later items first add the previous right margin and ItemSpacing.
						if (currentItem == null)
						{
							point.X += this.currentGroupFormatStyle.ContentPadding.Left;
						}

						if (currentItem != null)
						{
							point.X += this.currentItemFormatStyle.Margin.Right + this.ItemSpacing;
						}

						lastObjectRect.X = point.X;

						currentItem = (ListBarItemLite)this.CurrentList[i];
						switch (currentItem.ItemType)
						{
							case NavigatorItemLiteType.Header:
							case NavigatorItemLiteType.Item:
								objectSize = this.UpdateItemHorizontalLayout(currentItem, lastObjectRect);
								break;

							case NavigatorItemLiteType.Panel:
								objectSize = this.UpdatePanelHorizontalLayout(currentGroup, currentItem, lastObjectRect);
								break;

							case NavigatorItemLiteType.Separator:
								objectSize = this.UpdateSeparatorHorizontalLayout(currentItem, lastObjectRect);
								break;
						}

						if (!objectSize.IsEmpty)
						{
							point.X += this.currentItemFormatStyle.Margin.Left + objectSize.Width;
						}
					}

					// Items that appear before any group are not placed but are still counted.
					this.currentItemCount++;
				}

				// Closes the final group the same way groups are closed inside the loop. Example:
				// header width 30 with margins 2, content padding 4, and one item of width 50 with
				// margins 1 give 32, then 36, then 87, then 92, and listSize.Width 94.
				if (currentItem != null)
				{
					point.X += this.currentItemFormatStyle.Margin.Right + this.currentGroupFormatStyle.ContentPadding.Right;
				}

				if (currentGroup != null)
				{
					this.SetObjectContentRect(currentGroup, new RectangleF(currentGroup.ContentRect.X, currentGroup.ContentRect.Y, point.X - currentGroup.ContentRect.X, currentGroup.ContentRect.Height));
					this.SetObjectBounds(currentGroup, new Rectangle(currentGroup.Bounds.X, currentGroup.Bounds.Y, (int)(point.X - currentGroup.Bounds.X), currentGroup.Bounds.Height));

					currentGroup.ContentPanel.Bounds = new Rectangle((int)currentGroup.ContentRect.X, (int)currentGroup.ContentRect.Y, (int)currentGroup.ContentRect.Width, (int)currentGroup.ContentRect.Height);
				}

				// The last group's right margin was never added, so it is added here to make
				// listSize.Width include it.
				if (point.X > this.panelClientRect.X)
				{
					if (currentGroup != null)
					{
						point.X += this.currentGroupFormatStyle.Margin.Right;
					}

					// listSize.Width is measured from the panel origin and stays untouched when
					// nothing advanced the position.
					this.listSize.Width = point.X - this.panelClientRect.X;
				}
			}
		}
        #endregion
	}
}
