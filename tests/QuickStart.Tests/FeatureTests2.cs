/*
 * Tests that open one feature of the sample program at a time, drive its setting controls as a
 * user would, and check the sample tab control's properties, styles, hit tests and toolbar. Every
 * test starts the form through `Open` or `AppDriver`, finds controls by text through `Find` or by
 * id through `AppDriver.ById`, and closes the form in a `finally` block. Property grids are edited
 * through `EditInGrid` so the change goes through the same descriptor path the grid uses. Some
 * tests open a second feature on the same form and keep using the `sample` reference they took at
 * the start.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Containers;
using LidorSystems.IntegralUI.Style;
using Xunit;
using TabControl = LidorSystems.IntegralUI.Containers.TabControl;
using TabPage = LidorSystems.IntegralUI.Containers.TabPage;

namespace QuickStart.Tests
{
	/// <summary>
	/// Features F12-F21: each test picks the feature in the feature list, drives its setting controls
	/// as a user would and checks the sample tab control.
	/// </summary>
	public class FeatureTests2
	{
		/// <summary>
		/// Starts the program past its intro, opens the feature with the given tag, and hands back
		/// both the form and its sample tab control. The caller owns the form and must close it, as
		/// each test does in its `finally` block.
		/// </summary>
		static MainForm Open(string tag, out TabControl sample)
		{
			MainForm form = AppDriver.StartPastIntro();
			AppDriver.OpenFeature(form, tag);
			sample = AppDriver.Get<TabControl>(form, "sampleTabControl");
			return form;
		}

		/// <summary>Finds a setting control by type and text, also inside the panels that group radios.</summary>
		static T Find<T>(MainForm form, string text) where T : Control
		{
			// Delegates with a predicate that accepts every control, so only the type and, when
			// given, the text decide the match.
			return Find<T>(form, text, c => true);
		}

		/// <summary>
		/// Searches only the settings panel's direct children and their direct children, in
		/// `Controls` order, and returns the first hit. A null `text` matches any text, so
		/// `Find&lt;NumericUpDown&gt;(form, null)` returns the first spin box met. When nothing
		/// matches, it throws `InvalidOperationException` naming the type and text rather than
		/// returning null.
		/// </summary>
		static T Find<T>(MainForm form, string text, Func<Control, bool> match) where T : Control
		{
			// The content panel of the panel named `featurePanel` holds the current feature's
			// setting controls.
			Control panel = AppDriver.Get<LidorSystems.IntegralUI.Controls.Panel>(form, "featurePanel").ContentPanel;
			foreach (Control c in panel.Controls)
			{
				if (c is T && (text == null || c.Text == text) && match(c))
					return (T)c;
				foreach (Control d in c.Controls)
					if (d is T && (text == null || d.Text == text) && match(d))
						return (T)d;
			}
			// Reached only when neither the children nor the grandchildren matched.
			throw new InvalidOperationException(typeof(T).Name + " " + text + " not in the settings panel");
		}

		/// <summary>Edits one property of the grid's object through its property descriptor, as the grid does.</summary>
		static void EditInGrid(PropertyGrid grid, string property, object value)
		{
			// `PropertyDescriptorCollection`'s indexer returns null for an unknown property name,
			// so a misspelt name fails here with a `NullReferenceException`.
			TypeDescriptor.GetProperties(grid.SelectedObject)[property].SetValue(grid.SelectedObject, value);
			AppDriver.Pump();
		}

		[Fact]
		public void SpacingBoxesWidenTheTabs()
		{
			TabControl sample;
			MainForm form = Open("TABCONTROL_FEATURE_TAB_SPACING", out sample);
			try
			{
				Assert.Equal(3, sample.Pages.Count);
				// Records where the second tab starts before any setting changes, as the baseline
				// for the widening check at the end.
				int page2Left = FindTabLeft(sample, sample.Pages[1]);

				// The spacing box is the one without a tag.
				Find<NumericUpDown>(form, null, c => c.Tag == null).Value = 20;
				// The padding boxes are reached by id because the untagged spacing box above is
				// chosen by predicate instead.
				AppDriver.ById<NumericUpDown>(form, "TABCONTROL_NUMERIC_TAB_PADDING_LEFT").Value = 10;
				AppDriver.ById<NumericUpDown>(form, "TABCONTROL_NUMERIC_TAB_PADDING_BOTTOM").Value = 7;
				AppDriver.Pump();

				Assert.Equal(20, sample.TabSpacing);
				// Only the left and bottom boxes were set, so the top and right sides are expected
				// to stay at 2.
				Assert.Equal(new Padding(10, 2, 2, 7), sample.PageFormatStyle.Padding);
				// The second tab must start more than 18 pixels to the right of its old place,
				// after the spacing rose to 20 and the left padding to 10.
				Assert.True(FindTabLeft(sample, sample.Pages[1]) > page2Left + 18);
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>Scans the strip row for the left edge of the page's tab.</summary>
		static int FindTabLeft(TabControl sample, TabPage page)
		{
			for (int y = 0; y < 40; y++)
				for (int x = 0; x < sample.Width; x++)
					if (sample.GetPageAt(new Point(x, y)) == page)
						return x;
			return -1;
		}

		[Fact]
		public void TabShapeRadiosSetShapeCornersTextColoursAndRadius()
		{
			TabControl sample;
			MainForm form = Open("TABCONTROL_FEATURE_TAB_SHAPE", out sample);
			try
			{
				Assert.Equal(4, sample.Pages.Count);

				// Choosing the Line shape also sets the normal text colour to black and the hover
				// text colour to a red.
				Find<RadioButton>(form, "Line").Checked = true;
				Assert.Equal(TabShape.Line, sample.TabShape);
				Assert.Equal(Color.Black, sample.NormalPageStyle.TextColor);
				Assert.Equal(Color.FromArgb(198, 13, 13), sample.HoverPageStyle.TextColor);

				// A trapezoidal shape switches the normal text colour to white.
				Find<RadioButton>(form, "TrapezoidalLeft").Checked = true;
				Assert.Equal(TabShape.TrapezoidalLeft, sample.TabShape);
				Assert.Equal(Color.White, sample.NormalPageStyle.TextColor);

				Find<RadioButton>(form, "Squared").Checked = true;
				Assert.Equal(TabCornerShape.Squared, sample.TabCornerShape);
				Find<RadioButton>(form, "Rounded").Checked = true;
				Assert.Equal(TabCornerShape.Rounded, sample.TabCornerShape);

				// With a null text this takes the first spin box in the panel, which the next
				// assertion expects to be the corner-radius box.
				Find<NumericUpDown>(form, null).Value = 12;
				Assert.Equal(12, sample.PageFormatStyle.BorderCornerRadius);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void TooltipAndWatermarkSettingsFollowTheSelectedPage()
		{
			TabControl sample;
			MainForm form = Open("TABCONTROL_FEATURE_TAB_TOOLTIPS", out sample);
			try
			{
				// F14: every page starts with its name as tooltip; the name label and text box follow the selection.
				Assert.Equal(5, sample.Pages.Count);
				// Tooltips are shown from the start, so the check box begins checked.
				Assert.True(Find<CheckBox>(form, "Show ToolTips").Checked);
				// Selecting the third page makes the page label and the tooltip text box show that
				// page's name.
				sample.SelectedPage = sample.Pages[2];
				Assert.Equal("Page3", AppDriver.ById<Control>(form, "TABCONTROL_LABEL_PAGE").Text);
				Assert.Equal("Page3", AppDriver.ById<Control>(form, "TABCONTROL_TEXT_TOOLTIP").Text);

				AppDriver.ById<Control>(form, "TABCONTROL_TEXT_TOOLTIP").Text = "Third page";
				// Apply writes the text box only to the selected page, so the second page keeps
				// its name as its tooltip.
				Find<Button>(form, "Apply").PerformClick();
				Assert.Equal("Third page", sample.Pages[2].ToolTip);
				Assert.Equal("Page2", sample.Pages[1].ToolTip);

				Find<CheckBox>(form, "Show ToolTips").Checked = false;
				Assert.False(sample.ShowToolTips);
				// The feature's only property grid shows the control's tooltip style object
				// itself, not a copy.
				Assert.Same(sample.ToolTipStyle, Find<PropertyGrid>(form, null).SelectedObject);

				// F21: the grid edits the selected page's watermark and moves to the next selected page.
				AppDriver.OpenFeature(form, "TABCONTROL_FEATURE_WATERMARK");
				Assert.Equal(3, sample.Pages.Count);
				Assert.Equal("Watermark for : Page1", Find<Label>(form, null).Text);
				PropertyGrid grid = AppDriver.ById<PropertyGrid>(form, "TABCONTROL_PROPGRID_WATERMARK");
				Assert.Same(sample.Pages[0].WatermarkImage, grid.SelectedObject);
				// The grid's object is the page's own watermark image, so the edit shows on
				// `Pages[0]` directly.
				EditInGrid(grid, "Transparency", 20);
				Assert.Equal(20, sample.Pages[0].WatermarkImage.Transparency);

				// Selecting another page moves the grid to that page's watermark.
				sample.SelectedPage = sample.Pages[1];
				Assert.Same(sample.Pages[1].WatermarkImage, grid.SelectedObject);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void TooltipFeatureOpensWithNoPageSelected()
		{
			MainForm form = AppDriver.StartPastIntro();
			try
			{
				TabControl sample = AppDriver.Get<TabControl>(form, "sampleTabControl");
				// Cancels every selection change before the feature opens, so the feature loads
				// with no page selected.
				sample.SelectedPageChanging += (s, e) => e.Cancel = true;
				AppDriver.OpenFeature(form, "TABCONTROL_FEATURE_TAB_TOOLTIPS");

				Assert.Null(sample.SelectedPage);
				Assert.Equal(5, sample.Pages.Count);
				// With no selected page, the tooltip box is left empty.
				Assert.Equal("", AppDriver.ById<Control>(form, "TABCONTROL_TEXT_TOOLTIP").Text);
				// Apply with no selected page changes no page, so the first page keeps its name as
				// tooltip.
				Find<Button>(form, "Apply").PerformClick();
				Assert.Equal("Page1", sample.Pages[0].ToolTip);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void StyleGridsEditTheSampleStyles()
		{
			TabControl sample;
			MainForm form = Open("TABCONTROL_FEATURE_TABSTRIP_APPEARANCE", out sample);
			try
			{
				// F15: the grid edits TabStripStyle; Standard appearance clears the strip colours and restores them.
				PropertyGrid grid = AppDriver.ById<PropertyGrid>(form, "TABCONTROL_PROPGRID_TABSTRIP_STYLE");
				Assert.Same(sample.TabStripStyle, grid.SelectedObject);
				// The edit goes to the control's own `TabStripStyle`, the same instance the grid
				// shows.
				EditInGrid(grid, "BackColor", Color.Orange);
				Assert.Equal(Color.Orange, sample.TabStripStyle.BackColor);

				CheckBox standard = Find<CheckBox>(form, "Standard appearance");
				standard.Checked = true;
				Assert.True(sample.AllowThemeExtend);
				Assert.Equal(Color.Transparent, sample.TabStripStyle.BackColor);
				Assert.Equal(Color.Transparent, sample.ColorStyle.BorderColor);
				// Unchecking restores a fixed Gainsboro strip colour, not the Orange set through
				// the grid before.
				standard.Checked = false;
				Assert.False(sample.AllowThemeExtend);
				Assert.Equal(Color.Gainsboro, sample.TabStripStyle.BackColor);

				// F16: the state combo puts each strip-button style in the grid.
				AppDriver.OpenFeature(form, "TABCONTROL_FEATURE_TABSTRIP_BUTTONS");
				grid = AppDriver.ById<PropertyGrid>(form, "TABCONTROL_PROPGRID_TABSTRIP_BUTTON_STYLE");
				ComboBox state = Find<ComboBox>(form, null);
				Assert.Same(sample.NormalTabStripButtonStyle, grid.SelectedObject);
				// Index 1 shows the hover style, and index 0 shows the disabled style, although
				// the normal style was shown when the feature opened.
				state.SelectedIndex = 1;
				Assert.Same(sample.HoverTabStripButtonStyle, grid.SelectedObject);
				state.SelectedIndex = 0;
				Assert.Same(sample.DisabledTabStripButtonStyle, grid.SelectedObject);
				EditInGrid(grid, "BorderColor", Color.Red);
				Assert.Equal(Color.Red, sample.DisabledTabStripButtonStyle.BorderColor);

				// F18: the toolbar gets Button0, a separator and Label2; the combo picks the tool-item styles.
				AppDriver.OpenFeature(form, "TABCONTROL_FEATURE_TOOLBAR_APPEARANCE");
				// The feature fills the toolbar with a button, a separator with empty text, and a
				// label, in that order.
				Assert.Equal(new[] { "Button0", "", "Label2" }, new[] { sample.ToolBar[0].Text, sample.ToolBar[1].Text, sample.ToolBar[2].Text });
				Assert.Equal(ToolItemType.Separator, sample.ToolBar[1].ItemType);
				grid = AppDriver.ById<PropertyGrid>(form, "TABCONTROL_PROPGRID_TOOLBAR_STYLE");
				Assert.Same(sample.NormalToolItemStyle, grid.SelectedObject);
				// Index 3 of the state combo puts the selected tool-item style in the grid.
				Find<ComboBox>(form, null).SelectedIndex = 3;
				Assert.Same(sample.SelectedToolItemStyle, grid.SelectedObject);
				EditInGrid(grid, "BackColor", Color.Red);
				Assert.Equal(Color.Red, sample.SelectedToolItemStyle.BackColor);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void CloseButtonClosesTheSelectedPage()
		{
			TabControl sample;
			MainForm form = Open("TABCONTROL_FEATURE_TABSTRIP_BUTTONS", out sample);
			try
			{
				Assert.Equal(5, sample.Pages.Count);
				// The close button appears only after this check box is set.
				Find<CheckBox>(form, "Close Button").Checked = true;
				AppDriver.Pump();
				Assert.True(sample.ShowCloseButton);

				// A click on the X at the end of the strip closes the selected Page1.
				Rectangle r = AppDriver.Get<Rectangle>(sample, "closeRect");
				Point x = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
				// Calls the control's own mouse handlers, a press and then a release at the same
				// point, in place of real pointer input.
				AppDriver.Call(sample, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x.X, x.Y, 0));
				AppDriver.Call(sample, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x.X, x.Y, 0));
				AppDriver.Pump();

				Assert.Equal(4, sample.Pages.Count);
				foreach (TabPage page in sample.Pages)
					Assert.NotEqual("Page1", page.Text);
				// After the first page closes, the next page, Page2, becomes selected.
				Assert.Equal("Page2", sample.SelectedPage.Text);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void PlacementRadiosMoveTheStrip()
		{
			TabControl sample;
			MainForm form = Open("TABCONTROL_FEATURE_TABSTRIP_PLACEMENT", out sample);
			try
			{
				Assert.Equal(3, sample.Pages.Count);
				Assert.Equal(TabStripPlacement.Top, sample.TabStripPlacement);
				Assert.True(Find<RadioButton>(form, "Top").Checked);
				// The feature opens with the strip on top, the Top radio checked and dark red
				// normal tabs.
				Assert.Equal(Color.DarkRed, sample.NormalPageStyle.BackColor);

				Find<RadioButton>(form, "Left").Checked = true;
				AppDriver.Pump();
				Assert.Equal(TabStripPlacement.Left, sample.TabStripPlacement);
				// With the strip on the left, a point near the top-left corner hits a tab and one
				// near the right edge hits none.
				Assert.NotNull(sample.GetPageAt(new Point(10, 10)));
				Assert.Null(sample.GetPageAt(new Point(sample.Width - 10, 10)));

				Find<RadioButton>(form, "Right").Checked = true;
				AppDriver.Pump();
				Assert.Equal(TabStripPlacement.Right, sample.TabStripPlacement);
				Assert.NotNull(sample.GetPageAt(new Point(sample.Width - 10, 10)));

				Find<RadioButton>(form, "Bottom").Checked = true;
				AppDriver.Pump();
				Assert.Equal(TabStripPlacement.Bottom, sample.TabStripPlacement);
				Assert.NotNull(sample.GetPageAt(new Point(10, sample.Height - 10)));
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void ToolbarItemsAddRemoveKeepListAndToolbarInStep()
		{
			TabControl sample;
			MainForm form = Open("TABCONTROL_FEATURE_TOOLBAR_ITEMS", out sample);
			try
			{
				// The toolbar starts empty for this feature.
				Assert.Empty(sample.ToolBar);
				ComboBox type = AppDriver.ById<ComboBox>(form, "TABCONTROL_COMBO_TOOLITEMTYPE");
				Button add = AppDriver.ById<Button>(form, "TABCONTROL_BUTTON_TOOLBAR_ITEMS_ADD");
				ListBox list = AppDriver.ById<ListBox>(form, "TABCONTROL_LISTBOX_TOOLBAR_ITEMS");
				PropertyGrid grid = AppDriver.ById<PropertyGrid>(form, "TABCONTROL_PROPGRID_TOOLBAR_ITEM");

				// The first add uses the type combo's starting choice and yields Button1. Indexes
				// 2, 1 and 0 then add a separator, a label and another button. Names count per
				// type, giving Button1, Separator1, Label1, Button2.
				add.PerformClick();
				type.SelectedIndex = 2;
				add.PerformClick();
				type.SelectedIndex = 1;
				add.PerformClick();
				type.SelectedIndex = 0;
				add.PerformClick();

				Assert.Equal(new[] { "Button1", "Separator1", "Label1", "Button2" }, new[] { (string)list.Items[0], (string)list.Items[1], (string)list.Items[2], (string)list.Items[3] });
				Assert.Equal(4, sample.ToolBar.Count);
				Assert.Equal(ToolItemType.Separator, sample.ToolBar[1].ItemType);
				Assert.Equal("Button2", sample.ToolBar[3].Text);
				// The most recently added item is the one shown in the grid.
				Assert.Same(sample.ToolBar[3], grid.SelectedObject);

				// Selecting a list entry moves the grid to the toolbar item at the same index.
				list.SelectedIndex = 2;
				Assert.Same(sample.ToolBar[2], grid.SelectedObject);
				EditInGrid(grid, "Alignment", ToolItemAlignment.Right);
				Assert.Equal(ToolItemAlignment.Right, sample.ToolBar[2].Alignment);

				// Remove deletes the selected Label1 from both the toolbar and the list, so
				// Button2 moves up to index 2.
				AppDriver.ById<Button>(form, "TABCONTROL_BUTTON_TOOLBAR_ITEMS_REMOVE").PerformClick();
				Assert.Equal(3, sample.ToolBar.Count);
				Assert.Equal(3, list.Items.Count);
				Assert.Equal("Button2", sample.ToolBar[2].Text);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void ThemeRadiosAndChecksSetTheSampleLook()
		{
			TabControl sample;
			MainForm form = Open("TABCONTROL_FEATURE_THEMES", out sample);
			try
			{
				Assert.Equal(3, sample.Pages.Count);
				Assert.True(sample.UseTheme);

				// The Classic radio maps to the IDE2005 visual style.
				Find<RadioButton>(form, "Classic").Checked = true;
				Assert.Equal(VisualStyle.IDE2005, sample.VisualStyle);
				Find<RadioButton>(form, "XP").Checked = true;
				Assert.Equal(VisualStyle.XP, sample.VisualStyle);
				Find<RadioButton>(form, "Vista").Checked = true;
				Assert.Equal(VisualStyle.Vista, sample.VisualStyle);

				Find<CheckBox>(form, "Use Theme").Checked = false;
				Assert.False(sample.UseTheme);

				// The theme feature has its own Standard appearance check box, with the same
				// transparent strip result as the strip-appearance feature.
				Find<CheckBox>(form, "Standard appearance").Checked = true;
				Assert.True(sample.AllowThemeExtend);
				Assert.Equal(Color.Transparent, sample.TabStripStyle.BackColor);
			}
			finally
			{
				form.Close();
			}
		}
	}
}
