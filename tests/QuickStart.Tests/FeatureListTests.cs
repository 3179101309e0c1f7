/*
 * Drives featureList inside the running program by calling its protected mouse and key handlers
 * through AppDriver, then reads private fields of MainForm and of the list to see what those
 * handlers changed. Click and Press are the two input paths, and Item finds entries by text in the
 * first group. The first five tests start the program past its intro and close the form in
 * finally. The last three build their own list or item without MainForm to reach group colours,
 * fade timing and panel input directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using LidorSystems.IntegralUI;
using QuickStart.Controls;
using QuickStart.Controls.Style;
using Xunit;

namespace QuickStart.Tests
{
	/// <summary>
	/// The feature list (J4): a click or a key on featureList, through its own handlers, selects an
	/// item and runs its feature; header items are refused and skipped; the item and group
	/// collections veto objects of the wrong type.
	/// </summary>
	public class FeatureListTests
	{
		/// <summary>
		/// The Win32 WM_KEYDOWN message number. Press wraps each key in such a message because
		/// ProcessCmdKey takes both a Message and the Keys value.
		/// </summary>
		const int WM_KEYDOWN = 0x100;

		[Fact]
		public void ClickOnItemSelectsItAndRunsItsFeature()
		{
			MainForm form = AppDriver.StartPastIntro();
			try
			{
				ListBarLite list = AppDriver.Get<ListBarLite>(form, "featureList");
				ListBarItemLite fading = Item(list, "Fading");

				Click(list, fading);

				// The list's SelectedItem and the item's own Selected flag must agree after a
				// click.
				Assert.Same(fading, list.SelectedItem);
				Assert.True(fading.Selected);
				Assert.Equal("TABCONTROL_FEATURE_EFFECTS_FADING", AppDriver.Get<string>(form, "currentFeature"));
				// The fading feature builds a five-page sample and puts two combo boxes into the
				// feature panel's content panel.
				Assert.Equal(5, AppDriver.Get<LidorSystems.IntegralUI.Containers.TabControl>(form, "sampleTabControl").Pages.Count);
				Control.ControlCollection settings = AppDriver.Get<LidorSystems.IntegralUI.Controls.Panel>(form, "featurePanel").ContentPanel.Controls;
				Assert.Equal(2, settings.OfType<ComboBox>().Count());
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void HeaderItemsAreNotSelected()
		{
			MainForm form = AppDriver.StartPastIntro();
			try
			{
				ListBarLite list = AppDriver.Get<ListBarLite>(form, "featureList");
				ListBarItemLite dragDrop = Item(list, "Drag Drop");
				ListBarItemLite header = Item(list, "Effects");
				Click(list, dragDrop);

				// The header is offered twice: through the mouse handlers and then through the
				// SelectedItem setter. Neither path may move the selection off Drag Drop or run
				// another feature.
				Click(list, header);
				list.SelectedItem = header;

				Assert.Same(dragDrop, list.SelectedItem);
				Assert.False(header.Selected);
				Assert.Equal("TABCONTROL_FEATURE_DRAGDROP", AppDriver.Get<string>(form, "currentFeature"));
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void ArrowKeysAndEndSkipHeadersAndRunTheFeature()
		{
			MainForm form = AppDriver.StartPastIntro();
			try
			{
				ListBarLite list = AppDriver.Get<ListBarLite>(form, "featureList");
				Click(list, Item(list, "Right To Left"));

				// Down passes the "Tabs" header, then the "Command buttons " header.
				Assert.True(Press(list, Keys.Down));
				// After one Down, SelectedItem is already the tab appearance entry, so the arrow
				// moves the selection itself and not only the focus.
				Assert.Equal("TABCONTROL_FEATURE_TAB_APPEARANCE", list.SelectedItem.TagString);
				Assert.True(Press(list, Keys.Down));
				Assert.Equal("TABCONTROL_FEATURE_TAB_BUTTONS_APEARANCE", AppDriver.Get<string>(form, "currentFeature"));
				// Two Ups walk back over the same two headers: first to tab appearance, then to
				// Right To Left.
				Assert.True(Press(list, Keys.Up));
				Assert.True(Press(list, Keys.Up));
				Assert.Equal("TABCONTROL_FEATURE_RIGHT_TO_LEFT", AppDriver.Get<string>(form, "currentFeature"));

				// End lands on the last selectable entry and, like the arrows, runs its feature.
				Assert.True(Press(list, Keys.End));
				Assert.Equal("Watermark", list.SelectedItem.Text);
				Assert.Equal("TABCONTROL_FEATURE_WATERMARK", AppDriver.Get<string>(form, "currentFeature"));
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void CollectionsCancelAddsOfTheWrongType()
		{
			MainForm form = AppDriver.StartPastIntro();
			try
			{
				ListBarLite list = AppDriver.Get<ListBarLite>(form, "featureList");
				// The program keeps all its feature entries, headers included, in this one group,
				// and the count below shows it holds 26.
				ListGroupLite group = list.Groups[0];

				// Add returns -1 when the collection vetoes the object, and the counts that follow
				// show that neither refusal stored anything.
				Assert.Equal(-1, group.Items.Add(new ListGroupLite("Not an item")));
				Assert.Equal(-1, list.Groups.Add(new ListBarItemLite("Not a group")));
				Assert.Equal(26, group.Items.Count);
				Assert.Single(list.Groups);

				// An item is taken, so the veto is by type only.
				Assert.Equal(26, group.Items.Add(new ListBarItemLite("Extra")));
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void PageDownWhileScrolledFocusesTheEntryOnePageBelow()
		{
			MainForm form = AppDriver.StartPastIntro();
			try
			{
				ListBarLite list = AppDriver.Get<ListBarLite>(form, "featureList");
				// At 200 pixels high the entries no longer fit, so End below has to scroll, as the
				// check on _currentScrollPos confirms.
				list.Height = 200;
				AppDriver.Pump();
				Click(list, Item(list, "Drag Drop"));
				// End scrolls to the bottom, and eleven Ups then move the focus up while the view
				// stays scrolled, so the page step starts from a scrolled position.
				Press(list, Keys.End);
				for (int i = 0; i < 11; i++)
					Press(list, Keys.Up);
				ListBarItemLite start = (ListBarItemLite)AppDriver.Get<object>(list, "_focusedObject");
				// One page is the height of the list's private panelClientRect.
				int page = AppDriver.Get<Rectangle>(list, "panelClientRect").Height;
				Assert.True(AppDriver.Get<Point>(list, "_currentScrollPos").Y > 0);

				Assert.True(Press(list, Keys.PageDown));
				ListBarItemLite next = (ListBarItemLite)AppDriver.Get<object>(list, "_focusedObject");
				// The point one page below the start entry's top must fall inside the new entry,
				// with Bottom - 1 because Rectangle.Bottom is exclusive. Both bounds share one
				// coordinate space, so the scroll offset cancels out. For example, a start at Y 40
				// and a 150-pixel page give 190, which must lie in [next.Top, next.Bottom - 1].
				Assert.InRange(start.Bounds.Y + page, next.Bounds.Top, next.Bounds.Bottom - 1);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void GroupHeaderFadeTakesTheUserHeaderColoursWithoutTheme()
		{
			// No MainForm is needed: with UseTheme off and Classic fading, the private
			// UpdateCurrentGroupColorStyle is called directly and its result is read from
			// currentGroupColorStyle.
			ListBarLite list = new ListBarLite();
			list.UseTheme = false;
			list.FadingEffect = FadingEffect.Classic;
			ListGroupLite group = new ListGroupLite("Group");
			list.Groups.Add(group);
			list.Groups.Add(new ListGroupLite("Selected"));
			// The first group must still be Normal after the second is added, so a Normal group's
			// colours are what get built.
			Assert.Equal(ObjectState.Normal, group.State);
			// Normal and hover styles get the same colours, so the expected values hold whichever
			// of the two the method reads.
			foreach (NavigatorGroupLiteColorStyle style in new[] { list.NormalGroupStyle, list.HoverGroupStyle })
			{
				style.HeaderBackColor = Color.Red;
				style.HeaderBackFadeColor = Color.Blue;
				style.HeaderBorderColor = Color.Green;
			}

			AppDriver.Call(list, "UpdateCurrentGroupColorStyle", group);
			NavigatorGroupLiteColorStyle drawn = AppDriver.Get<NavigatorGroupLiteColorStyle>(list, "currentGroupColorStyle");
			// Colours are compared by ToArgb because a named Color and an equal ARGB Color are not
			// Equal.
			Assert.Equal(Color.Red.ToArgb(), drawn.HeaderBackColor.ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), drawn.HeaderBackFadeColor.ToArgb());
			Assert.Equal(Color.Green.ToArgb(), drawn.HeaderBorderColor.ToArgb());
			list.Dispose();
		}

		[Fact]
		public void FadingEffectStepsOnTicksUntilItEnds()
		{
			ListBarItemLite item = new ListBarItemLite("Fading");
			item.StartFadingEffect();
			// Right after StartFadingEffect the value is 24. Pumped ticks then step it until it
			// becomes -1, which the loop treats as the fade being over.
			Assert.Equal(24, item.GetFadeValue());
			// The Sleep and DoEvents let the timer's ticks run on this thread. The loop gives up
			// after 100 rounds of 20 ms, about 2 s, so a fade that never ends fails the assert
			// instead of hanging.
			for (int i = 0; i < 100 && item.GetFadeValue() >= 0; i++)
			{
				Thread.Sleep(20);
				Application.DoEvents();
			}
			Assert.Equal(-1, item.GetFadeValue());

			// EndFadingEffect stops a running fade at once, with no ticks pumped.
			item.StartFadingEffect();
			item.EndFadingEffect();
			Assert.Equal(-1, item.GetFadeValue());
		}

		/// <summary>
		/// Input on an item's panel reaches the list's events at the same point of its content panel, for
		/// mouse positions (client-based) and drag positions (screen-based) alike.
		/// </summary>
		[Fact]
		public void PanelItemForwardsInputAtContentPanelPoints()
		{
			Form host = new Form();
			try
			{
				ListBarLite list = new ListBarLite();
				list.Size = new Size(200, 300);
				host.Controls.Add(list);
				ListGroupLite group = new ListGroupLite("Group");
				list.Groups.Add(group);
				group.Items.Add(new ListBarItemLite("Above"));
				ListBarItemLite item = new ListBarItemLite("Panel");
				// A Panel-type item hosts the NavigatorPanelLite. The Above item pushes it down,
				// so the panel's points differ from the content panel's.
				item.ItemType = NavigatorItemLiteType.Panel;
				NavigatorPanelLite panel = new NavigatorPanelLite();
				panel.Size = new Size(150, 60);
				item.Panel = panel;
				group.Items.Add(item);
				host.Show();
				AppDriver.Pump();

				// The panel's (5, 7) is carried through screen coordinates into the content
				// panel's client space. The NotEqual guards against a layout where the two
				// coincide and the test would prove nothing.
				Point screen = panel.PointToScreen(new Point(5, 7));
				Point expected = list.ContentPanel.PointToClient(screen);
				Assert.NotEqual(new Point(5, 7), expected);
				List<string> seen = new List<string>();
				list.MouseClick += (s, e) => seen.Add("MouseClick " + e.Location);
				list.MouseDoubleClick += (s, e) => seen.Add("MouseDoubleClick " + e.Location);
				list.MouseUp += (s, e) => seen.Add("MouseUp " + e.Location);
				list.MouseWheel += (s, e) => seen.Add("MouseWheel " + e.Location);
				list.DragEnter += (s, e) => seen.Add("DragEnter " + new Point(e.X, e.Y));
				list.DragOver += (s, e) => seen.Add("DragOver " + new Point(e.X, e.Y));
				list.DragDrop += (s, e) => seen.Add("DragDrop " + new Point(e.X, e.Y));

				// Mouse args carry the panel-relative (5, 7), while drag args carry the screen
				// point, as Windows Forms supplies them. Both must come out at the same
				// content-panel point.
				foreach (string name in new[] { "MouseClick", "MouseDoubleClick", "MouseUp", "MouseWheel" })
					AppDriver.Call(panel, "On" + name, new MouseEventArgs(MouseButtons.Left, 1, 5, 7, 120));
				foreach (string name in new[] { "DragEnter", "DragOver", "DragDrop" })
					AppDriver.Call(panel, "On" + name, new DragEventArgs(new DataObject("text"), 0, screen.X, screen.Y, DragDropEffects.All, DragDropEffects.Copy));

				// seen must also list the seven events in the order they were raised.
				Assert.Equal(new[] { "MouseClick", "MouseDoubleClick", "MouseUp", "MouseWheel", "DragEnter", "DragOver", "DragDrop" }
					.Select(name => name + " " + expected), seen);
			}
			finally
			{
				host.Dispose();
			}
		}

		/// <summary>
		/// Only the first group is searched, and headers match too, as Effects shows. An unknown
		/// text throws, so a renamed entry fails at once.
		/// </summary>
		static ListBarItemLite Item(ListBarLite list, string text)
		{
			foreach (ListBarItemLite item in list.Groups[0].Items)
				if (item.Text == text)
					return item;
			throw new ArgumentException(text);
		}

		/// <summary>A left press and release over the item's centre, as the mouse gives them.</summary>
		static void Click(ListBarLite list, ListBarItemLite item)
		{
			// Integer halves of Bounds: an item at (0, 40) sized 100 by 20 is clicked at (50, 50).
			Point pt = new Point(item.Bounds.X + item.Bounds.Width / 2, item.Bounds.Y + item.Bounds.Height / 2);
			// Down and up are both called, as a real click gives both. Pump then runs the posted
			// messages before the caller asserts.
			AppDriver.Call(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
			AppDriver.Call(list, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
			AppDriver.Pump();
		}

		static bool Press(ListBarLite list, Keys key)
		{
			// Message.Create needs list.Handle, so the list must already exist. The key code goes
			// in wParam, as for a real key press.
			Message msg = Message.Create(list.Handle, WM_KEYDOWN, (IntPtr)(int)key, IntPtr.Zero);
			// ProcessCmdKey's result is returned, and the tests treat true as the list having
			// taken the key.
			bool handled = (bool)AppDriver.Call(list, "ProcessCmdKey", msg, key);
			AppDriver.Pump();
			return handled;
		}
	}
}
