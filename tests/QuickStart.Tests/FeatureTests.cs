/*
 * Each test starts the program past its intro, opens one feature through featureList, works that
 * feature's setting controls found under featurePanel, and reads the sample TabControl back
 * through AppDriver. Mouse input goes straight to the tab control's protected handlers at points
 * found by probing GetPageAt. The tests therefore follow the actual layout and need no real mouse;
 * only the double-click test moves Cursor.Position. Modal message boxes are closed from a timer by
 * CloseNextMessageBox, and every test closes its form in finally so the next one gets a fresh
 * MainForm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Containers;
using LidorSystems.IntegralUI.Containers.Collections;
using LidorSystems.IntegralUI.Style;
using Xunit;
using TabControl = LidorSystems.IntegralUI.Containers.TabControl;
using TabPage = LidorSystems.IntegralUI.Containers.TabPage;
using Timer = System.Windows.Forms.Timer;

namespace QuickStart.Tests
{
	/// <summary>
	/// Features F1-F11 and the event log (J6): each opens its feature in the feature list, drives a
	/// setting control as a user would and checks the sample tab control.
	/// </summary>
	public class FeatureTests
	{
		[Fact]
		public void DragDropChecksSetDragDropAndMarker()
		{
			MainForm form = Open("TABCONTROL_FEATURE_DRAGDROP");
			try
			{
				TabControl tc = Sample(form);
				Assert.Equal(new[] { "Page1", "Page2", "Page3", "Page4" }, Texts(tc.Pages));
				// The drag-drop feature starts its sample with four pages and with both drag and
				// drop allowed.
				Assert.True(tc.AllowDrag && tc.AllowDrop);

				// With dragging allowed, a tab dragged onto another moves there.
				Drag(tc, tc.Pages[0], tc.Pages[2]);
				// Page1 dragged onto the third tab ends up at index 2.
				Assert.Equal("Page1", tc.Pages[2].Text);

				// Setting Checked raises each check box's handler, which copies the value to the
				// sample at once, so the asserts need no Pump.
				AppDriver.ById<CheckBox>(form, "TABCONTROL_CHECK_DRAGDROP_ALLOW_DRAG").Checked = false;
				AppDriver.ById<CheckBox>(form, "TABCONTROL_CHECK_DRAGDROP_ALLOW_DROP").Checked = false;
				CheckBox marker = AppDriver.ById<CheckBox>(form, "TABCONTROL_CHECK_DRAGDROP_DROP_MARKER");
				// The marker is toggled rather than set, so the check holds whatever its initial
				// state is.
				marker.Checked = !marker.Checked;
				Assert.False(tc.AllowDrag);
				Assert.False(tc.AllowDrop);
				Assert.Equal(marker.Checked, tc.ShowDropMarker);

				string[] before = Texts(tc.Pages);
				// With drag and drop both off, the same gesture must leave the order unchanged.
				Drag(tc, tc.Pages[0], tc.Pages[3]);
				Assert.Equal(before, Texts(tc.Pages));
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void FadingCombosSetEffectAndSpeed()
		{
			MainForm form = Open("TABCONTROL_FEATURE_EFFECTS_FADING");
			try
			{
				TabControl tc = Sample(form);
				Assert.Equal(5, tc.Pages.Count);
				// combos[0] is the effect combo and combos[1] the speed combo, by the order
				// Collect returns them.
				List<ComboBox> combos = All<ComboBox>(form);
				Assert.Equal(FadingEffect.Office2007, tc.FadingEffect);
				Assert.Equal(FadingSpeed.VerySlow, tc.FadingSpeed);

				// Index 0 gives FadingEffect.Default and index 3 FadingSpeed.Fast. A change to the
				// order of the combo items would break these asserts.
				combos[0].SelectedIndex = 0;
				combos[1].SelectedIndex = 3;
				Assert.Equal(FadingEffect.Default, tc.FadingEffect);
				Assert.Equal(FadingSpeed.Fast, tc.FadingSpeed);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void EventLogRecordsSampleEventsAndResetClearsIt()
		{
			MainForm form = Open("TABCONTROL_FEATURE_EVENTS");
			try
			{
				TabControl tc = Sample(form);
				ListView log = AppDriver.ById<ListView>(form, "TABCONTROL_LISTVIEW_EVENTS");
				Assert.Equal(new[] { "Page1", "Page2" }, Texts(tc.Pages));
				Assert.True(tc.ShowCloseButton);
				Assert.Equal(3, tc.ToolBar.Count);
				Assert.Empty(log.Items);

				Point tab2 = TabCenter(tc, tc.Pages[1]);
				// A mouse move over the second tab comes first, so TabMouseHover is logged ahead
				// of the click's selection events.
				AppDriver.Call(tc, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, tab2.X, tab2.Y, 0));
				Click(tc, tab2);
				// Rows joins each log row's event name and its second column. Starting at 0 takes
				// the whole log.
				Assert.Equal(new[] { "TabMouseHover Page2", "SelectedPageChanging Page2", "SelectedPageChanged Page2" }, Rows(log, 0));

				// The close button closes the selected page.
				int n = log.Items.Count;
				// n marks where the new rows begin, so each check sees only what this action adds.
				// Only the first four rows of the close are compared. closeRect is the tab
				// control's private close-button area, clicked at its centre.
				Click(tc, Center(AppDriver.Get<Rectangle>(tc, "closeRect")));
				Assert.Equal(new[] { "PageClosing Page2", "PageClosed Page2", "PageRemoving Page2", "PageRemoved Page2" }, Rows(log, n).GetRange(0, 4));
				Assert.Equal(new[] { "Page1" }, Texts(tc.Pages));

				n = log.Items.Count;
				// The first toolbar item is clicked at the centre of its private bounds field.
				Click(tc, Center(AppDriver.Get<Rectangle>(tc.ToolBar[0], "bounds")));
				Assert.Equal(new[] { "ToolItemClicking ToolItem", "ToolItemClicked ToolItem" }, Rows(log, n));

				n = log.Items.Count;
				tc.Pages.Add(new TabPage("Page3"));
				Assert.Equal(new[] { "PageAdding Page3", "PageAdded Page3" }, Rows(log, n));

				// Reset is found by its text, and besides clearing the log it restores the two
				// pages and three toolbar items.
				All<Button>(form).Find(b => b.Text == "Reset").PerformClick();
				Assert.Empty(log.Items);
				Assert.Equal(new[] { "Page1", "Page2" }, Texts(tc.Pages));
				Assert.Equal(3, tc.ToolBar.Count);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void CancelledIngEventsStopTheChange()
		{
			MainForm form = Open("TABCONTROL_FEATURE_EVENTS");
			try
			{
				TabControl tc = Sample(form);
				ListView log = AppDriver.ById<ListView>(form, "TABCONTROL_LISTVIEW_EVENTS");
				// These handlers are attached after the feature's logging handlers, so each -ing
				// event is still logged before Cancel is set. The -ed events never arrive, as the
				// log check shows.
				tc.SelectedPageChanging += (s, e) => e.Cancel = true;
				tc.PageClosing += (s, e) => e.Cancel = true;
				tc.PageAdding += (s, e) => e.Cancel = true;

				Click(tc, TabCenter(tc, tc.Pages[1]));
				Assert.Same(tc.Pages[0], tc.SelectedPage);
				// With the selection change cancelled, Page1 is still selected, so the close
				// button targets Page1 and that close is cancelled too.
				Click(tc, Center(AppDriver.Get<Rectangle>(tc, "closeRect")));
				tc.Pages.Add(new TabPage("Page3"));

				Assert.Equal(new[] { "Page1", "Page2" }, Texts(tc.Pages));
				Assert.Equal(new[] { "SelectedPageChanging Page2", "PageClosing Page1", "PageAdding Page3" }, Rows(log, 0));
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void ChildPagesShowOnlyUnderAnExpandedParent()
		{
			MainForm form = Open("TABCONTROL_FEATURE_TAB_HIERARCHY");
			try
			{
				TabControl tc = Sample(form);
				TreeView tree = AppDriver.ById<TreeView>(form, "TABCONTROL_TREE_TAB_HIERARCHY");
				// A child node added under the first tree node and then applied gives Page1 a
				// child page.
				tree.SelectedNode = tree.Nodes[0];
				AppDriver.ById<Button>(form, "TABCONTROL_BUTTON_TAB_HIERARCHY_ADD_CHILD").PerformClick();
				AppDriver.ById<Button>(form, "TABCONTROL_BUTTON_TAB_HIERARCHY_APPLY").PerformClick();
				TabPage child = tc.Pages[0].Pages[0];

				// Collapsing hides the child's tab. Pump lets the strip lay out again before
				// PagesInStrip probes it.
				tc.Pages[0].Expanded = false;
				AppDriver.Pump();
				Assert.DoesNotContain(child, PagesInStrip(tc));
				tc.Pages[0].Expanded = true;
				AppDriver.Pump();
				// Once expanded, the child tab sits between its parent and Page2 in strip order.
				Assert.Equal(new[] { tc.Pages[0], child, tc.Pages[1] }, PagesInStrip(tc));
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void RightToLeftCheckReversesTabs()
		{
			MainForm form = Open("TABCONTROL_FEATURE_RIGHT_TO_LEFT");
			try
			{
				TabControl tc = Sample(form);
				Assert.Equal(3, tc.Pages.Count);
				// The right-to-left switch is the first check box Collect finds.
				CheckBox check = All<CheckBox>(form)[0];
				// The order is measured by where GetPageAt finds each tab, so the check sees the
				// drawn order reverse, not only the property.
				Assert.True(TabCenter(tc, tc.Pages[0]).X < TabCenter(tc, tc.Pages[2]).X);

				check.Checked = true;
				Assert.Equal(RightToLeft.Yes, tc.RightToLeft);
				Assert.True(TabCenter(tc, tc.Pages[0]).X > TabCenter(tc, tc.Pages[2]).X);

				check.Checked = false;
				Assert.Equal(RightToLeft.No, tc.RightToLeft);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void AppearanceCombosPickPageAndTabButtonStyles()
		{
			MainForm form = Open("TABCONTROL_FEATURE_TAB_APPEARANCE");
			try
			{
				TabControl tc = Sample(form);
				Assert.Equal(5, tc.Pages.Count);
				Assert.False(tc.Pages[1].Enabled);
				// The second page is disabled, so clicking its tab leaves Page1 selected.
				Click(tc, TabCenter(tc, tc.Pages[1]));
				Assert.Same(tc.Pages[0], tc.SelectedPage);

				PropertyGrid grid = AppDriver.ById<PropertyGrid>(form, "TABCONTROL_PROPGRID_PAGE_STYLE");
				ComboBox combo = All<ComboBox>(form)[0];
				// The combo picks which style object the grid edits: the normal style shows first,
				// index 0 gives the disabled style and index 3 the selected style.
				Assert.Same(tc.NormalPageStyle, grid.SelectedObject);
				combo.SelectedIndex = 0;
				Assert.Same(tc.DisabledPageStyle, grid.SelectedObject);
				combo.SelectedIndex = 3;
				Assert.Same(tc.SelectedPageStyle, grid.SelectedObject);

				// An edit through the grid's object recolours the selected tab.
				Point p = TabCenter(tc, tc.Pages[0]);
				p.Y -= 3;
				ControlColorStyle style = (ControlColorStyle)grid.SelectedObject;
				// Setting both the back colour and the fade colour to red leaves no gradient, so
				// any pixel of the tab body shows red.
				style.BackColor = style.BackFadeColor = Color.Red;
				Assert.Equal(Color.Red.ToArgb(), Pixel(tc, p).ToArgb());

				// Switching features in the same form reuses sampleTabControl, now rebuilt with
				// three pages and two tab buttons.
				AppDriver.OpenFeature(form, "TABCONTROL_FEATURE_TAB_BUTTONS_APEARANCE");
				Assert.Equal(3, tc.Pages.Count);
				Assert.Equal(2, tc.TabButtons.Count);
				grid = AppDriver.ById<PropertyGrid>(form, "TABCONTROL_PROPGRID_TAB_BUTTON_STYLE");
				combo = All<ComboBox>(form)[0];
				Assert.Same(tc.NormalTabButtonStyle, grid.SelectedObject);
				combo.SelectedIndex = 1;
				Assert.Same(tc.HoverTabButtonStyle, grid.SelectedObject);

				// Clicking the second button of a tab shows the program's message box.
				Rectangle[] buttons = AppDriver.Get<Rectangle[]>(tc.Pages[0], "buttonRects");
				// buttonRects is the first page's private array of tab-button areas.
				Assert.Equal(2, buttons.Length);
				// The click runs inside CloseNextMessageBox because the modal box would otherwise
				// block the test.
				string message = CloseNextMessageBox(() => Click(tc, Center(buttons[1])));
				Assert.Equal("TabButtonClicked at 1 position", message);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void TabButtonsBehaviorAddRemoveAndList()
		{
			MainForm form = Open("TABCONTROL_FEATURE_TAB_BUTTONS_BEHAVIOR");
			try
			{
				TabControl tc = Sample(form);
				Assert.Equal(3, tc.Pages.Count);
				ListBox list = AppDriver.ById<ListBox>(form, "TABCONTROL_LISTBOX_TAB_BUTTONS");
				PropertyGrid grid = AppDriver.ById<PropertyGrid>(form, "TABCONTROL_PROPGRID_TAB_BUTTON");
				Button add = AppDriver.ById<Button>(form, "TABCONTROL_BUTTON_TAB_BUTTONS_ADD");

				// The list shows the buttons' names while tc.TabButtons holds the objects, and the
				// grid follows the one added last.
				add.PerformClick();
				add.PerformClick();
				Assert.Equal(new object[] { "Button1", "Button2" }, new List<object>(Items(list)).ToArray());
				Assert.Equal(2, tc.TabButtons.Count);
				Assert.Same(tc.TabButtons[1], grid.SelectedObject);
				// The selected page holds one rectangle per button, so the buttons are laid out
				// and not only stored.
				Assert.Equal(2, AppDriver.Get<Rectangle[]>(tc.SelectedPage, "buttonRects").Length);

				list.SelectedIndex = 0;
				Assert.Same(tc.TabButtons[0], grid.SelectedObject);
				// Remove acts on the list's selected entry, index 0 here, so Button2 is what
				// remains.
				AppDriver.ById<Button>(form, "TABCONTROL_BUTTON_TAB_BUTTONS_REMOVE").PerformClick();
				Assert.Equal(new object[] { "Button2" }, new List<object>(Items(list)).ToArray());
				Assert.Single(tc.TabButtons);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void OrientationDisplayModeAndPlacementRadios()
		{
			MainForm form = Open("TABCONTROL_FEATURE_TAB_CONTENT_ORIENTATION");
			try
			{
				TabControl tc = Sample(form);
				Assert.Equal(3, tc.Pages.Count);
				Assert.Equal(TabStripPlacement.Top, tc.TabStripPlacement);
				// Radio finds a button by its text across nested panels, and setting Checked runs
				// its handler.
				Radio(form, "Vertical").Checked = true;
				Assert.Equal(Orientation.Vertical, tc.TabContentOrientation);
				Radio(form, "Horizontal").Checked = true;
				Assert.Equal(Orientation.Horizontal, tc.TabContentOrientation);
				Radio(form, "Left").Checked = true;
				Assert.Equal(TabStripPlacement.Left, tc.TabStripPlacement);
				// With the strip on the left, the first tab's centre lies in the leftmost quarter
				// of the control.
				Assert.True(TabCenter(tc, tc.Pages[0]).X < tc.Width / 4);

				// The display feature rebuilds the sample with five pages and puts the strip back
				// at Top.
				AppDriver.OpenFeature(form, "TABCONTROL_FEATURE_TAB_DISPLAY");
				Assert.Equal(5, tc.Pages.Count);
				Assert.Equal(TabStripPlacement.Top, tc.TabStripPlacement);
				Radio(form, "Compressed").Checked = true;
				Assert.Equal(TabMode.Compressed, tc.TabMode);
				Radio(form, "Multiline").Checked = true;
				// Multiline fills the sample with 18 pages, Justified keeps them, and Selection
				// brings the count back to 5.
				Assert.Equal(TabNavigationMode.Multiline, tc.TabNavigationMode);
				Assert.Equal(18, tc.Pages.Count);
				Radio(form, "Justified").Checked = true;
				Assert.Equal(TabMode.Justified, tc.TabMode);
				Assert.Equal(18, tc.Pages.Count);
				Radio(form, "Selection").Checked = true;
				Assert.Equal(TabNavigationMode.Selection, tc.TabNavigationMode);
				Assert.Equal(5, tc.Pages.Count);
				Radio(form, "Bottom").Checked = true;
				Assert.Equal(TabStripPlacement.Bottom, tc.TabStripPlacement);
				// Bottom placement puts the selected tab's centre in the lowest quarter.
				Assert.True(TabCenter(tc, tc.SelectedPage).Y > tc.Height * 3 / 4);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void HierarchyTreeBuildsChildPages()
		{
			MainForm form = Open("TABCONTROL_FEATURE_TAB_HIERARCHY");
			try
			{
				TabControl tc = Sample(form);
				TreeView tree = AppDriver.ById<TreeView>(form, "TABCONTROL_TREE_TAB_HIERARCHY");
				Assert.Equal(new[] { "Page1", "Page2" }, Texts(tc.Pages));
				Button addChild = AppDriver.ById<Button>(form, "TABCONTROL_BUTTON_TAB_HIERARCHY_ADD_CHILD");

				// Two children go under the first node, one under that node's second child, and
				// then a new top-level node is added.
				tree.SelectedNode = tree.Nodes[0];
				addChild.PerformClick();
				addChild.PerformClick();
				tree.SelectedNode = tree.Nodes[0].Nodes[1];
				addChild.PerformClick();
				AppDriver.ById<Button>(form, "TABCONTROL_BUTTON_TAB_HIERARCHY_ADD").PerformClick();
				// Each level of a child's name is that node's own position.
				Assert.Equal("Page12", tree.Nodes[0].Nodes[1].Text);
				Assert.Equal("Page121", tree.Nodes[0].Nodes[1].Nodes[0].Text);

				// Apply copies the tree into the sample's page hierarchy, one level per tree
				// level.
				AppDriver.ById<Button>(form, "TABCONTROL_BUTTON_TAB_HIERARCHY_APPLY").PerformClick();
				Assert.Equal(new[] { "Page1", "Page2", "Page3" }, Texts(tc.Pages));
				Assert.Equal(new[] { "Page11", "Page12" }, Texts(tc.Pages[0].Pages));
				TabPage page12 = tc.Pages[0].Pages[1];
				Assert.Equal(new[] { "Page121" }, Texts(page12.Pages));

				// Selecting a node selects its page.
				tree.SelectedNode = tree.Nodes[1];
				Assert.Same(tc.Pages[1], tc.SelectedPage);
				tree.SelectedNode = tree.Nodes[0].Nodes[1];
				Assert.Same(page12, tc.SelectedPage);
				// Collapsing and expanding the tree node carries over to the page's Expanded flag.
				tree.Nodes[0].Collapse();
				Assert.False(tc.Pages[0].Expanded);
				tree.Nodes[0].Expand();
				Assert.True(tc.Pages[0].Expanded);

				// Double-clicking a tab toggles its page and its node.
				Cursor.Position = tc.PointToScreen(TabCenter(tc, tc.Pages[0]));
				// OnDoubleClick carries no point, so Cursor.Position was placed over Page1's tab
				// just above for the handler to find the tab.
				AppDriver.Call(tc, "OnDoubleClick", EventArgs.Empty);
				Assert.False(tc.Pages[0].Expanded);
				Assert.False(tree.Nodes[0].IsExpanded);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void RichContentRadioFillsTabAndLinkClickShowsMessage()
		{
			MainForm form = Open("TABCONTROL_FEATURE_TAB_RICHCONTENT");
			try
			{
				TabControl tc = Sample(form);
				Assert.Equal(3, tc.Pages.Count);
				// The rich content feature puts the strip on the left.
				Assert.Equal(TabStripPlacement.Left, tc.TabStripPlacement);
				TextBox html = AppDriver.ById<TextBox>(form, "TABCONTROL_TEXT_TAB_RICHCONTENT_HTML");

				Radio(form, "Tab with text and hyperlink").Checked = true;
				// The chosen content goes both into the selected page's TabContent and into the
				// HTML text box.
				Assert.Contains("Click here", tc.SelectedPage.TabContent);
				Assert.Equal(tc.SelectedPage.TabContent, html.Text);

				// The link in the tab gives a hand cursor; clicking it shows the program's message.
				Point link = FindLink(tc, tc.SelectedPage);
				string message = CloseNextMessageBox(() => Click(tc, link));
				Assert.Equal("Hyperlink - clicked", message);

				Click(tc, TabCenter(tc, tc.Pages[1]));
				// Selecting a page without set content shows placeholder text in the box.
				Assert.StartsWith("For this page tab rich content is not yet determined", html.Text);
			}
			finally
			{
				form.Close();
			}
		}

		#region Helpers

		static MainForm Open(string feature)
		{
			// Each test that uses the program starts here: a fresh form past its intro with
			// exactly one feature loaded.
			MainForm form = AppDriver.StartPastIntro();
			AppDriver.OpenFeature(form, feature);
			return form;
		}

		static TabControl Sample(MainForm form)
		{
			return AppDriver.Get<TabControl>(form, "sampleTabControl");
		}

		/// <summary>Setting controls of a type, in the order the feature added them (nested panels included).</summary>
		static List<T> All<T>(MainForm form) where T : Control
		{
			List<T> found = new List<T>();
			// The search starts at featurePanel's ContentPanel, so only the current feature's
			// controls are returned.
			Collect(AppDriver.Get<LidorSystems.IntegralUI.Controls.Panel>(form, "featurePanel").ContentPanel, found);
			return found;
		}

		/// <summary>
		/// Depth-first, each parent before its children. That fixes the order tests index by, such
		/// as combos[0] and combos[1].
		/// </summary>
		static void Collect<T>(Control parent, List<T> found) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				if (c is T)
					found.Add((T)c);
				Collect(c, found);
			}
		}

		static RadioButton Radio(MainForm form, string text)
		{
			// Returns null when no radio has the text, so a renamed option fails with a
			// NullReferenceException at the caller.
			return All<RadioButton>(form).Find(r => r.Text == text);
		}

		static IEnumerable<object> Items(ListBox list)
		{
			// ListBox.ObjectCollection is not generic, so this yields its entries as objects for
			// List<object>.
			foreach (object o in list.Items)
				yield return o;
		}

		static string[] Texts(TabPageCollection pages)
		{
			string[] s = new string[pages.Count];
			for (int i = 0; i < pages.Count; i++)
				s[i] = pages[i].Text;
			return s;
		}

		static List<string> Rows(ListView log, int from)
		{
			List<string> rows = new List<string>();
			for (int i = from; i < log.Items.Count; i++)
				rows.Add(log.Items[i].SubItems[0].Text + " " + log.Items[i].SubItems[1].Text);
			return rows;
		}

		/// <summary>The pages whose tabs GetPageAt finds along the strip, in strip order.</summary>
		static List<TabPage> PagesInStrip(TabControl tc)
		{
			// One row at the height of the first tab's centre is scanned pixel by pixel, keeping
			// each page once in first-seen order. Tabs off that row are not found.
			int y = TabCenter(tc, tc.Pages[0]).Y;
			List<TabPage> found = new List<TabPage>();
			for (int x = 0; x < tc.Width; x++)
			{
				TabPage p = tc.GetPageAt(new Point(x, y));
				if (p != null && !found.Contains(p))
					found.Add(p);
			}
			return found;
		}

		static Point Center(Rectangle r)
		{
			// Integer halves round down: a rectangle at (10, 20) sized 5 by 7 gives (12, 23).
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		/// <summary>The centre of the area where GetPageAt finds the page.</summary>
		static Point TabCenter(TabControl tc, TabPage page)
		{
			// Every second pixel in each direction is probed, a quarter of the points. The hits
			// are united into a bounding box whose centre is returned.
			Rectangle r = Rectangle.Empty;
			for (int x = 0; x < tc.Width; x += 2)
				for (int y = 0; y < tc.Height; y += 2)
					if (tc.GetPageAt(new Point(x, y)) == page)
						r = r.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(r, new Rectangle(x, y, 1, 1));
			// Fails with the page's text when no probed point belongs to the page, for example
			// when its tab is hidden.
			Assert.False(r.IsEmpty, "no tab for " + page.Text);
			return Center(r);
		}

		/// <summary>
		/// Moves the mouse over each sampled point of the page's tab and returns the first one
		/// where the move handler sets a hand cursor.
		/// </summary>
		static Point FindLink(TabControl tc, TabPage page)
		{
			for (int x = 0; x < tc.Width; x += 2)
				for (int y = 0; y < tc.Height; y += 2)
				{
					Point p = new Point(x, y);
					if (tc.GetPageAt(p) != page)
						continue;
					AppDriver.Call(tc, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
					if (tc.Cursor == Cursors.Hand)
						return p;
				}
			throw new Xunit.Sdk.XunitException("no link in " + page.Text);
		}

		static void Click(Control c, Point p)
		{
			// Down and up go to the same point with no Pump between them. Pump runs afterwards so
			// the control's queued work finishes before the caller asserts.
			AppDriver.Call(c, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			AppDriver.Call(c, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			AppDriver.Pump();
		}

		static void Drag(TabControl tc, TabPage page, TabPage onto)
		{
			Point from = TabCenter(tc, page), to = TabCenter(tc, onto);
			AppDriver.Call(tc, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
			// The move reports the left button as held, as it would be during a real drag.
			AppDriver.Call(tc, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
			AppDriver.Call(tc, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
			AppDriver.Pump();
		}

		static Color Pixel(Control c, Point p)
		{
			using (Bitmap bmp = new Bitmap(c.Width, c.Height))
			{
				// DrawToBitmap renders the control into the bitmap, so the pixel is read even if
				// the form is covered.
				c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
				return bmp.GetPixel(p.X, p.Y);
			}
		}

		/// <summary>
		/// Runs an action that opens a modal message box, closes the box from a timer and returns
		/// its text.
		/// </summary>
		static string CloseNextMessageBox(Action action)
		{
			string text = null;
			// A Windows Forms timer ticks on this thread, so it can fire while the modal box runs
			// its own message loop inside action.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f.Modal)
					{
						// msgbox_text is a private field looked up by name. A modal form without
						// it gives its Text instead.
						FieldInfo field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						text = field != null ? (string)field.GetValue(f) : f.Text;
						// The timer is stopped before Close so a later tick cannot close another
						// modal form.
						timer.Stop();
						f.Close();
						break;
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				// Also stopped in finally, so no timer runs on if the box never opened. In that
				// case text stays null.
				timer.Stop();
				timer.Dispose();
			}
			return text;
		}

		#endregion
	}
}
