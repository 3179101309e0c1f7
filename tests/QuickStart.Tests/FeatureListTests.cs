using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using QuickStart.Controls;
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

				Assert.Same(fading, list.SelectedItem);
				Assert.True(fading.Selected);
				Assert.Equal("TABCONTROL_FEATURE_EFFECTS_FADING", AppDriver.Get<string>(form, "currentFeature"));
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
				Assert.Equal("TABCONTROL_FEATURE_TAB_APPEARANCE", list.SelectedItem.TagString);
				Assert.True(Press(list, Keys.Down));
				Assert.Equal("TABCONTROL_FEATURE_TAB_BUTTONS_APEARANCE", AppDriver.Get<string>(form, "currentFeature"));
				Assert.True(Press(list, Keys.Up));
				Assert.True(Press(list, Keys.Up));
				Assert.Equal("TABCONTROL_FEATURE_RIGHT_TO_LEFT", AppDriver.Get<string>(form, "currentFeature"));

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
				ListGroupLite group = list.Groups[0];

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
			Point pt = new Point(item.Bounds.X + item.Bounds.Width / 2, item.Bounds.Y + item.Bounds.Height / 2);
			AppDriver.Call(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
			AppDriver.Call(list, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
			AppDriver.Pump();
		}

		static bool Press(ListBarLite list, Keys key)
		{
			Message msg = Message.Create(list.Handle, WM_KEYDOWN, (IntPtr)(int)key, IntPtr.Zero);
			bool handled = (bool)AppDriver.Call(list, "ProcessCmdKey", msg, key);
			AppDriver.Pump();
			return handled;
		}
	}
}
