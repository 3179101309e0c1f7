/*
 * Tests for the program's start-up and frame: the borderless main form, the intro form over the
 * content area, and the intro steps from 1 to 2 once the intro closes. Further tests cover the
 * splitters that resize the help and settings panes against the sample, and the drawn header's
 * hover, drag-to-move and close behaviour. State is read through `AppDriver` accessors on private
 * fields, and mouse input goes straight to the form's handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace QuickStart.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsIntroThenFeatureListAndContent()
		{
			MainForm form = AppDriver.Start();
			try
			{
				Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
				Form intro = AppDriver.Get<Form>(form, "introForm");
				Assert.True(intro.Visible);
				// The intro form covers exactly the content rectangle, converted to screen
				// coordinates.
				Assert.Equal(form.RectangleToScreen(AppDriver.Get<Rectangle>(form, "contentRect")), intro.Bounds);
				Assert.False(AppDriver.Get<Control>(form, "featureList").Visible);

				// Once `StartIntro` runs, the feature list and content panel become visible and
				// the step is 1.
				AppDriver.Call(form, "StartIntro");
				AppDriver.Pump();

				Assert.True(AppDriver.Get<Control>(form, "featureList").Visible);
				Assert.True(AppDriver.Get<Control>(form, "mainContentPanel").Visible);
				Assert.Equal(1, AppDriver.Get<int>(form, "introStep"));

				// The intro fades out and closes; the header then shows the icon and title (step 2).
				DateTime until = DateTime.Now.AddSeconds(10);
				// Waits at most 10 seconds for the form to clear its `introForm` field, pumping
				// meanwhile.
				while (AppDriver.Get<Form>(form, "introForm") != null && DateTime.Now < until)
					AppDriver.Pump();
				Assert.True(intro.IsDisposed);
				Assert.Equal(2, AppDriver.Get<int>(form, "introStep"));
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void SplittersResizePanesAndTheSampleFollows()
		{
			MainForm form = AppDriver.Start();
			try
			{
				AppDriver.Call(form, "StartIntro");
				AppDriver.Pump();
				Splitter horizontal = AppDriver.Get<Splitter>(form, "splitHorizontal");
				Splitter vertical = AppDriver.Get<Splitter>(form, "splitVertical");
				Control help = AppDriver.Get<Control>(form, "helpPanel");
				Control settings = AppDriver.Get<Control>(form, "featurePanel");
				Control sample = AppDriver.Get<Control>(form, "sampleTabControl");
				int sampleHeight = sample.Height, sampleWidth = sample.Width;

				// Growing the help pane by 40 and the settings pane by 30 must shrink the sample
				// by the same amounts.
				horizontal.SplitPosition = help.Height + 40;
				vertical.SplitPosition = settings.Width + 30;
				AppDriver.Pump();

				// The fixed values imply the help pane starts 150 high and the settings pane 250
				// wide.
				Assert.Equal(190, help.Height);
				Assert.Equal(280, settings.Width);
				Assert.Equal(sampleHeight - 40, sample.Height);
				Assert.Equal(sampleWidth - 30, sample.Width);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void HeaderGlyphsHoverMinimiseAndClose()
		{
			MainForm form = AppDriver.Start();
			RectangleF min = AppDriver.Get<RectangleF>(form, "minButtonRect");
			RectangleF close = AppDriver.Get<RectangleF>(form, "closeButtonRect");
			Point minPt = Point.Round(new PointF(min.X + min.Width / 2, min.Y + min.Height / 2));
			Point closePt = Point.Round(new PointF(close.X + close.Width / 2, close.Y + close.Height / 2));

			// Over the close glyph, only the close hover flag is set.
			AppDriver.Call(form, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, closePt.X, closePt.Y, 0));
			Assert.True(AppDriver.Get<bool>(form, "closeButtonHovered"));
			Assert.False(AppDriver.Get<bool>(form, "minButtonHovered"));

			// A left drag on the header moves the window by the drag offset.
			Point start = form.Location;
			// A left press at (300, 10) and a move to (340, 30) must shift the window by (40, 20).
			AppDriver.Call(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 10, 0));
			AppDriver.Call(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 340, 30, 0));
			Assert.Equal(new Point(start.X + 40, start.Y + 20), form.Location);
			AppDriver.Call(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 340, 30, 0));

			AppDriver.Call(form, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, minPt.X, minPt.Y, 0));
			Assert.True(AppDriver.Get<bool>(form, "minButtonHovered"));
			Assert.False(AppDriver.Get<bool>(form, "closeButtonHovered"));

			// A left press on the close glyph alone disposes the form. The test therefore has no
			// `finally` block to close it.
			AppDriver.Call(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, closePt.X, closePt.Y, 0));
			AppDriver.Pump();
			Assert.True(form.IsDisposed);
		}
	}
}
