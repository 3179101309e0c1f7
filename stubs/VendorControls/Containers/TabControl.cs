// Stand-in for the vendor control library: the sample tab control (properties, pages, events, mouse). Written from how src/ calls it.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Containers.Collections;
using LidorSystems.IntegralUI.Style;
using CommandButton = LidorSystems.IntegralUI.Controls.CommandButton;

namespace LidorSystems.IntegralUI.Containers
{
	/// <summary>
	/// A plain tab control: a strip of tabs on one side, the selected page in the rest. It keeps
	/// hierarchical pages, tab buttons and a toolbar, raises the page/button/item events and
	/// draws everything with its colour and format styles.
	/// </summary>
	[DefaultProperty("Pages")]
	public partial class TabControl : ControlBase
	{
		#region Variables

		private enum HitKind { None, Tab, TabButton, ToolItem, CloseButton, Content }

		private TabPageCollection pages;
		private CommandButtonCollection tabButtons;
		private ToolItemCollection toolBar;
		private TabPage selectedPage = null;

		private ImageList imageList = null, buttonImageList = null, toolImageList = null;
		private int imageIndex = -1, selectedImageIndex = -1;
		private int tabSpacing = 2;
		private bool showCloseButton = false, showToolTips = false;
		private Orientation tabContentOrientation = Orientation.Horizontal;
		private TabStripPlacement tabStripPlacement = TabStripPlacement.Top;

		private ControlColorStyle normalPageStyle, hoverPageStyle, selectedPageStyle, disabledPageStyle;
		private ControlColorStyle normalTabButtonStyle, hoverTabButtonStyle, selectedTabButtonStyle, disabledTabButtonStyle;
		private ControlColorStyle normalTabStripButtonStyle, hoverTabStripButtonStyle, selectedTabStripButtonStyle, disabledTabStripButtonStyle;
		private ControlColorStyle normalToolItemStyle, hoverToolItemStyle, selectedToolItemStyle, disabledToolItemStyle;
		private ControlColorStyle tabStripStyle, toolTipStyle;
		private ControlFormatStyle pageFormatStyle, tabButtonFormatStyle, tabStripButtonFormatStyle, toolItemFormatStyle;

		// Mouse state: what is under the cursor and what the left button went down on.
		private HitKind hoverKind = HitKind.None, pressKind = HitKind.None;
		private TabPage hoverPage = null, pressPage = null;
		private object hoverObject = null, pressObject = null;
		private TabPage dragPage = null;
		private Point dragStart = Point.Empty;
		private bool dragging = false;

		private ToolTip toolTip;

		#endregion

		#region Events

		public event ObjectCancelEventHandler PageAdding;
		public event ObjectEventHandler PageAdded;
		public event ObjectCancelEventHandler PageRemoving;
		public event ObjectEventHandler PageRemoved;
		public event ObjectCancelEventHandler PageClosing;
		public event ObjectEventHandler PageClosed;
		public event ObjectCancelEventHandler SelectedPageChanging;
		public event ObjectEventHandler SelectedPageChanged;
		public event ObjectEventHandler TabMouseHover;
		public event ObjectCancelEventHandler TabButtonAdding;
		public event ObjectEventHandler TabButtonAdded;
		public event ObjectCancelEventHandler TabButtonRemoving;
		public event ObjectEventHandler TabButtonRemoved;
		public event ObjectCancelClickEventHandler TabButtonClicking;
		public event ObjectClickEventHandler TabButtonClicked;
		public event ObjectCancelEventHandler ToolItemAdding;
		public event ObjectEventHandler ToolItemAdded;
		public event ObjectCancelEventHandler ToolItemRemoving;
		public event ObjectEventHandler ToolItemRemoved;
		public event ObjectCancelClickEventHandler ToolItemClicking;
		public event ObjectClickEventHandler ToolItemClicked;
		public event EventHandler ScrollPosChanged;

		#endregion

		public TabControl() : base()
		{
			pages = new TabPageCollection(this);
			tabButtons = new CommandButtonCollection(this);
			toolBar = new ToolItemCollection(this);
			ShowDropMarker = true;

			normalPageStyle = NewColorStyle();
			hoverPageStyle = NewColorStyle();
			selectedPageStyle = NewColorStyle();
			disabledPageStyle = NewColorStyle();
			normalTabButtonStyle = NewColorStyle();
			hoverTabButtonStyle = NewColorStyle();
			selectedTabButtonStyle = NewColorStyle();
			disabledTabButtonStyle = NewColorStyle();
			normalTabStripButtonStyle = NewColorStyle();
			hoverTabStripButtonStyle = NewColorStyle();
			selectedTabStripButtonStyle = NewColorStyle();
			disabledTabStripButtonStyle = NewColorStyle();
			normalToolItemStyle = NewColorStyle();
			hoverToolItemStyle = NewColorStyle();
			selectedToolItemStyle = NewColorStyle();
			disabledToolItemStyle = NewColorStyle();
			tabStripStyle = NewColorStyle();
			toolTipStyle = NewColorStyle();
			pageFormatStyle = NewFormatStyle();
			tabButtonFormatStyle = NewFormatStyle();
			tabStripButtonFormatStyle = NewFormatStyle();
			toolItemFormatStyle = NewFormatStyle();

			toolTip = new ToolTip();
			toolTip.OwnerDraw = true;
			toolTip.Popup += new PopupEventHandler(toolTip_Popup);
			toolTip.Draw += new DrawToolTipEventHandler(toolTip_Draw);
		}

		private ControlColorStyle NewColorStyle()
		{
			ControlColorStyle style = new ControlColorStyle();
			style.StyleChanged += new StyleEventHandler(OnStyleChanged);
			return style;
		}

		private ControlFormatStyle NewFormatStyle()
		{
			ControlFormatStyle style = new ControlFormatStyle();
			style.StyleChanged += new StyleEventHandler(OnStyleChanged);
			return style;
		}

		#region Properties

		public bool AllowDrag { get; set; }

		public ImageList ButtonImageList
		{
			get { return buttonImageList; }
			set { buttonImageList = value; RefreshLayout(); }
		}

		/// <summary>Image of the tabs whose page has no ImageIndex of its own.</summary>
		public int ImageIndex
		{
			set { imageIndex = value; RefreshLayout(); }
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set
			{
				imageList = value;
				MarkContentDirty(pages);
				RefreshLayout();
			}
		}

		public TabPageCollection Pages
		{
			get { return pages; }
		}

		/// <summary>Scroll offset of the tabs along the strip (X for a top/bottom strip, Y for left/right).</summary>
		public Point ScrollPos
		{
			set { SetScrollOffset(IsHorizontalStrip ? value.X : value.Y); }
		}

		/// <summary>Image of the selected tab whose page has no SelectedImageIndex of its own.</summary>
		public int SelectedImageIndex
		{
			set { selectedImageIndex = value; RefreshLayout(); }
		}

		public TabPage SelectedPage
		{
			get { return selectedPage; }
			set { SelectPage(value); }
		}

		public bool ShowCloseButton
		{
			get { return showCloseButton; }
			set { showCloseButton = value; RefreshLayout(); }
		}

		public bool ShowDropMarker { get; set; }

		public bool ShowToolTips
		{
			get { return showToolTips; }
			set
			{
				showToolTips = value;
				if (!value)
					toolTip.Hide(this);
			}
		}

		public bool SupressCallBack
		{
			set { suppressCallBack = value; }
		}

		public CommandButtonCollection TabButtons
		{
			get { return tabButtons; }
		}

		public Orientation TabContentOrientation
		{
			get { return tabContentOrientation; }
			set { tabContentOrientation = value; RefreshLayout(); }
		}

		public TabCornerShape TabCornerShape { get; set; }

		public TabMode TabMode { get; set; }

		public TabNavigationMode TabNavigationMode { get; set; }

		public TabShape TabShape { get; set; }

		public int TabSpacing
		{
			get { return tabSpacing; }
			set { tabSpacing = Math.Max(0, value); RefreshLayout(); }
		}

		public TabStripPlacement TabStripPlacement
		{
			get { return tabStripPlacement; }
			set { tabStripPlacement = value; RefreshLayout(); }
		}

		public ToolItemCollection ToolBar
		{
			get { return toolBar; }
		}

		public ImageList ToolImageList
		{
			get { return toolImageList; }
			set { toolImageList = value; RefreshLayout(); }
		}

		public ControlColorStyle NormalPageStyle { get { return normalPageStyle; } }
		public ControlColorStyle HoverPageStyle { get { return hoverPageStyle; } }
		public ControlColorStyle SelectedPageStyle { get { return selectedPageStyle; } }
		public ControlColorStyle DisabledPageStyle { get { return disabledPageStyle; } }
		public ControlColorStyle NormalTabButtonStyle { get { return normalTabButtonStyle; } }
		public ControlColorStyle HoverTabButtonStyle { get { return hoverTabButtonStyle; } }
		public ControlColorStyle SelectedTabButtonStyle { get { return selectedTabButtonStyle; } }
		public ControlColorStyle DisabledTabButtonStyle { get { return disabledTabButtonStyle; } }
		public ControlColorStyle NormalTabStripButtonStyle { get { return normalTabStripButtonStyle; } }
		public ControlColorStyle HoverTabStripButtonStyle { get { return hoverTabStripButtonStyle; } }
		public ControlColorStyle SelectedTabStripButtonStyle { get { return selectedTabStripButtonStyle; } }
		public ControlColorStyle DisabledTabStripButtonStyle { get { return disabledTabStripButtonStyle; } }
		public ControlColorStyle NormalToolItemStyle { get { return normalToolItemStyle; } }
		public ControlColorStyle HoverToolItemStyle { get { return hoverToolItemStyle; } }
		public ControlColorStyle SelectedToolItemStyle { get { return selectedToolItemStyle; } }
		public ControlColorStyle DisabledToolItemStyle { get { return disabledToolItemStyle; } }
		public ControlColorStyle TabStripStyle { get { return tabStripStyle; } }
		public ControlColorStyle ToolTipStyle { get { return toolTipStyle; } }
		public ControlFormatStyle PageFormatStyle { get { return pageFormatStyle; } }
		public ControlFormatStyle TabButtonFormatStyle { get { return tabButtonFormatStyle; } }
		public ControlFormatStyle TabStripButtonFormatStyle { get { return tabStripButtonFormatStyle; } }
		public ControlFormatStyle ToolItemFormatStyle { get { return toolItemFormatStyle; } }

		#endregion

		#region Pages, buttons and tool items

		/// <summary>Returns the page whose tab is at the given client point, or null.</summary>
		public TabPage GetPageAt(Point pos)
		{
			if (!tabsRect.Contains(pos))
				return null;
			for (int i = tabOrder.Count - 1; i >= 0; i--)
			{
				TabPage page = (TabPage)tabOrder[i];
				if (page.tabRect.Contains(pos))
					return page;
			}
			return null;
		}

		// kind: 0 = page, 1 = tab button, 2 = tool item.
		internal bool RaiseItemAdding(int kind, object value)
		{
			ObjectCancelEventArgs e = new ObjectCancelEventArgs(value);
			ObjectCancelEventHandler handler = kind == 0 ? PageAdding : (kind == 1 ? TabButtonAdding : ToolItemAdding);
			if (handler != null)
				handler(this, e);
			return !e.Cancel;
		}

		internal void RaiseItemAdded(int kind, object value)
		{
			RefreshLayout();
			ObjectEventHandler handler = kind == 0 ? PageAdded : (kind == 1 ? TabButtonAdded : ToolItemAdded);
			if (handler != null)
				handler(this, new ObjectEventArgs(value));
		}

		internal bool RaiseItemRemoving(int kind, object value)
		{
			ObjectCancelEventArgs e = new ObjectCancelEventArgs(value);
			ObjectCancelEventHandler handler = kind == 0 ? PageRemoving : (kind == 1 ? TabButtonRemoving : ToolItemRemoving);
			if (handler != null)
				handler(this, e);
			return !e.Cancel;
		}

		internal void RaiseItemRemoved(int kind, object value)
		{
			ClearMouseState();
			RefreshLayout();
			ObjectEventHandler handler = kind == 0 ? PageRemoved : (kind == 1 ? TabButtonRemoved : ToolItemRemoved);
			if (handler != null)
				handler(this, new ObjectEventArgs(value));
		}

		/// <summary>A page (with its child pages) was added somewhere in this control's tree.</summary>
		internal void AttachPage(TabPage page)
		{
			SetTree(page, this);
			RaiseItemAdded(0, page);
			if (selectedPage == null)
				SelectFirstAvailable(0);
		}

		/// <summary>A page (with its child pages) was removed from this control's tree.</summary>
		internal void DetachPage(TabPage page)
		{
			int oldIndex = tabOrder.IndexOf(page);
			bool lostSelection = selectedPage != null && page.IsAncestorOf(selectedPage);
			SetTree(page, null);
			if (lostSelection)
				selectedPage = null;
			RaiseItemRemoved(0, page);
			if (lostSelection)
				SelectFirstAvailable(Math.Max(0, oldIndex));
		}

		internal void PagesCleared(ArrayList removed)
		{
			bool lostSelection = false;
			foreach (TabPage page in removed)
			{
				if (selectedPage != null && page.IsAncestorOf(selectedPage))
					lostSelection = true;
				SetTree(page, null);
			}
			if (lostSelection)
				selectedPage = null;
			ClearMouseState();
			RefreshLayout();
			if (selectedPage == null)
				SelectFirstAvailable(0);
		}

		/// <summary>Hooks a page subtree to the control (its page Controls live in this control) or unhooks it.</summary>
		private void SetTree(TabPage page, TabControl owner)
		{
			page.tabControl = owner;
			page.contentDirty = true;
			if (owner != null)
			{
				page.Visible = false;
				if (!Controls.Contains(page))
					Controls.Add(page);
			}
			else if (Controls.Contains(page))
				Controls.Remove(page);
			foreach (TabPage child in page.Pages)
				SetTree(child, owner);
		}

		/// <summary>Selects the first enabled visible tab at or after the index, else before it.</summary>
		private void SelectFirstAvailable(int start)
		{
			ArrayList order = new ArrayList();
			CollectTabs(pages, 0, order);
			if (!IsHorizontalStrip && RightToLeft == RightToLeft.Yes)
				order.Reverse();
			for (int i = 0; i < order.Count; i++)
			{
				int index = (start + i) < order.Count ? start + i : order.Count - 1 - (start + i - order.Count);
				if (index >= 0 && index < order.Count && ((TabPage)order[index]).Enabled)
				{
					SelectPage((TabPage)order[index]);
					return;
				}
			}
		}

		/// <summary>Changes the selection, raising the cancellable SelectedPageChanging first.</summary>
		private bool SelectPage(TabPage page)
		{
			if (page == selectedPage)
				return true;
			if (page != null && (page.tabControl != this || !page.Enabled))
				return false;

			ObjectCancelEventArgs e = new ObjectCancelEventArgs(page);
			if (SelectedPageChanging != null)
				SelectedPageChanging(this, e);
			if (e.Cancel)
				return false;

			selectedPage = page;
			// The tab of a child page shows only under expanded parents.
			for (TabPage p = page != null ? page.parentPage : null; p != null; p = p.parentPage)
				p.Expanded = true;
			RefreshLayout();
			EnsureVisible(page);

			if (SelectedPageChanged != null)
				SelectedPageChanged(this, new ObjectEventArgs(page));
			return true;
		}

		internal void PageExpandedChanged(TabPage page)
		{
			// Collapsing hides the child tabs, so a selected child gives the selection to the parent.
			if (!page.Expanded && selectedPage != null && selectedPage != page && page.IsAncestorOf(selectedPage))
				SelectPage(page);
			RefreshLayout();
		}

		/// <summary>Closes a page: PageClosing (cancellable), PageClosed, then its removal.</summary>
		private void ClosePage(TabPage page)
		{
			if (page == null)
				return;
			ObjectCancelEventArgs e = new ObjectCancelEventArgs(page);
			if (PageClosing != null)
				PageClosing(this, e);
			if (e.Cancel)
				return;
			if (PageClosed != null)
				PageClosed(this, new ObjectEventArgs(page));
			if (page.ownerCollection != null)
				page.ownerCollection.Remove(page);
		}

		internal Color GetPageBackColor()
		{
			return Pick(selectedPageStyle.BackColor, Color.White);
		}

		private void MarkContentDirty(TabPageCollection list)
		{
			if (list == null)
				return;
			foreach (TabPage page in list)
			{
				page.contentDirty = true;
				MarkContentDirty(page.Pages);
			}
		}

		internal void RefreshLayout()
		{
			UpdateLayout();
			Invalidate();
		}

		#endregion

		#region Mouse

		private HitKind HitTest(Point pos, out TabPage page, out object obj)
		{
			page = null;
			obj = null;
			if (showCloseButton && closeRect.Contains(pos))
				return HitKind.CloseButton;
			foreach (ToolItemBase item in toolBar)
			{
				if (item.bounds.Contains(pos) && item.ItemType != ToolItemType.Separator)
				{
					obj = item;
					return HitKind.ToolItem;
				}
			}
			page = GetPageAt(pos);
			if (page == null)
				return HitKind.None;
			for (int i = 0; i < page.buttonRects.Length && i < tabButtons.Count; i++)
			{
				if (page.buttonRects[i].Contains(pos))
				{
					obj = tabButtons[i];
					return HitKind.TabButton;
				}
			}
			obj = GetContentObjectAt(page, pos);
			return obj != null ? HitKind.Content : HitKind.Tab;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (dragPage != null && !dragging && (e.Button & MouseButtons.Left) != 0 &&
				(Math.Abs(e.X - dragStart.X) > SystemInformation.DragSize.Width || Math.Abs(e.Y - dragStart.Y) > SystemInformation.DragSize.Height))
			{
				dragging = true;
				Cursor = Cursors.Hand;
			}

			TabPage page;
			object obj;
			HitKind kind = HitTest(e.Location, out page, out obj);
			if (kind == hoverKind && page == hoverPage && obj == hoverObject)
				return;

			TabPage oldPage = hoverPage;
			hoverKind = kind;
			hoverPage = page;
			hoverObject = obj;
			_hoverObject = obj as ContentObject;
			if (!dragging)
				Cursor = (kind == HitKind.Content && IsLink(obj as ContentObject)) ? Cursors.Hand : Cursors.Default;
			Invalidate();

			if (page != oldPage)
			{
				if (page != null)
				{
					if (TabMouseHover != null)
						TabMouseHover(this, new ObjectEventArgs(page));
					if (showToolTips && !string.IsNullOrEmpty(page.ToolTip))
						toolTip.Show(page.ToolTip, this, e.X, e.Y + 20, 4000);
					else
						toolTip.Hide(this);
				}
				else
					toolTip.Hide(this);
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (!dragging)
			{
				hoverKind = HitKind.None;
				hoverPage = null;
				hoverObject = null;
				_hoverObject = null;
				Cursor = Cursors.Default;
				toolTip.Hide(this);
				Invalidate();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;

			pressKind = HitTest(e.Location, out pressPage, out pressObject);
			if (pressPage != null && pressKind != HitKind.TabButton)
			{
				SelectPage(pressPage);
				if (AllowDrag && pressPage.Enabled)
				{
					dragPage = pressPage;
					dragStart = e.Location;
				}
			}
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button != MouseButtons.Left)
				return;

			TabPage page;
			object obj;
			HitKind kind = HitTest(e.Location, out page, out obj);
			HitKind pressed = pressKind;
			object pressedObject = pressObject;
			TabPage pressedPage = pressPage;
			pressKind = HitKind.None;
			pressPage = null;
			pressObject = null;

			if (dragging)
			{
				if (page != null && page != dragPage && page.ownerCollection == dragPage.ownerCollection && page.ownerCollection != null)
				{
					page.ownerCollection.Move(dragPage, page.ownerCollection.IndexOf(page));
					RefreshLayout();
				}
				dragging = false;
				dragPage = null;
				Cursor = Cursors.Default;
				Invalidate();
				return;
			}
			dragPage = null;
			Invalidate();

			if (kind != pressed || obj != pressedObject || page != pressedPage)
				return;

			switch (kind)
			{
				case HitKind.CloseButton:
					ClosePage(selectedPage);
					break;

				case HitKind.TabButton:
					if (page.Enabled)
					{
						ObjectCancelClickEventArgs args = new ObjectCancelClickEventArgs(obj, e.Button, e.Location, page.Text);
						if (TabButtonClicking != null)
							TabButtonClicking(this, args);
						if (!args.Cancel && TabButtonClicked != null)
							TabButtonClicked(this, new ObjectClickEventArgs(obj, e.Button, e.Location, page.Text));
					}
					break;

				case HitKind.ToolItem:
					if (this.Enabled)
					{
						ToolItemBase item = (ToolItemBase)obj;
						ObjectCancelClickEventArgs args = new ObjectCancelClickEventArgs(item, e.Button, e.Location, item.Text);
						if (ToolItemClicking != null)
							ToolItemClicking(this, args);
						if (!args.Cancel && ToolItemClicked != null)
							ToolItemClicked(this, new ObjectClickEventArgs(item, e.Button, e.Location, item.Text));
					}
					break;

				case HitKind.Content:
					ContentObjectClick((ContentObject)obj, e);
					break;
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (stripRect.Contains(e.Location))
				SetScrollOffset(scrollOffset - Math.Sign(e.Delta) * 30);
		}

		private void ClearMouseState()
		{
			hoverKind = pressKind = HitKind.None;
			hoverPage = pressPage = dragPage = null;
			hoverObject = pressObject = null;
			_hoverObject = null;
			dragging = false;
		}

		#endregion

		#region ToolTip

		private void toolTip_Popup(object sender, PopupEventArgs e)
		{
			string text = toolTip.GetToolTip(e.AssociatedControl);
			if (hoverPage != null && !string.IsNullOrEmpty(hoverPage.ToolTip))
				text = hoverPage.ToolTip;
			Size size = TextRenderer.MeasureText(text, this.Font);
			e.ToolTipSize = new Size(size.Width + 8, size.Height + 6);
		}

		private void toolTip_Draw(object sender, DrawToolTipEventArgs e)
		{
			Rectangle r = e.Bounds;
			using (Brush brush = CreateFillBrush(r, Pick(toolTipStyle.BackColor, SystemColors.Info), Pick(toolTipStyle.BackFadeColor, toolTipStyle.BackColor, SystemColors.Info), toolTipStyle.FillStyle, true))
				e.Graphics.FillRectangle(brush, r);
			using (Pen pen = new Pen(Pick(toolTipStyle.BorderColor, SystemColors.ControlDark)))
				e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
			TextRenderer.DrawText(e.Graphics, e.ToolTipText, this.Font, r, Pick(toolTipStyle.TextColor, SystemColors.InfoText),
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}

		#endregion

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			MarkContentDirty(pages);
			RefreshLayout();
		}

		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);
			RefreshLayout();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && toolTip != null)
			{
				toolTip.Dispose();
				toolTip = null;
			}
			base.Dispose(disposing);
		}
	}
}
