// Stand-in for the vendor control library: the sample tab control (layout, rich tab content, drawing). Written from how src/ calls it.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Collections;
using LidorSystems.IntegralUI.Containers.Collections;
using LidorSystems.IntegralUI.Style;

namespace LidorSystems.IntegralUI.Containers
{
	public partial class TabControl
	{
		#region Layout

		private ArrayList tabOrder = new ArrayList();
		private Rectangle stripRect, pageRect, tabsRect, closeRect;
		private int scrollOffset = 0, maxScroll = 0;
		private bool layoutPending = false;
		private static Graphics measureGraphics = Graphics.FromImage(new Bitmap(1, 1));

		private bool IsHorizontalStrip
		{
			get { return tabStripPlacement == TabStripPlacement.Top || tabStripPlacement == TabStripPlacement.Bottom; }
		}

		private bool IsStripMirrored
		{
			get { return IsHorizontalStrip && RightToLeft == RightToLeft.Yes; }
		}

		/// <summary>
		/// Places the strip, the tabs (visible pages in order, child pages after an expanded
		/// parent), the toolbar, the close button and the selected page's control.
		/// </summary>
		public override void UpdateLayout()
		{
			base.UpdateLayout();
			if (pages == null)
				return;
			if (allowUpdate != 0)
			{
				layoutPending = true;
				return;
			}
			layoutPending = false;

			bool horz = IsHorizontalStrip;
			Rectangle area = this.ClientRectangle;

			tabOrder.Clear();
			CollectTabs(pages, 0, tabOrder);
			if (!horz && RightToLeft == RightToLeft.Yes)
				tabOrder.Reverse();

			// Tab sizes: content plus the page padding; the strip is as thick as the thickest tab.
			Padding pad = pageFormatStyle.Padding;
			int thick = horz ? this.Font.Height + 8 : 24;
			int[] lengths = new int[tabOrder.Count];
			for (int i = 0; i < tabOrder.Count; i++)
			{
				TabPage page = (TabPage)tabOrder[i];
				if (page.contentDirty)
					LayoutTabContent(page);
				Size size = ArrangeTab(page, Rectangle.Empty);
				size = new Size(size.Width + pad.Horizontal, size.Height + pad.Vertical);
				lengths[i] = horz ? size.Width : size.Height;
				thick = Math.Max(thick, horz ? size.Height : size.Width);
			}

			int toolLen = 0;
			foreach (ToolItemBase item in toolBar)
			{
				Size size = MeasureToolItem(item);
				item.bounds = new Rectangle(Point.Empty, size);
				toolLen += (horz ? size.Width : size.Height) + 2;
				if (horz)
					thick = Math.Max(thick, size.Height + 4);
			}
			Size closeSize = new Size(10 + tabStripButtonFormatStyle.Padding.Horizontal, 10 + tabStripButtonFormatStyle.Padding.Vertical);
			int closeLen = showCloseButton ? (horz ? closeSize.Width : closeSize.Height) + 6 : 0;

			thick = Math.Max(0, Math.Min(thick, horz ? area.Height : area.Width));
			switch (tabStripPlacement)
			{
				case TabStripPlacement.Bottom:
					stripRect = new Rectangle(area.X, area.Bottom - thick, area.Width, thick);
					pageRect = new Rectangle(area.X, area.Y, area.Width, area.Height - thick);
					break;
				case TabStripPlacement.Left:
					stripRect = new Rectangle(area.X, area.Y, thick, area.Height);
					pageRect = new Rectangle(area.X + thick, area.Y, area.Width - thick, area.Height);
					break;
				case TabStripPlacement.Right:
					stripRect = new Rectangle(area.Right - thick, area.Y, thick, area.Height);
					pageRect = new Rectangle(area.X, area.Y, area.Width - thick, area.Height);
					break;
				default:
					stripRect = new Rectangle(area.X, area.Y, area.Width, thick);
					pageRect = new Rectangle(area.X, area.Y + thick, area.Width, area.Height - thick);
					break;
			}

			int len = horz ? stripRect.Width : stripRect.Height;
			int tabsLen = Math.Max(0, len - toolLen - closeLen - 2);
			tabsRect = StripRect(0, tabsLen, 0, thick);

			// Tabs in order with TabSpacing between them, shifted by the scroll offset.
			int total = 4;
			for (int i = 0; i < lengths.Length; i++)
				total += lengths[i] + (i > 0 ? tabSpacing : 0);
			maxScroll = Math.Max(0, total - tabsLen);
			scrollOffset = Math.Max(0, Math.Min(scrollOffset, maxScroll));

			bool outerAtStart = tabStripPlacement == TabStripPlacement.Top || tabStripPlacement == TabStripPlacement.Left;
			int pos = 2 - scrollOffset;
			for (int i = 0; i < tabOrder.Count; i++)
			{
				TabPage page = (TabPage)tabOrder[i];
				int inset = page == selectedPage ? 0 : Math.Min(2, thick);
				page.tabRect = StripRect(pos, lengths[i], outerAtStart ? inset : 0, thick - inset);
				Rectangle inner = new Rectangle(page.tabRect.X + pad.Left, page.tabRect.Y + pad.Top,
					Math.Max(0, page.tabRect.Width - pad.Horizontal), Math.Max(0, page.tabRect.Height - pad.Vertical));
				ArrangeTab(page, inner);
				pos += lengths[i] + tabSpacing;
			}

			// Toolbar after the tabs: left-aligned items first, right-aligned ones at the end.
			pos = tabsLen;
			for (int pass = 0; pass < 2; pass++)
			{
				foreach (ToolItemBase item in toolBar)
				{
					if ((item.Alignment == ToolItemAlignment.Right) != (pass == 1))
						continue;
					Size size = item.bounds.Size;
					int itemLen = horz ? size.Width : size.Height;
					int across = Math.Max(0, thick - 4);
					item.bounds = StripRect(pos, itemLen, 2, across);
					pos += itemLen + 2;
				}
			}

			closeRect = showCloseButton ? StripRect(len - closeLen + 3, horz ? closeSize.Width : closeSize.Height,
				(thick - (horz ? closeSize.Height : closeSize.Width)) / 2, horz ? closeSize.Height : closeSize.Width) : Rectangle.Empty;

			// Only the selected page's control is shown, inside the page border.
			Rectangle pageInner = pageRect;
			pageInner.Inflate(-1, -1);
			foreach (Control c in Controls)
			{
				TabPage page = c as TabPage;
				if (page == null)
					continue;
				if (page == selectedPage)
				{
					page.Bounds = new Rectangle(pageInner.X, pageInner.Y, Math.Max(0, pageInner.Width), Math.Max(0, pageInner.Height));
					page.Visible = true;
				}
				else
					page.Visible = false;
			}
		}

		/// <summary>The pages whose tabs show: each page followed by its children when it is expanded.</summary>
		private void CollectTabs(TabPageCollection list, int level, ArrayList order)
		{
			foreach (TabPage page in list)
			{
				page.level = level;
				order.Add(page);
				if (page.Expanded)
					CollectTabs(page.Pages, level + 1, order);
				else
					ClearTabRects(page.Pages);
			}
		}

		private void ClearTabRects(TabPageCollection list)
		{
			foreach (TabPage page in list)
			{
				page.tabRect = Rectangle.Empty;
				page.buttonRects = new Rectangle[0];
				ClearTabRects(page.Pages);
			}
		}

		/// <summary>A rectangle in the strip: along = offset from the strip's start, across = offset from its side.</summary>
		private Rectangle StripRect(int along, int length, int acrossStart, int acrossSize)
		{
			Rectangle r = IsHorizontalStrip ? new Rectangle(stripRect.X + along, stripRect.Y + acrossStart, length, acrossSize)
				: new Rectangle(stripRect.X + acrossStart, stripRect.Y + along, acrossSize, length);
			if (IsStripMirrored)
				r.X = stripRect.Right - (r.X - stripRect.X) - r.Width;
			return r;
		}

		/// <summary>
		/// Places the parts of a tab (indent, expand glyph, image, text or rich content, tab
		/// buttons) one after another along the content orientation and returns their size.
		/// </summary>
		private Size ArrangeTab(TabPage page, Rectangle inner)
		{
			bool vert = tabContentOrientation == Orientation.Vertical;
			int start = vert ? inner.Y : inner.X;
			int pos = start + page.level * 10;
			int across = 0;

			page.glyphRect = page.Pages.Count > 0 ? PlacePart(ref pos, ref across, inner, new Size(9, 9), vert) : Rectangle.Empty;
			page.imageRect = GetTabImage(page) != null ? PlacePart(ref pos, ref across, inner, imageList.ImageSize, vert) : Rectangle.Empty;
			if (page.contentObjects != null)
			{
				page.contentRect = PlacePart(ref pos, ref across, inner, page.contentSize, vert);
				page.labelRect = Rectangle.Empty;
			}
			else
			{
				page.contentRect = Rectangle.Empty;
				page.labelRect = PlacePart(ref pos, ref across, inner, MeasureLabel(page.Text, GetPageFont(), vert), vert);
			}

			Size buttonSize = buttonImageList != null ? buttonImageList.ImageSize : new Size(12, 12);
			buttonSize = new Size(buttonSize.Width + tabButtonFormatStyle.Padding.Horizontal, buttonSize.Height + tabButtonFormatStyle.Padding.Vertical);
			page.buttonRects = new Rectangle[tabButtons.Count];
			for (int i = 0; i < page.buttonRects.Length; i++)
				page.buttonRects[i] = PlacePart(ref pos, ref across, inner, buttonSize, vert);

			int along = Math.Max(0, pos - start - 3);
			return vert ? new Size(across, along) : new Size(along, across);
		}

		private Rectangle PlacePart(ref int pos, ref int across, Rectangle inner, Size size, bool vert)
		{
			Rectangle r = vert ? new Rectangle(inner.X + (inner.Width - size.Width) / 2, pos, size.Width, size.Height)
				: new Rectangle(pos, inner.Y + (inner.Height - size.Height) / 2, size.Width, size.Height);
			pos += (vert ? size.Height : size.Width) + 3;
			across = Math.Max(across, vert ? size.Width : size.Height);
			return r;
		}

		private Size MeasureLabel(string text, Font font, bool vert)
		{
			if (string.IsNullOrEmpty(text))
				return Size.Empty;
			// Measured horizontally; vertical text takes the same box turned by 90 degrees.
			using (StringFormat format = GetLabelFormat())
			{
				SizeF size = measureGraphics.MeasureString(text, font, PointF.Empty, format);
				Size result = new Size((int)Math.Ceiling(size.Width) + 1, (int)Math.Ceiling(size.Height) + 1);
				return vert ? new Size(result.Height, result.Width) : result;
			}
		}

		private Size MeasureToolItem(ToolItemBase item)
		{
			Padding pad = toolItemFormatStyle.Padding;
			if (item.ItemType == ToolItemType.Separator)
				return new Size(6, 6);
			Image image = GetListImage(toolImageList, item.InternalImageIndex);
			Size text = MeasureLabel(item.Text, GetToolFont(), false);
			int width = (image != null ? image.Width + (text.Width > 0 ? 3 : 0) : 0) + text.Width;
			int height = Math.Max(image != null ? image.Height : 0, text.Height);
			return new Size(width + pad.Horizontal, height + pad.Vertical);
		}

		private StringFormat GetLabelFormat()
		{
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			format.Trimming = StringTrimming.EllipsisCharacter;
			return format;
		}

		private Font GetPageFont()
		{
			Font font = pageFormatStyle.Font;
			return font != null && !font.Equals(Control.DefaultFont) ? font : this.Font;
		}

		private Font GetToolFont()
		{
			Font font = toolItemFormatStyle.Font;
			return font != null && !font.Equals(Control.DefaultFont) ? font : this.Font;
		}

		private Image GetTabImage(TabPage page)
		{
			int index;
			if (page == selectedPage)
				index = page.SelectedImageIndex >= 0 ? page.SelectedImageIndex : (page.ImageIndex >= 0 ? page.ImageIndex : selectedImageIndex);
			else
				index = page.ImageIndex >= 0 ? page.ImageIndex : imageIndex;
			return GetListImage(imageList, index);
		}

		private static Image GetListImage(ImageList list, int index)
		{
			return list != null && index >= 0 && index < list.Images.Count ? list.Images[index] : null;
		}

		private void SetScrollOffset(int value)
		{
			value = Math.Max(0, Math.Min(value, maxScroll));
			if (value == scrollOffset)
				return;
			scrollOffset = value;
			RefreshLayout();
			if (ScrollPosChanged != null)
				ScrollPosChanged(this, EventArgs.Empty);
		}

		/// <summary>Scrolls the strip so that the page's tab is fully shown.</summary>
		private void EnsureVisible(TabPage page)
		{
			if (page == null || tabOrder.IndexOf(page) < 0)
				return;
			bool horz = IsHorizontalStrip;
			int start = horz ? (IsStripMirrored ? stripRect.Right - page.tabRect.Right : page.tabRect.X - stripRect.X) : page.tabRect.Y - stripRect.Y;
			int end = start + (horz ? page.tabRect.Width : page.tabRect.Height);
			int tabsLen = horz ? tabsRect.Width : tabsRect.Height;
			if (start < 2)
				SetScrollOffset(scrollOffset + start - 2);
			else if (end > tabsLen - 2)
				SetScrollOffset(scrollOffset + end - tabsLen + 2);
		}

		#endregion

		#region Rich tab content

		/// <summary>
		/// Lays out a page's TabContent markup with the rich-content engine (the same element
		/// walk as the help pane) and keeps the resulting objects and their size on the page.
		/// </summary>
		private void LayoutTabContent(TabPage page)
		{
			page.contentDirty = false;
			page.contentObjects = null;
			page.contentSize = Size.Empty;
			page.contentOrigin = Point.Empty;
			if (string.IsNullOrEmpty(page.TabContent))
				return;

			System.Xml.XmlTextReader reader = null;
			try
			{
				reader = new System.Xml.XmlTextReader(new System.IO.StringReader(page.TabContent));
				reader.XmlResolver = null;
				Rectangle area = new Rectangle(0, 0, 400, 0);

				if (xmlStructure == null)
					xmlStructure = new ContentObject();
				xmlContentArea = area;
				xmlWordWrap = false;
				xmlStyles.Clear();
				xmlStructure.Objects.Clear();
				xmlObjStyle = new ContentObjectStyle();
				SetDefaultContentObjectStyle(xmlObjStyle);

				while (reader.Read())
				{
					string name = reader.Name.ToLower();
					if (reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						switch (name)
						{
							case "a": InsertHyperlinkElement(reader); break;
							case "br": InsertBreakElement(); break;
							case "b":
							case "i":
							case "u":
							case "s":
							case "r": InsertFontStyleElement(reader); break;
							case "div": if (xmlCurrentTable == null) InsertDivElement(reader); break;
							case "font": InsertFontElement(reader); break;
							case "img": InsertImageElement(reader, imageList); break;
							case "p": if (xmlCurrentTable == null) InsertParagraphElement(reader); break;
							case "style": InsertStyleElement(reader); break;
							case "table": if (xmlCurrentTable == null) InsertTableElement(reader); break;
							case "tr": if (xmlCurrentTable != null) InsertTrElement(reader); break;
							case "td": if (xmlCurrentTable != null) InsertTdElement(reader); break;
						}
					}
					else if (reader.NodeType == System.Xml.XmlNodeType.Text)
					{
						if (reader.Value != string.Empty)
							InsertTextElement(reader.Value);
					}
					else if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
					{
						switch (name)
						{
							case "br":
							case "style":
								break;
							case "table":
							case "tr":
							case "td":
							case "div":
							case "p":
							case "font":
							case "b":
							case "i":
							case "u":
							case "s":
							case "r":
								if (name == "table")
									xmlCurrentTable = null;
								else if (name == "tr")
								{
									xmlColIndex = 0;
									xmlRowIndex++;
								}
								else if (name == "td")
									xmlColIndex++;
								else
									xmlObjID = string.Empty;
								if (xmlCurrentParent != null)
									xmlCurrentParent = xmlCurrentParent.Parent;
								if (xmlCurrentParent != null)
									UpdateContentObjectStyle(xmlObjStyle, xmlCurrentParent.Style);
								break;
							default:
								if (xmlCurrentParent != null)
									UpdateContentObjectStyle(xmlObjStyle, xmlCurrentParent.Style);
								break;
						}
					}
				}

				xmlObjects.Clear();
				UpdateContentObjectLayout(null, area);
				UpdateContentAlignment();

				ContentObjectCollection list = new ContentObjectCollection(this);
				RectangleF union = RectangleF.Empty;
				bool first = true;
				foreach (ContentObject obj in xmlObjects)
				{
					list.Add(obj);
					RectangleF bounds = obj.Bounds;
					union = first ? bounds : RectangleF.Union(union, bounds);
					first = false;
				}
				if (list.Count > 0)
				{
					page.contentObjects = list;
					page.contentOrigin = new Point((int)union.X, (int)union.Y);
					page.contentSize = new Size((int)Math.Ceiling(union.Right) - page.contentOrigin.X, (int)Math.Ceiling(union.Bottom) - page.contentOrigin.Y);
				}
			}
			catch
			{
				// Markup that does not parse shows the tab's image and text instead.
				page.contentObjects = null;
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}
		}

		private Point GetContentOffset(TabPage page)
		{
			return new Point(page.contentRect.X - page.contentOrigin.X, page.contentRect.Y - page.contentOrigin.Y);
		}

		private ContentObject GetContentObjectAt(TabPage page, Point pos)
		{
			if (page.contentObjects == null || !page.contentRect.Contains(pos))
				return null;
			Point offset = GetContentOffset(page);
			foreach (ContentObject obj in page.contentObjects)
			{
				RectangleF bounds = obj.Bounds;
				bounds.Offset(offset.X, offset.Y);
				if (bounds.Contains(pos) && (obj.Type == ContentObjectType.Link || obj.Type == ContentObjectType.Image || obj.Type == ContentObjectType.Text))
					return obj;
			}
			return null;
		}

		private static bool IsLink(ContentObject obj)
		{
			return obj != null && (obj.Type == ContentObjectType.Link || (obj.Type == ContentObjectType.Image && obj.IsHyperlinked));
		}

		/// <summary>Raises ContentObjectClicking/Clicked; a link is handed over as a LinkLabel.</summary>
		private void ContentObjectClick(ContentObject obj, MouseEventArgs e)
		{
			object content = null;
			switch (obj.Type)
			{
				case ContentObjectType.Image:
					content = obj.Content as Image;
					break;
				case ContentObjectType.Link:
					LinkLabel link = new LinkLabel();
					link.Text = Convert.ToString(obj.Content);
					link.Links.Add(0, link.Text.Length, obj.Hyperlink != null ? (object)obj.Hyperlink : link.Text);
					content = link;
					break;
				case ContentObjectType.Text:
					content = obj.Content as string;
					break;
			}
			if (content == null)
				return;

			ObjectCancelClickEventArgs args = new ObjectCancelClickEventArgs(content, e.Button, e.Location, obj.Key);
			OnContentObjectClicking(args);
			if (!args.Cancel)
				OnContentObjectClicked(new ObjectClickEventArgs(content, e.Button, e.Location, obj.Key));
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			if (layoutPending && allowUpdate == 0)
				UpdateLayout();

			Graphics g = e.Graphics;
			ControlColorStyle colorStyle = this.ColorStyle != null ? this.ColorStyle : normalPageStyle;

			Color back = Pick(colorStyle.BackColor, this.BackColor);
			if (back.A > 0)
			{
				using (SolidBrush brush = new SolidBrush(back))
					g.FillRectangle(brush, this.ClientRectangle);
			}

			bool horz = IsHorizontalStrip;
			if (stripRect.Width > 0 && stripRect.Height > 0)
			{
				Color stripBack = Pick(tabStripStyle.BackColor, SystemColors.Control);
				using (Brush brush = CreateFillBrush(stripRect, stripBack, Pick(tabStripStyle.BackFadeColor, stripBack), tabStripStyle.FillStyle, horz))
					g.FillRectangle(brush, stripRect);
				if (!tabStripStyle.BorderColor.IsEmpty)
				{
					using (Pen pen = new Pen(tabStripStyle.BorderColor))
						g.DrawRectangle(pen, stripRect.X, stripRect.Y, stripRect.Width - 1, stripRect.Height - 1);
				}
			}

			if (pageRect.Width > 0 && pageRect.Height > 0)
			{
				using (SolidBrush brush = new SolidBrush(GetPageBackColor()))
					g.FillRectangle(brush, pageRect);
				using (Pen pen = new Pen(Pick(colorStyle.BorderColor, Color.Gray)))
					g.DrawRectangle(pen, pageRect.X, pageRect.Y, pageRect.Width - 1, pageRect.Height - 1);
			}

			// Tabs, the selected one last so it lies over its neighbours.
			// The selected tab reaches one pixel into the page border so that it opens onto its page.
			Rectangle clip = tabsRect;
			switch (tabStripPlacement)
			{
				case TabStripPlacement.Top: clip.Height++; break;
				case TabStripPlacement.Bottom: clip.Y--; clip.Height++; break;
				case TabStripPlacement.Left: clip.Width++; break;
				default: clip.X--; clip.Width++; break;
			}
			Region oldClip = g.Clip;
			g.SetClip(clip);
			foreach (TabPage page in tabOrder)
			{
				if (page != selectedPage)
					DrawTab(g, page);
			}
			if (selectedPage != null && tabOrder.Contains(selectedPage))
				DrawTab(g, selectedPage);
			g.Clip = oldClip;

			foreach (ToolItemBase item in toolBar)
				DrawToolItem(g, item);

			if (showCloseButton && closeRect.Width > 0)
				DrawCloseButton(g);

			// The base would paint its own background and border over the strip; only let it raise Paint.
			allowPaint++;
			base.OnPaint(e);
			allowPaint--;
		}

		private void DrawTab(Graphics g, TabPage page)
		{
			Rectangle r = page.tabRect;
			if (r.Width <= 0 || r.Height <= 0)
				return;

			bool selected = page == selectedPage;
			if (selected)
			{
				switch (tabStripPlacement)
				{
					case TabStripPlacement.Top: r.Height++; break;
					case TabStripPlacement.Bottom: r.Y--; r.Height++; break;
					case TabStripPlacement.Left: r.Width++; break;
					default: r.X--; r.Width++; break;
				}
			}
			bool disabled = !page.Enabled || !this.Enabled;
			ControlColorStyle state = disabled ? disabledPageStyle : (selected ? selectedPageStyle : (page == hoverPage ? hoverPageStyle : normalPageStyle));

			Color back, fade, border, text;
			if (selected && !disabled)
			{
				back = Pick(state.BackColor, GetPageBackColor());
				fade = Pick(state.BackFadeColor, back);
				text = Pick(state.TextColor, SystemColors.ControlText);
			}
			else
			{
				ControlColorStyle source = state.BackColor.IsEmpty ? normalPageStyle : state;
				back = Pick(source.BackColor, SystemColors.Control);
				fade = Pick(source.BackFadeColor, back);
				text = Pick(state.TextColor, disabled ? SystemColors.GrayText : Color.Empty, normalPageStyle.TextColor, SystemColors.ControlText);
			}
			border = Pick(state.BorderColor, normalPageStyle.BorderColor, SystemColors.ControlDark);
			FillStyle fill = state.FillStyle != FillStyle.None ? state.FillStyle : normalPageStyle.FillStyle;

			SmoothingMode oldMode = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using (GraphicsPath path = GetTabPath(new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1), pageFormatStyle.BorderCornerRadius))
			{
				using (Brush brush = CreateFillBrush(r, back, fade, fill, IsHorizontalStrip))
					g.FillPath(brush, path);
				using (Pen pen = new Pen(border))
					g.DrawPath(pen, path);
			}
			g.SmoothingMode = oldMode;
			if (selected && !disabled)
			{
				using (Pen pen = new Pen(GetPageBackColor()))
				{
					switch (tabStripPlacement)
					{
						case TabStripPlacement.Top: g.DrawLine(pen, r.X + 1, r.Bottom - 1, r.Right - 2, r.Bottom - 1); break;
						case TabStripPlacement.Bottom: g.DrawLine(pen, r.X + 1, r.Y, r.Right - 2, r.Y); break;
						case TabStripPlacement.Left: g.DrawLine(pen, r.Right - 1, r.Y + 1, r.Right - 1, r.Bottom - 2); break;
						default: g.DrawLine(pen, r.X, r.Y + 1, r.X, r.Bottom - 2); break;
					}
				}
			}

			if (page.glyphRect.Width > 0)
			{
				Rectangle gr = page.glyphRect;
				Point[] points = page.Expanded
					? new Point[] { new Point(gr.X, gr.Y + 2), new Point(gr.Right, gr.Y + 2), new Point(gr.X + gr.Width / 2, gr.Bottom - 1) }
					: new Point[] { new Point(gr.X + 2, gr.Y), new Point(gr.Right - 1, gr.Y + gr.Height / 2), new Point(gr.X + 2, gr.Bottom) };
				using (SolidBrush brush = new SolidBrush(text))
					g.FillPolygon(brush, points);
			}

			Image image = GetTabImage(page);
			if (image != null && page.imageRect.Width > 0)
			{
				if (disabled)
					ControlPaint.DrawImageDisabled(g, image, page.imageRect.X, page.imageRect.Y, Color.Transparent);
				else
					g.DrawImage(image, page.imageRect);
			}

			if (page.contentObjects != null)
				DrawObjects(g, page.contentRect, page.contentObjects, GetContentOffset(page), false);
			else if (page.labelRect.Width > 0)
			{
				using (StringFormat format = GetLabelFormat())
				using (SolidBrush brush = new SolidBrush(text))
				{
					Rectangle lr = page.labelRect;
					if (tabContentOrientation == Orientation.Vertical)
					{
						// Vertical text: the label is drawn turned by 90 degrees around its centre.
						GraphicsState saved = g.Save();
						g.TranslateTransform(lr.X + lr.Width / 2f, lr.Y + lr.Height / 2f);
						g.RotateTransform(90);
						g.DrawString(page.Text, GetPageFont(), brush, new RectangleF(-lr.Height / 2f, -lr.Width / 2f, lr.Height, lr.Width), format);
						g.Restore(saved);
					}
					else
						g.DrawString(page.Text, GetPageFont(), brush, lr, format);
				}
			}

			for (int i = 0; i < page.buttonRects.Length && i < tabButtons.Count; i++)
			{
				DrawTabButton(g, page, i, disabled);
			}
		}

		private void DrawTabButton(Graphics g, TabPage page, int index, bool disabled)
		{
			object button = tabButtons[index];
			bool hover = hoverKind == HitKind.TabButton && hoverPage == page && hoverObject == button;
			bool pressed = hover && pressKind == HitKind.TabButton && pressPage == page && pressObject == button;
			// The buttons of the selected tab use the selected style (without the pressed look's default colours).
			bool onSelected = !disabled && !hover && page == selectedPage;
			int state = disabled ? 3 : (pressed || onSelected ? 2 : (hover ? 1 : 0));
			Rectangle r = page.buttonRects[index];
			DrawButtonFrame(g, r, state, onSelected, Color.Silver, normalTabButtonStyle, hoverTabButtonStyle, selectedTabButtonStyle, disabledTabButtonStyle);

			Image image = GetListImage(buttonImageList, tabButtons[index].ImageIndex);
			Padding pad = tabButtonFormatStyle.Padding;
			Rectangle ir = new Rectangle(r.X + pad.Left, r.Y + pad.Top, r.Width - pad.Horizontal, r.Height - pad.Vertical);
			if (image != null)
			{
				if (disabled)
					ControlPaint.DrawImageDisabled(g, image, ir.X, ir.Y, Color.Transparent);
				else
					g.DrawImage(image, ir);
			}
			else
			{
				using (Pen pen = new Pen(GetButtonTextColor(state, normalTabButtonStyle, hoverTabButtonStyle, selectedTabButtonStyle, disabledTabButtonStyle)))
					g.DrawRectangle(pen, ir.X + 1, ir.Y + 1, Math.Max(1, ir.Width - 3), Math.Max(1, ir.Height - 3));
			}
		}

		private void DrawToolItem(Graphics g, ToolItemBase item)
		{
			Rectangle r = item.bounds;
			if (r.Width <= 0 || r.Height <= 0)
				return;

			if (item.ItemType == ToolItemType.Separator)
			{
				using (Pen pen = new Pen(Pick(normalToolItemStyle.BorderColor, SystemColors.ControlDark)))
				{
					if (IsHorizontalStrip)
						g.DrawLine(pen, r.X + r.Width / 2, r.Y + 2, r.X + r.Width / 2, r.Bottom - 3);
					else
						g.DrawLine(pen, r.X + 2, r.Y + r.Height / 2, r.Right - 3, r.Y + r.Height / 2);
				}
				return;
			}

			bool hover = hoverKind == HitKind.ToolItem && hoverObject == item && item.ItemType == ToolItemType.Button;
			bool pressed = hover && pressKind == HitKind.ToolItem && pressObject == item;
			int state = !this.Enabled ? 3 : (pressed ? 2 : (hover ? 1 : 0));
			DrawButtonFrame(g, r, state, false, item.ItemType == ToolItemType.Button ? Color.Silver : Color.Empty, normalToolItemStyle, hoverToolItemStyle, selectedToolItemStyle, disabledToolItemStyle);

			Padding pad = toolItemFormatStyle.Padding;
			Rectangle inner = new Rectangle(r.X + pad.Left, r.Y + pad.Top, Math.Max(0, r.Width - pad.Horizontal), Math.Max(0, r.Height - pad.Vertical));
			Region oldClip = g.Clip;
			g.SetClip(r);
			Image image = GetListImage(toolImageList, item.InternalImageIndex);
			int x = inner.X;
			if (image != null)
			{
				g.DrawImage(image, new Rectangle(x, inner.Y + (inner.Height - image.Height) / 2, image.Width, image.Height));
				x += image.Width + 3;
			}
			using (SolidBrush brush = new SolidBrush(GetButtonTextColor(state, normalToolItemStyle, hoverToolItemStyle, selectedToolItemStyle, disabledToolItemStyle)))
			using (StringFormat format = GetLabelFormat())
			{
				format.Alignment = StringAlignment.Near;
				g.DrawString(item.Text, GetToolFont(), brush, new RectangleF(x, inner.Y, Math.Max(0, inner.Right - x + 2), inner.Height), format);
			}
			g.Clip = oldClip;
		}

		private void DrawCloseButton(Graphics g)
		{
			bool disabled = selectedPage == null || !this.Enabled;
			bool hover = hoverKind == HitKind.CloseButton;
			bool pressed = hover && pressKind == HitKind.CloseButton;
			int state = disabled ? 3 : (pressed ? 2 : (hover ? 1 : 0));
			DrawButtonFrame(g, closeRect, state, false, Color.Empty, normalTabStripButtonStyle, hoverTabStripButtonStyle, selectedTabStripButtonStyle, disabledTabStripButtonStyle);

			Padding pad = tabStripButtonFormatStyle.Padding;
			Rectangle r = new Rectangle(closeRect.X + pad.Left, closeRect.Y + pad.Top, closeRect.Width - pad.Horizontal - 1, closeRect.Height - pad.Vertical - 1);
			using (Pen pen = new Pen(GetButtonTextColor(state, normalTabStripButtonStyle, hoverTabStripButtonStyle, selectedTabStripButtonStyle, disabledTabStripButtonStyle), 1.6f))
			{
				g.DrawLine(pen, r.X + 1, r.Y + 1, r.Right - 1, r.Bottom - 1);
				g.DrawLine(pen, r.X + 1, r.Bottom - 1, r.Right - 1, r.Y + 1);
			}
		}

		/// <summary>
		/// Background and border of a button (state 0 normal, 1 hover, 2 pressed/selected,
		/// 3 disabled) from its colour style; unset colours fall back to a plain look.
		/// </summary>
		private void DrawButtonFrame(Graphics g, Rectangle r, int state, bool plain, Color normalBorder, ControlColorStyle normal, ControlColorStyle hover, ControlColorStyle selected, ControlColorStyle disabled)
		{
			ControlColorStyle style = state == 1 ? hover : (state == 2 ? selected : (state == 3 ? disabled : normal));
			bool active = state == 1 || (state == 2 && !plain);
			Color defBack = active ? (state == 1 ? Color.FromArgb(210, 228, 248) : Color.FromArgb(160, 200, 240)) : Color.Empty;
			Color defBorder = active ? SystemColors.Highlight : normalBorder;
			Color back = Pick(style.BackColor, state == 3 ? normal.BackColor : Color.Empty, defBack);
			Color fade = Pick(style.BackFadeColor, style.BackColor, state == 3 ? normal.BackFadeColor : Color.Empty, back);
			Color border = Pick(style.BorderColor, state == 3 ? normal.BorderColor : Color.Empty, defBorder);
			if (!back.IsEmpty)
			{
				using (Brush brush = CreateFillBrush(r, back, fade, style.FillStyle, true))
					g.FillRectangle(brush, r);
			}
			if (!border.IsEmpty)
			{
				using (Pen pen = new Pen(border))
					g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
			}
		}

		private static Color GetButtonTextColor(int state, ControlColorStyle normal, ControlColorStyle hover, ControlColorStyle selected, ControlColorStyle disabled)
		{
			ControlColorStyle style = state == 1 ? hover : (state == 2 ? selected : (state == 3 ? disabled : normal));
			return Pick(style.TextColor, state == 3 ? SystemColors.GrayText : normal.TextColor, SystemColors.ControlText);
		}

		/// <summary>Tab outline: the two corners away from the page area are rounded by the radius.</summary>
		private GraphicsPath GetTabPath(Rectangle r, int radius)
		{
			GraphicsPath path = new GraphicsPath();
			int d = Math.Min(radius * 2, Math.Min(r.Width, r.Height));
			if (d < 2)
			{
				path.AddRectangle(r);
				return path;
			}
			bool top = tabStripPlacement == TabStripPlacement.Top, bottom = tabStripPlacement == TabStripPlacement.Bottom;
			bool left = tabStripPlacement == TabStripPlacement.Left, right = tabStripPlacement == TabStripPlacement.Right;

			if (top || left)
				path.AddArc(r.X, r.Y, d, d, 180, 90);
			else
				path.AddLine(r.X, r.Y, r.X, r.Y);
			if (top || right)
				path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
			else
				path.AddLine(r.Right, r.Y, r.Right, r.Y);
			if (bottom || right)
				path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
			else
				path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
			if (bottom || left)
				path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
			else
				path.AddLine(r.X, r.Bottom, r.X, r.Bottom);
			path.CloseFigure();
			return path;
		}

		private Brush CreateFillBrush(Rectangle r, Color back, Color fade, FillStyle fill, bool verticalGradient)
		{
			if (r.Width <= 0 || r.Height <= 0 || fade.IsEmpty || fade == back || fill == FillStyle.Solid || fill == FillStyle.Plain)
				return new SolidBrush(back);
			float angle = fill == FillStyle.HorizontalFillBackColorToBackFadeColor ? 0f :
				(fill == FillStyle.VerticalFillBackColorToBackFadeColor ? 90f : (verticalGradient ? 90f : 0f));
			return new LinearGradientBrush(new Rectangle(r.X, r.Y, r.Width + 1, r.Height + 1), back, fade, angle);
		}

		/// <summary>The first colour that is set.</summary>
		private static Color Pick(params Color[] colors)
		{
			foreach (Color c in colors)
			{
				if (!c.IsEmpty)
					return c;
			}
			return Color.Empty;
		}

		#endregion
	}
}
