/*
 * Tests for the help pane: one opens a feature's help page in the running program, and the rest
 * host a rich-content control, created by reflection, in a plain `Form` with chosen markup. `Pane`
 * builds that control with one page and shows it. `Objects` reads the private `_contentObjects`
 * list of laid-out content objects, and the tests check their bounds, fonts and types. `Pointer`
 * sends real mouse input through the `xdotool` command and pumps until the form has handled it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Collections;
using LidorSystems.IntegralUI.Lists;
using Xunit;

namespace QuickStart.Tests
{
	/// <summary>
	/// The help pane (job J5): a feature's help page through the program, then the rules of the rich-content
	/// engine that the pages rest on, through a standalone RichContentControlLite (internal to the program, so
	/// it is reached by reflection).
	/// </summary>
	public class HelpPaneTests
	{
		[Fact]
		public void FeatureHelpPageShowsTextBoldRunsAndIcon()
		{
			MainForm form = AppDriver.Start();
			try
			{
				// Started as its users start it, the program's executable is the assembly holding the icon.
				typeof(MainForm).GetField("assemblyFullPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, typeof(MainForm).Assembly.Location);
				// The intro starts only after the path field is set, so the help page is built
				// with it.
				AppDriver.Call(form, "StartIntro");
				AppDriver.OpenFeature(form, "TABCONTROL_FEATURE_DRAGDROP");
				List<ContentObject> objects = Objects(AppDriver.Get<Control>(form, "featureHelp"));

				// The page carries exactly one image, and the text beside it starts at or right of
				// the icon's right edge.
				ContentObject icon = objects.Single(o => o.Type == ContentObjectType.Image);
				ContentObject text = objects.First(o => o.Type == ContentObjectType.Text && Text(o).Contains("comes with predefined"));
				ContentObject bold = objects.Single(o => Text(o) == "AllowDrag");
				Assert.True(icon.Bounds.Right <= text.Bounds.Left);
				Assert.Equal(FontStyle.Bold, AppDriver.Get<FontStyle>(bold.Style, "FontStyle"));
				Assert.Contains(objects, o => o.Type == ContentObjectType.Link && o.IsHyperlinked);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void TableCellTextWrapsInItsCellAndBoldRunsUseBoldFont()
		{
			// Forty words, far more than one 300-pixel-wide line can hold, so the text cell has to
			// wrap.
			string words = String.Join(" ", Enumerable.Repeat("wrapping words", 20));
			Form host = new Form();
			try
			{
				// As in the help pages: a narrow first column, a 100% wide text column, then a row spanning both.
				Control pane = Pane(host, 300, 200, "<table width=\"100%\"><tr><td>Left</td><td width=\"100%\"><b>Word</b> " +
					words + "</td></tr><tr><td colspan=\"2\">UnbreakableUnbreakableUnbreakable</td></tr></table>");
				List<ContentObject> objects = Objects(pane);

				ContentObject left = objects.Single(o => Text(o) == "Left");
				ContentObject bold = objects.Single(o => Text(o) == "Word");
				List<ContentObject> cell = objects.Where(o => Text(o).Contains("wrapping")).ToList();
				// More than 3 distinct line tops means the cell text wrapped onto at least 4
				// lines.
				Assert.True(cell.Select(o => o.Bounds.Y).Distinct().Count() > 3);
				Assert.All(cell, o => Assert.True(o.Bounds.Left >= left.Bounds.Right && o.Bounds.Right <= 300));
				// The text column starts 0 to 2 pixels after the end of the Left cell.
				Assert.InRange(cell.Min(o => o.Bounds.Left) - left.Bounds.Right, 0, 2);
				// The spanning row lies wholly below the bottom of the wrapped cell.
				Assert.True(objects.Single(o => Text(o).StartsWith("Unbreakable")).Bounds.Top >= cell.Max(o => o.Bounds.Bottom));

				Assert.Equal(FontStyle.Bold, AppDriver.Get<FontStyle>(bold.Style, "FontStyle"));
				Assert.Equal(FontStyle.Regular, AppDriver.Get<FontStyle>(left.Style, "FontStyle"));
			}
			finally
			{
				host.Dispose();
			}
		}

		[Fact]
		public void HoveringLinkShowsHandAndClickRaisesContentObjectClicked()
		{
			Form host = new Form();
			host.StartPosition = FormStartPosition.Manual;
			// Places the host at a fixed screen position so the window is on screen where the
			// pointer is moved.
			host.Location = new Point(40, 40);
			try
			{
				Control pane = Pane(host, 300, 100, "<div>Read <a href=\"help/topic\" style=\"hovertextcolor:#CE1C1C\">the topic</a> now</div>");
				List<ObjectClickEventArgs> clicks = new List<ObjectClickEventArgs>();
				((ControlBase) pane).ContentObjectClicked += (s, e) => clicks.Add(e);
				ContentObject link = Objects(pane).Single(o => o.Type == ContentObjectType.Link);
				Control panel = (Control) AppDriver.Call(pane, "get_ContentPanel");
				// Takes the link's centre in the content panel's coordinates and converts it to
				// screen coordinates for the pointer command.
				Point target = panel.PointToScreen(Point.Round(new PointF(link.Bounds.X + link.Bounds.Width / 2, link.Bounds.Y + link.Bounds.Height / 2)));

				// Real pointer input, so the program's own handlers run (ProcessObjectSelection reads the live button state).
				Pointer("mousemove", target.X.ToString(), target.Y.ToString());
				// Hovering the link sets the hand cursor and records the link as the hover object.
				Assert.Equal(Cursors.Hand, pane.Cursor);
				Assert.Same(link, AppDriver.Get<ContentObject>(pane, "_hoverObject"));

				// `xdotool` button 1 is the left button.
				Pointer("click", "1");
				ObjectClickEventArgs click = Assert.Single(clicks);
				// The clicked object reaches the handler as a `LinkLabel` whose text is the anchor
				// text and whose first link data is the `href`.
				LinkLabel label = Assert.IsType<LinkLabel>(click.Object);
				Assert.Equal("the topic", label.Text);
				Assert.Equal("help/topic", label.Links[0].LinkData);
			}
			finally
			{
				host.Dispose();
			}
		}

		[Fact]
		public void PageTallerThanPaneShowsScrollBarThatReachesLastLine()
		{
			// Thirty paragraphs in a 120-pixel-high pane, so the page is taller than the view.
			string lines = "<div>" + String.Concat(Enumerable.Range(1, 30).Select(i => "<p>Line " + i + "</p>")) + "</div>";
			Form host = new Form();
			try
			{
				Control pane = Pane(host, 300, 120, lines);
				Control bar = AppDriver.Get<Control>(pane, "vScroll");
				Assert.True(bar.Visible);

				int maximum = (int) AppDriver.Call(bar, "get_Maximum");
				// Scrolls to the end by setting the scroll bar's value to its maximum.
				AppDriver.Call(bar, "set_Value", maximum);
				AppDriver.Pump();
				Rectangle view = AppDriver.Get<Rectangle>(pane, "panelClientRect");
				ContentObject last = Objects(pane).Single(o => Text(o) == "Line 30");
				// The pane's scroll offset follows the bar's value.
				Assert.Equal(maximum, AppDriver.Get<Point>(pane, "scrollPos").Y);
				// Content bounds are unscrolled, so subtracting the offset gives the on-screen
				// bottom. The last line must end inside the view, within one line height of its
				// bottom.
				Assert.InRange(last.Bounds.Bottom - maximum, view.Bottom - last.Bounds.Height, view.Bottom);
			}
			finally
			{
				host.Dispose();
			}
		}

		/// <summary>
		/// The navigator's numbered list keeps one entry per page in page order, through inserts and
		/// removals; a cancelled PageAdding or PageRemoving leaves the pages as they were.
		/// </summary>
		[Fact]
		public void NumberedListFollowsInsertedAndRemovedPages()
		{
			Form host = new Form();
			try
			{
				// The first page, built by `Pane` through the parameterless constructor, has no
				// text, so it shows as an empty entry.
				Control pane = Pane(host, 300, 100, "<div>First</div>");
				object pages = AppDriver.Call(pane, "get_Pages");
				Type pageType = typeof(MainForm).Assembly.GetType("QuickStart.Controls.RichContentPageLite");
				Func<string, object> page = text => Activator.CreateInstance(pageType, text);
				AppDriver.Call(pages, "Add", page("Last"));
				object inserted = page("Middle");
				AppDriver.Call(pages, "Insert", 1, inserted);
				// After these calls the pages read Front, First, Middle, Last, and the empty
				// string stands for First's blank text.
				AppDriver.Call(pages, "Insert", 0, page("Front"));
				ObjectCollection labels = ((NumberedListControl)AppDriver.Call(pane, "get_NumberedListControl")).Items;
				Func<object, string> text = p => (string)AppDriver.Call(p, "get_Text");
				Assert.Equal(((System.Collections.IList)pages).Cast<object>().Select(text), labels.Cast<string>());
				Assert.Equal(new[] { "Front", "", "Middle", "Last" }, labels.Cast<string>());

				AppDriver.Call(pages, "Remove", inserted);
				Assert.Equal(new[] { "Front", "", "Last" }, labels.Cast<string>());

				pane.GetType().GetEvent("PageAdding").AddEventHandler(pane, new ObjectCancelEventHandler((s, e) => e.Cancel = true));
				pane.GetType().GetEvent("PageRemoving").AddEventHandler(pane, new ObjectCancelEventHandler((s, e) => e.Cancel = true));
				// A cancelled add returns -1 instead of an index.
				Assert.Equal(-1, AppDriver.Call(pages, "Add", page("Refused")));
				// The cancelled removal leaves all 3 pages and their entries in place.
				AppDriver.Call(pages, "Remove", ((System.Collections.IList)pages)[0]);
				Assert.Equal(3, ((System.Collections.ICollection)pages).Count);
				Assert.Equal(new[] { "Front", "", "Last" }, labels.Cast<string>());
			}
			finally
			{
				host.Dispose();
			}
		}

		/// <summary>Shows a standalone rich-content pane in the host with one page of the given markup.</summary>
		static Control Pane(Form host, int width, int height, string markup)
		{
			Type type = typeof(MainForm).Assembly.GetType("QuickStart.Controls.RichContentControlLite");
			Control pane = (Control) Activator.CreateInstance(type);
			pane.Size = new Size(width, height);
			// Hides the navigation panel before the page is added.
			AppDriver.Call(pane, "set_ShowNavigationPanel", false);
			// The host's client area is 20 pixels larger each way than the pane.
			host.ClientSize = new Size(width + 20, height + 20);
			host.Controls.Add(pane);
			object page = Activator.CreateInstance(type.Assembly.GetType("QuickStart.Controls.RichContentPageLite"));
			AppDriver.Call(page, "set_Content", markup);
			// The page is added before `host.Show`, so the first layout already has the content.
			AppDriver.Call(AppDriver.Call(pane, "get_Pages"), "Add", page);
			host.Show();
			AppDriver.Pump();
			return pane;
		}

		static List<ContentObject> Objects(Control pane)
		{
			return AppDriver.Get<ContentObjectCollection>(pane, "_contentObjects").Cast<ContentObject>().ToList();
		}

		static string Text(ContentObject obj)
		{
			// Objects whose content is not a string, such as images, give an empty string, so text
			// comparisons never meet null.
			return obj.Content as string ?? String.Empty;
		}

		static void Pointer(params string[] args)
		{
			// Runs the external `xdotool` command and waits for it to exit. It needs that tool and
			// a display it can reach.
			Process.Start("xdotool", String.Join(" ", args)).WaitForExit();
			// Ten rounds of a 30 ms sleep and a pump give the window about 300 ms to receive and
			// handle the input.
			for (int i = 0; i < 10; i++)
			{
				Thread.Sleep(30);
				AppDriver.Pump();
			}
		}
	}
}
