/*
 * Builds the tab-control demo panels for tooltips, tab strip appearance, tab strip buttons, tab
 * strip placement, toolbar appearance and toolbar items. Each InitFeature method first calls
 * TabControl_CreateTabs to fill sampleTabControl with pages, then adds its editor controls one
 * below the other inside featurePanel.ContentPanel. Each InitHelp method appends one rich-content
 * page of markup to featureHelp. Controls that event handlers must find again get a Tag string,
 * and the handlers pass that same string to GetControlByID or GetControlValue. The handlers write
 * straight into sampleTabControl's properties and style objects, and a PropertyGrid is pointed at
 * or refreshed on those same style objects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Collections;
using LidorSystems.IntegralUI.Containers;
using LidorSystems.IntegralUI.Style;
using QuickStart.Controls;
using System.Runtime.InteropServices;

namespace QuickStart
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region *Tab Control Features*

		#region ToolTips

		/// <summary>
		/// Builds the tooltip editor: a show/hide check box, the selected page's name, a text box
		/// with an Apply button for that page's tooltip, and a property grid bound to the shared
		/// tooltip style.
		/// </summary>
		private void TabControl_InitFeature_Tooltips()
		{
			// Five pages are created first, because the loop below and the SelectedPage checks
			// further down read the pages this call produces.
			TabControl_CreateTabs( 5 );

			// initialize each page individually
			foreach( LidorSystems.IntegralUI.Containers.TabPage page in sampleTabControl.Pages )
				page.ToolTip = page.Text;

			// ShowToolTips is turned on before the check box copies it, so the box starts checked.
			sampleTabControl.ShowToolTips = true;

			// show tooltip
			CheckBox showAdvToolTipCheckBox = new CheckBox();
			showAdvToolTipCheckBox.AutoSize = true;
			// Checked is set before the CheckedChanged handler is attached, so building the panel
			// does not call the handler.
			showAdvToolTipCheckBox.Checked = sampleTabControl.ShowToolTips;
			showAdvToolTipCheckBox.Text = "Show ToolTips";
			showAdvToolTipCheckBox.Location = new Point( 5, 5 );
			showAdvToolTipCheckBox.CheckedChanged += new EventHandler( TabControl_Feature_ToolTips_Show_CheckedChanged );
			featurePanel.ContentPanel.Controls.Add( showAdvToolTipCheckBox );

			// selected page label
			Label pageLabel = new Label();
			pageLabel.AutoSize = true;
			pageLabel.Text = "Insert Tooltip for: ";
			// The label falls back to a notice when no page is selected. The name label beside it
			// and the tooltip text box then stay empty.
			if ( sampleTabControl.SelectedPage == null )
				pageLabel.Text = "Insert Tooltip for: PAGE NOT SELECTED";
			pageLabel.Location = new Point( 5, showAdvToolTipCheckBox.Bottom + 5 );
			featurePanel.ContentPanel.Controls.Add( pageLabel );

			// selected page name
			Label pageTextLabel = new Label();
			pageTextLabel.AutoSize = true;
			// With no selected page the name label keeps its default text and sits right after the
			// notice text of pageLabel.
			if ( sampleTabControl.SelectedPage != null )
				pageTextLabel.Text = sampleTabControl.SelectedPage.Text;
			pageTextLabel.Location = new Point( pageLabel.Right, pageLabel.Top );
			// This Tag is only a marker string and is not read by any handler in this file.
			pageTextLabel.Tag = "TABCONTROL_LABEL_PAGE";
			featurePanel.ContentPanel.Controls.Add( pageTextLabel );

			// apply button
			Button applyTooltipButton = new Button();
			applyTooltipButton.Text = "Apply";
			applyTooltipButton.Size = new Size( 60, 25 );
			// The Apply button sits on the same row as the text box: its top is 3 px below
			// pageLabel and the box's top is 5 px below. The text box is 75 px narrower than the
			// panel, which leaves room for the 60 px button and the gaps around it. For example, a
			// 300 px wide panel gives a 225 px box spanning x = 5 to 230.
			applyTooltipButton.Location = new Point( featurePanel.ContentPanel.Location.X +
				featurePanel.ContentPanel.Width - 65, pageLabel.Bottom + 3);
			applyTooltipButton.Click += new EventHandler( TabControl_Feature_ToolTips_Apply_Click );
			featurePanel.ContentPanel.Controls.Add( applyTooltipButton );

			// tooltip text textbox
			TextBox pageToolTipTextBox = new TextBox();
			if ( sampleTabControl.SelectedPage != null )
				pageToolTipTextBox.Text = sampleTabControl.SelectedPage.ToolTip;
			pageToolTipTextBox.Location = new Point( 5, pageLabel.Bottom + 5 );
			// The text box keeps its own default height and only its width follows the panel.
			pageToolTipTextBox.Size = new  Size( featurePanel.ContentPanel.Width - 75, pageToolTipTextBox.Height );
			// TabControl_Feature_ToolTips_Apply_Click reads the box back through this Tag string.
			pageToolTipTextBox.Tag = "TABCONTROL_TEXT_TOOLTIP";
			featurePanel.ContentPanel.Controls.Add( pageToolTipTextBox );

			// tooltip
			Label toolTipLabel = new Label();
			toolTipLabel.AutoSize = true;
			toolTipLabel.Text = "Tooltip appearance";
			toolTipLabel.Location = new Point( 5, pageToolTipTextBox.Bottom + 15 );
			featurePanel.ContentPanel.Controls.Add( toolTipLabel );

			// tooltip divider line
			Label tooltipLine = new Label();
			// A one-pixel-high label with a single border is drawn as a horizontal rule. It starts
			// 2 px right of the caption at the caption's vertical middle.
			tooltipLine.BorderStyle = BorderStyle.FixedSingle;
			tooltipLine.Location = new Point( toolTipLabel.Right + 2, toolTipLabel.Top +
				toolTipLabel.Height / 2 );
			// The rule's width is the panel width less the caption width less 12 px. A 300 px
			// panel with a 110 px caption gives a 178 px line.
			tooltipLine.Size = new Size( featurePanel.ContentPanel.Width - toolTipLabel.Width - 12, 1);
			featurePanel.ContentPanel.Controls.Add( tooltipLine );

			// tooltip style property grid
			PropertyGrid toolTipStyleGrid = new PropertyGrid();
			toolTipStyleGrid.PropertySort = PropertySort.Alphabetical;
			toolTipStyleGrid.HelpVisible = false;
			toolTipStyleGrid.ToolbarVisible = false;
			// The grid edits the tab control's ToolTipStyle object itself, so changes in the grid
			// act on the live control.
			toolTipStyleGrid.SelectedObject = sampleTabControl.ToolTipStyle;
			toolTipStyleGrid.Location = new Point( 5, toolTipLabel.Bottom + 2);
			// The grid's height stretches from its top to 5 px above the content panel's bottom. A
			// panel bottom of 400 and a grid top of 150 give a height of 245.
			toolTipStyleGrid.Size = new Size( featurePanel.ContentPanel.Width - 10,
				featurePanel.ContentPanel.Bottom - 5 - toolTipStyleGrid.Top );
			featurePanel.ContentPanel.Controls.Add( toolTipStyleGrid );
		}

		/// <summary>
		/// Copies the text box contents into the selected page's ToolTip. If no page is selected,
		/// or the lookup returns anything other than a string, nothing changes.
		/// </summary>
		private void TabControl_Feature_ToolTips_Apply_Click( object sender, EventArgs e )
		{
			if ( sampleTabControl.SelectedPage != null )
			{
				// The value is fetched by the Tag given to the text box in
				// TabControl_InitFeature_Tooltips.
				object obj = GetControlValue("TABCONTROL_TEXT_TOOLTIP");
				if ( obj is string )
					sampleTabControl.SelectedPage.ToolTip = (string) obj;
			}
		}

		/// <summary>
		/// Mirrors the check box onto ShowToolTips. The cast assumes this handler is attached only
		/// to a CheckBox.
		/// </summary>
		private void TabControl_Feature_ToolTips_Show_CheckedChanged( object sender, EventArgs e )
		{
			CheckBox showToolTipCheckBox = ( CheckBox ) sender;
			sampleTabControl.ShowToolTips = showToolTipCheckBox.Checked;
		}

		/// <summary>
		/// Appends a help page explaining tooltips. The markup loads an icon from the resource
		/// Resources.exclamation.ico in the assembly at assemblyFullPath.
		/// </summary>
		private void TabControl_InitHelp_Tooltips()
		{
			// initialize rich content page
			RichContentPageLite page = new RichContentPageLite();

			// write content html with embedded image
			string content = string.Empty;
			// The markup is a two-column table: the icon in the first cell and the text in a
			// full-width second cell, with later rows spanning both columns.
			content = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
			content += "<tr><td><img assemblypath=\"" + assemblyFullPath +
				"\" resource=\"Resources.exclamation.ico\" style=\"align:topleft\"></img></td>";
			content += "<td width=\"100%\">";
			content += "Each tab can have a tooltip which is shown whenever a mouse cursors hover over it.";
			content += "</td></tr>";
			content += "<tr><td colspan=\"2\">The tooltip is fully customizable using a specific style from where you can determine how soon the tooltip is shown and how long will remain visible. Also you can determine its appearance: background, border, text color etc..</td></tr>";
			content += "</table></div>";

			page.Content = content;

			// Every call adds one more page to featureHelp.
			featureHelp.Pages.Add( page );
		}

		#endregion

		#region TabStrip Appearance

		/// <summary>
		/// Builds the tab strip appearance editor: a property grid bound to TabStripStyle and a
		/// check box that switches the strip between transparent and default colors.
		/// </summary>
		private void TabControl_InitFeature_TabStrip_Appearance()
		{
			TabControl_CreateTabs( 3 );

			// tab strip
			Label tabstripStyleLabel = new Label();
			tabstripStyleLabel.AutoSize = true;
			tabstripStyleLabel.Text = "Tab Strip style";
			tabstripStyleLabel.Location = new Point( 5, 5 );
			featurePanel.ContentPanel.Controls.Add( tabstripStyleLabel );

			// tab stirp style property grid
			PropertyGrid tabStripStyleGrid = new PropertyGrid();
			tabStripStyleGrid.PropertySort = PropertySort.Alphabetical;
			tabStripStyleGrid.HelpVisible = false;
			tabStripStyleGrid.ToolbarVisible = false;
			// The grid edits the live TabStripStyle object, the same one the check box handler
			// changes in code.
			tabStripStyleGrid.SelectedObject = sampleTabControl.TabStripStyle;
			tabStripStyleGrid.Location = new Point( 5, tabstripStyleLabel.Bottom + 5);
			tabStripStyleGrid.Size = new Size( featurePanel.ContentPanel.Width - 10, 200 );
			// TabControl_Feature_TabStrip_Appearance_CheckedChanged finds this grid again by this
			// Tag to refresh it.
			tabStripStyleGrid.Tag = "TABCONTROL_PROPGRID_TABSTRIP_STYLE";
			featurePanel.ContentPanel.Controls.Add( tabStripStyleGrid );

			// standard appearance
			CheckBox standardAppearanceCheckBox = new CheckBox();
			standardAppearanceCheckBox.AutoSize = true;
			// The initial state is set before the handler is attached, so no colors are changed
			// while the panel is built.
			standardAppearanceCheckBox.Checked = false;
			standardAppearanceCheckBox.Text = "Standard appearance";
			standardAppearanceCheckBox.Location = new Point( 5, tabStripStyleGrid.Bottom + 15 );
			standardAppearanceCheckBox.CheckedChanged += new EventHandler(
				TabControl_Feature_TabStrip_Appearance_CheckedChanged );
			featurePanel.ContentPanel.Controls.Add( standardAppearanceCheckBox );
		}

		/// <summary>
		/// Applies either transparent strip colors or the reset-plus-gray colors, depending on the
		/// check box. It then refreshes the style grid so it shows values that were changed in
		/// code.
		/// </summary>
		private void TabControl_Feature_TabStrip_Appearance_CheckedChanged( object sender, EventArgs e )
		{
			CheckBox standardModeCheckBox = ( CheckBox ) sender;

			// so no theme specific colors are applied
			sampleTabControl.AllowThemeExtend = standardModeCheckBox.Checked;

			// When checked, the strip background, its fade color, the strip border and the control
			// border all become transparent.
			if ( standardModeCheckBox.Checked )
			{
				// change backgorund
				sampleTabControl.TabStripStyle.BackColor = Color.Transparent;
				sampleTabControl.TabStripStyle.BackFadeColor = Color.Transparent;
				sampleTabControl.TabStripStyle.BorderColor = Color.Transparent;
				sampleTabControl.ColorStyle.BorderColor = Color.Transparent;
			}
			else
			{
				// restore original colors
				sampleTabControl.ColorStyle.Reset();
				// Both styles are reset before the gray colors are assigned. Reversing the order
				// would let the reset overwrite the gray back and fade colors.
				sampleTabControl.TabStripStyle.Reset();
				// gray window color
				sampleTabControl.TabStripStyle.BackColor = Color.Gainsboro;
				sampleTabControl.TabStripStyle.BackFadeColor = Color.Gainsboro;
			}

			// refresh tabstrip style property grid
			Control control = GetControlByID("TABCONTROL_PROPGRID_TABSTRIP_STYLE");
			// The grid refresh is skipped if no control with the Tag is found or the control is
			// not a PropertyGrid.
			if ( control != null && control is PropertyGrid )
				( control as PropertyGrid ).Refresh();
		}

		/// <summary>
		/// Appends a help page about customizing the tab strip through TabStripStyle. It uses the
		/// same icon-and-table layout as the other help pages.
		/// </summary>
		private void TabControl_InitHelp_TabStrip_Appearance()
		{
			// initialize rich content page
			RichContentPageLite page = new RichContentPageLite();

			// write content html with embedded image
			string content = string.Empty;
			content = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
			content += "<tr><td><img assemblypath=\"" + assemblyFullPath +
				"\" resource=\"Resources.exclamation.ico\" style=\"align:topleft\"></img></td>";
			content += "<td width=\"100%\">";
			content += "The control tab strip is also customizable. There is a specific TabStripStyle which is used" +
				" to determine the appearance of tab strip.";
			content += "</td></tr>";
			content += "</table></div>";

			page.Content = content;

			featureHelp.Pages.Add( page );
		}

		#endregion

		#region TabStrip Buttons

		/// <summary>
		/// Builds the tab strip button editor: a close-button toggle, a state picker and a property
		/// grid whose edited style depends on the chosen state.
		/// </summary>
		private void TabControl_InitFeature_TabStrip_Buttons()
		{
			TabControl_CreateTabs( 5 );

			// show close button
			CheckBox showCloseButtonCheckBox = new CheckBox();
			showCloseButtonCheckBox.AutoSize = true;
			// The check box starts from the control's current ShowCloseButton value. The handler
			// is attached only after Checked is set.
			showCloseButtonCheckBox.Checked = sampleTabControl.ShowCloseButton;
			showCloseButtonCheckBox.Text = "Close Button";
			showCloseButtonCheckBox.Location = new Point( 5, 5 );
			showCloseButtonCheckBox.CheckedChanged += new EventHandler( TabControl_Feature_TabStrip_CloseButton_CheckedChanged );
			featurePanel.ContentPanel.Controls.Add( showCloseButtonCheckBox );

			// button state
			Label stateLabel = new Label();
			stateLabel.AutoSize = true;
			stateLabel.Text = "Select color style by button state";
			stateLabel.Location = new Point( 5, showCloseButtonCheckBox.Bottom + 5);
			featurePanel.ContentPanel.Controls.Add( stateLabel );

			// button state
			ComboBox stateComboBox = new ComboBox();
			// The handler is attached before the items are added and before SelectedIndex is set
			// to 2. It therefore runs while the button-style grid below does not exist yet, which
			// is why the grid's SelectedObject is also set directly to the normal style.
			stateComboBox.SelectedIndexChanged += new EventHandler(
				TabControl_Feature_TabStrip_Buttons_SelectedIndexChanged );
			stateComboBox.Items.Add( "Disabled" );
			stateComboBox.Items.Add( "Hovered" );
			stateComboBox.Items.Add( "Normal" );
			stateComboBox.Items.Add( "Selected" );
			// Index 2 is "Normal", which matches the grid's initial NormalTabStripButtonStyle.
			stateComboBox.SelectedIndex = 2;
			stateComboBox.Location = new Point( 5, stateLabel.Bottom + 2 );
			stateComboBox.Size = new Size( featurePanel.ContentPanel.Width - 10, 25);
			featurePanel.ContentPanel.Controls.Add( stateComboBox );

			// tabstrip button style property grid
			PropertyGrid tabStripButtonStyleGrid = new PropertyGrid();
			tabStripButtonStyleGrid.PropertySort = PropertySort.Alphabetical;
			tabStripButtonStyleGrid.HelpVisible = false;
			tabStripButtonStyleGrid.ToolbarVisible = false;
			tabStripButtonStyleGrid.SelectedObject = sampleTabControl.NormalTabStripButtonStyle;
			tabStripButtonStyleGrid.Location = new Point( 5, stateComboBox.Bottom + 5 );
			tabStripButtonStyleGrid.Size = new Size( featurePanel.ContentPanel.Width - 10,
				featurePanel.ContentPanel.Bottom - 5 - tabStripButtonStyleGrid.Top );
			// TabControl_Feature_TabStrip_Buttons_SelectedIndexChanged finds this grid by this
			// Tag.
			tabStripButtonStyleGrid.Tag = "TABCONTROL_PROPGRID_TABSTRIP_BUTTON_STYLE";
			featurePanel.ContentPanel.Controls.Add( tabStripButtonStyleGrid );
		}

		/// <summary>
		/// Mirrors the check box onto ShowCloseButton.
		/// </summary>
		private void TabControl_Feature_TabStrip_CloseButton_CheckedChanged( object sender, EventArgs e )
		{
			CheckBox showCloseButtonCheckBox = ( CheckBox ) sender;
			sampleTabControl.ShowCloseButton = showCloseButtonCheckBox.Checked;
		}

		/// <summary>
		/// Points the button-style grid at the style for the chosen state. The indices follow the
		/// order in which the items were added: Disabled, Hovered, Normal, Selected.
		/// </summary>
		private void TabControl_Feature_TabStrip_Buttons_SelectedIndexChanged(
			object sender, EventArgs e )
		{
			ComboBox stateComboBox = ( ComboBox ) sender;

			// Nothing happens if the grid cannot be found, as during the first SelectedIndex
			// assignment in TabControl_InitFeature_TabStrip_Buttons.
			Control control = GetControlByID("TABCONTROL_PROPGRID_TABSTRIP_BUTTON_STYLE");
			if ( control != null && control is PropertyGrid )
			{
				PropertyGrid resultPropertyGrid = (PropertyGrid) control;

				// multiple options
				switch ( stateComboBox.SelectedIndex )
				{
					case 0:
						resultPropertyGrid.SelectedObject = sampleTabControl.DisabledTabStripButtonStyle;
						break;
					case 1:
						resultPropertyGrid.SelectedObject = sampleTabControl.HoverTabStripButtonStyle;
						break;
					case 3:
						resultPropertyGrid.SelectedObject = sampleTabControl.SelectedTabStripButtonStyle;
						break;
					// Index 2 ("Normal") and any other value, such as -1 when nothing is selected,
					// show the normal style.
					default:
						resultPropertyGrid.SelectedObject = sampleTabControl.NormalTabStripButtonStyle;
						break;
				}
			}
		}

		/// <summary>
		/// Appends a help page about the navigation buttons, the close button and their four state
		/// styles.
		/// </summary>
		private void TabControl_InitHelp_TabStrip_Buttons()
		{
			// initialize rich content page
			RichContentPageLite page = new RichContentPageLite();

			// write content html with embedded image
			string content = string.Empty;
			content = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
			content += "<tr><td><img assemblypath=\"" + assemblyFullPath +
				"\" resource=\"Resources.exclamation.ico\" style=\"align:topleft\"></img></td>";
			content += "<td width=\"100%\">";
			content += "In normal navigation mode, there are navigation buttons shown in tab strip when" +
				" all tabs cannot be shown. Additonally there is a close button used to close or hide" +
				" the currently selected page tab.";
			content += "</td></tr>";
			content += "<tr><td colspan=\"2\">";
			content += "Their appearance is fully customizable. There are four states in which a command" +
				" button can appear: Disabled, Hovered, Normal and Selected state. To accomodate the" +
				" appearance of command buttons in each state, there are four color styles and one format" +
				" style. By modifying these styles you can change the apperance of each part of the command button" +
				" like its: border, background, transparency etc.";
			content += "</td></tr>";
			content += "</table></div>";

			page.Content = content;

			featureHelp.Pages.Add( page );
		}

		#endregion

		#region TabStrip Placement

		/// <summary>
		/// Builds four radio buttons that move the tab strip to the left, top, right or bottom
		/// side. The red theme is applied right after the tabs are created.
		/// </summary>
		private void TabControl_InitFeature_TabStrip_Placement()
		{
			TabControl_CreateTabs( 3 );
			TabControl_Themes_Red();

			// tab strip placement label
			Label tabstripPlacementLabel = new Label();
			tabstripPlacementLabel.AutoSize = true;
			tabstripPlacementLabel.Text = "Select side on which tabs are placed";
			tabstripPlacementLabel.Location = new Point( 5, 5 );
			featurePanel.ContentPanel.Controls.Add( tabstripPlacementLabel );

			// dock left
			RadioButton leftTabPlacementRadioButton = new RadioButton();
			leftTabPlacementRadioButton.AutoSize = true;
			leftTabPlacementRadioButton.Text = "Left";
			leftTabPlacementRadioButton.Location = new Point( 5, tabstripPlacementLabel.Bottom + 5 );
			// All four buttons share one handler, which tells them apart by their Tag strings.
			leftTabPlacementRadioButton.CheckedChanged += new EventHandler(
				TabControl_Feature_TabStrip_Placement_CheckedChanged );
			leftTabPlacementRadioButton.Tag = "TABCONTROL_RADIO_TABSTRIP_PLACEMENT_LEFT";
			featurePanel.ContentPanel.Controls.Add( leftTabPlacementRadioButton );

			// dock top
			RadioButton topTabPlacementRadioButton = new RadioButton();
			// Top is checked before its handler is attached, so building the panel does not call
			// the handler.
			topTabPlacementRadioButton.Checked = true;
			topTabPlacementRadioButton.AutoSize = true;
			topTabPlacementRadioButton.Text = "Top";
			topTabPlacementRadioButton.Location = new Point( 5, leftTabPlacementRadioButton.Bottom + 5 );
			topTabPlacementRadioButton.CheckedChanged += new EventHandler(
				TabControl_Feature_TabStrip_Placement_CheckedChanged );
			topTabPlacementRadioButton.Tag = "TABCONTROL_RADIO_TABSTRIP_PLACEMENT_TOP";
			featurePanel.ContentPanel.Controls.Add( topTabPlacementRadioButton );

			// dock right
			RadioButton rightTabPlacementRadioButton = new RadioButton();
			rightTabPlacementRadioButton.AutoSize = true;
			rightTabPlacementRadioButton.Text = "Right";
			rightTabPlacementRadioButton.Location = new Point( 5, topTabPlacementRadioButton.Bottom + 5 );
			rightTabPlacementRadioButton.CheckedChanged += new EventHandler(
				TabControl_Feature_TabStrip_Placement_CheckedChanged );
			rightTabPlacementRadioButton.Tag = "TABCONTROL_RADIO_TABSTRIP_PLACEMENT_RIGHT";
			featurePanel.ContentPanel.Controls.Add( rightTabPlacementRadioButton );

			// dock bottom
			RadioButton bottomTabPlacementButton = new RadioButton();
			bottomTabPlacementButton.AutoSize = true;
			bottomTabPlacementButton.Text = "Bottom";
			bottomTabPlacementButton.Location = new Point( 5, rightTabPlacementRadioButton.Bottom + 5 );
			bottomTabPlacementButton.CheckedChanged += new EventHandler(
				TabControl_Feature_TabStrip_Placement_CheckedChanged );
			bottomTabPlacementButton.Tag = "TABCONTROL_RADIO_TABSTRIP_PLACEMENT_BOTTOM";
			featurePanel.ContentPanel.Controls.Add( bottomTabPlacementButton );
		}

		/// <summary>
		/// Sets TabStripPlacement from the Tag string of the radio button that raised the event. A
		/// missing Tag, a non-string Tag or a Tag matching none of the four cases leaves the
		/// placement as it was.
		/// </summary>
		private void TabControl_Feature_TabStrip_Placement_CheckedChanged(
			object sender, EventArgs e )
		{
			RadioButton radioButton = ( RadioButton) sender;

			if ( radioButton.Tag != null && radioButton.Tag is string )
			{
				// The case strings must match the Tags assigned in
				// TabControl_InitFeature_TabStrip_Placement exactly.
				switch( ( string ) radioButton.Tag )
				{
					case "TABCONTROL_RADIO_TABSTRIP_PLACEMENT_LEFT":
						sampleTabControl.TabStripPlacement = TabStripPlacement.Left;
						break;
					case "TABCONTROL_RADIO_TABSTRIP_PLACEMENT_TOP":
						sampleTabControl.TabStripPlacement = TabStripPlacement.Top;
						break;
					case "TABCONTROL_RADIO_TABSTRIP_PLACEMENT_RIGHT":
						sampleTabControl.TabStripPlacement = TabStripPlacement.Right;
						break;
					case "TABCONTROL_RADIO_TABSTRIP_PLACEMENT_BOTTOM":
						sampleTabControl.TabStripPlacement = TabStripPlacement.Bottom;
						break;
				}
			}
		}

		/// <summary>
		/// Appends a help page describing the TabStripPlacement property and its four sides.
		/// </summary>
		private void TabControl_InitHelp_TabStrip_Placement()
		{
			// initialize rich content page
			RichContentPageLite page = new RichContentPageLite();

			// write content html with embedded image
			string content = string.Empty;
			content = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
			content += "<tr><td><img assemblypath=\"" + assemblyFullPath +
				"\" resource=\"Resources.exclamation.ico\" style=\"align:topleft\"></img></td>";
			content += "<td width=\"100%\">";
			content += "All tabs by default arre placed on top side. By using TabStripPlacement property" +
				" you can change teh side on which tabs can appear. There are four side to choose from: " +
				"left, top, right and bottom.";
			content += "</td></tr>";
			content += "</table></div>";

			page.Content = content;

			featureHelp.Pages.Add( page );
		}

		#endregion

		#region ToolBar Appearance

		/// <summary>
		/// Fills the control's toolbar with three tool items, then builds a state picker and a
		/// property grid for the tool item color styles.
		/// </summary>
		private void TabControl_InitFeature_Toolbar_Appearance()
		{
			TabControl_CreateTabs( 2 );

			// wrap into tool items - use default
			ToolItemBase toolItem = null;
			// Image indices start at 4 and increase by one for each item that uses an image. The
			// separator does not use one.
			int imageIndex = 4;
			// Trace: i = 0 adds ToolButton "Button0" with image 4; i = 1 adds a ToolSeparator; i =
			// 2 adds ToolLabel "Label2" with image 5.
			for( int i = 0; i < 3; i++)
			{
				switch ( i )
				{
					case 1:
						sampleTabControl.ToolBar.Add( new ToolSeparator() );
						break;
					case 2:
						toolItem = new ToolLabel("Label" + i.ToString() );	// label text is mandatory
						( toolItem as ToolLabel).ImageIndex = imageIndex++;	// set image index in image collection in tab control
						sampleTabControl.ToolBar.Add( toolItem );
						break;
					default:
						toolItem = new ToolButton("Button" + i.ToString() );	// button text is mandatory
						( toolItem as ToolButton).ImageIndex = imageIndex++;	// set image index in image collection in tab control
						sampleTabControl.ToolBar.Add( toolItem );
						break;
				}
			}

			// toolbar appearance label
			Label toolbarStateLabel = new Label();
			toolbarStateLabel.AutoSize = true;
			toolbarStateLabel.Text = "Select color style by tool item state";
			toolbarStateLabel.Location = new Point( 5, 5 );
			featurePanel.ContentPanel.Controls.Add( toolbarStateLabel );

			// toolbar appearance state
			ComboBox toolbarStateComboBox = new ComboBox();
			// Right is added to the existing anchor, so the combo box widens with the panel's
			// right edge.
			toolbarStateComboBox.Anchor = ( toolbarStateComboBox.Anchor |
				AnchorStyles.Right );
			// As in the button-state picker, the handler runs on the SelectedIndex assignment
			// below, before the tool item grid exists.
			toolbarStateComboBox.SelectedIndexChanged += new EventHandler(
				TabControl_Feature_Toolbar_Appearance_SelectedIndexChanged );
			toolbarStateComboBox.Items.Add( "Disabled" );
			toolbarStateComboBox.Items.Add( "Hovered" );
			toolbarStateComboBox.Items.Add( "Normal" );
			toolbarStateComboBox.Items.Add( "Selected" );
			// Index 2 selects "Normal", which matches the grid's initial NormalToolItemStyle.
			toolbarStateComboBox.SelectedIndex = 2;
			toolbarStateComboBox.Location = new Point( 5, toolbarStateLabel.Bottom + 2 );
			toolbarStateComboBox.Size = new Size( featurePanel.ContentPanel.Width - 10, 25);
			featurePanel.ContentPanel.Controls.Add( toolbarStateComboBox );

			// toolbar appearance style property grid
			PropertyGrid toolItemStyleGrid = new PropertyGrid();
			toolItemStyleGrid.PropertySort = PropertySort.Alphabetical;
			toolItemStyleGrid.HelpVisible = false;
			toolItemStyleGrid.ToolbarVisible = false;
			toolItemStyleGrid.SelectedObject = sampleTabControl.NormalToolItemStyle;
			toolItemStyleGrid.Location = new Point( 5, toolbarStateComboBox.Bottom + 5 );
			toolItemStyleGrid.Size = new Size( featurePanel.ContentPanel.Width - 10,
				featurePanel.ContentPanel.Bottom - 5 - toolItemStyleGrid.Top );
			// TabControl_Feature_Toolbar_Appearance_SelectedIndexChanged finds this grid by this
			// Tag.
			toolItemStyleGrid.Tag = "TABCONTROL_PROPGRID_TOOLBAR_STYLE";
			featurePanel.ContentPanel.Controls.Add( toolItemStyleGrid );
		}

		/// <summary>
		/// Points the tool item grid at the color style for the chosen state, using the item order
		/// Disabled, Hovered, Normal, Selected.
		/// </summary>
		private void TabControl_Feature_Toolbar_Appearance_SelectedIndexChanged(
			object sender, EventArgs e )
		{
			ComboBox stateComboBox = ( ComboBox ) sender;

			Control control = GetControlByID("TABCONTROL_PROPGRID_TOOLBAR_STYLE");
			if ( control != null && control is PropertyGrid )
			{
				PropertyGrid resultPropertyGrid = (PropertyGrid) control;

				// multiple options
				switch ( stateComboBox.SelectedIndex )
				{
					// Index 0 is Disabled, 1 is Hovered and 3 is Selected.
					case 0:
						resultPropertyGrid.SelectedObject = sampleTabControl.DisabledToolItemStyle;
						break;
					case 1:
						resultPropertyGrid.SelectedObject = sampleTabControl.HoverToolItemStyle;
						break;
					case 3:
						resultPropertyGrid.SelectedObject = sampleTabControl.SelectedToolItemStyle;
						break;
					// Index 2, and -1 when nothing is selected, fall back to the normal style.
					default:
						resultPropertyGrid.SelectedObject = sampleTabControl.NormalToolItemStyle;
						break;
				}
			}
		}

		/// <summary>
		/// Appends a help page about the toolbar next to the tab strip and the four tool item
		/// states.
		/// </summary>
		private void TabControl_InitHelp_Toolbar_Appearance()
		{
			// initialize rich content page
			RichContentPageLite page = new RichContentPageLite();

			// write content html with embedded image
			string content = string.Empty;
			content = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
			content += "<tr><td><img assemblypath=\"" + assemblyFullPath +
				"\" resource=\"Resources.exclamation.ico\" style=\"align:topleft\"></img></td>";
			content += "<td width=\"100%\">";
			content += "IntegralUI TabControl have a unique feature to show a toolbar to left and" +
				" right side of control tab strip. Toolbar can contain buttons, labels and" +
				" separators which can have their own appearance set by specific color" +
				" and format styles.";
			content += "</td></tr>";
			content += "<tr><td colspan=\"2\">";
			content += "There are four states in which a tool items can appear: Disabled, Hovered," +
				" Normal and Selected state.";
			content += "</td></tr>";
			content += "<tr><td colspan=\"2\">";
			content += "To accomodate the appearance of tool items in each state, there are four" +
				" color styles and one format style. By modifying these styles you can change" +
				" the apperance of each part of the tool item like its: border, background, transparency etc.";
			content += "</td></tr>";
			content += "</table></div>";

			page.Content = content;

			featureHelp.Pages.Add( page );
		}

		#endregion

		#region ToolBar Items

		/// <summary>
		/// Builds the toolbar item editor: an item-type picker with Add and Remove buttons, a list
		/// of the toolbar's current items, and an initially empty property grid.
		/// </summary>
		private void TabControl_InitFeature_Toolbar_Items()
		{
			TabControl_CreateTabs( 2 );

			// toolbar items type
			Label toolItemTypesLabel = new Label();
			toolItemTypesLabel.AutoSize = true;
			toolItemTypesLabel.Text = "Select Tool Type";
			toolItemTypesLabel.Location = new Point( 5, 5 );
			featurePanel.ContentPanel.Controls.Add( toolItemTypesLabel );

			// toolbar tool tool items type
			ComboBox toolItemTypesComboBox = new ComboBox();
			toolItemTypesComboBox.Items.Add("Button");
			toolItemTypesComboBox.Items.Add("Label");
			toolItemTypesComboBox.Items.Add("Separator");
			// Index 0 preselects "Button". The picker is read by its Tag string.
			toolItemTypesComboBox.SelectedIndex = 0;
			toolItemTypesComboBox.Location = new Point( 5, toolItemTypesLabel.Bottom + 2 );
			toolItemTypesComboBox.Size = new Size( 100, 25);
			toolItemTypesComboBox.Tag = "TABCONTROL_COMBO_TOOLITEMTYPE";
			featurePanel.ContentPanel.Controls.Add( toolItemTypesComboBox );

			// add item button
			Button addButton = new Button();
			addButton.Text = "Add";
			addButton.Location = new Point( toolItemTypesComboBox.Right + 5, toolItemTypesComboBox.Top );
			addButton.Size = new Size( 50, 22 );
			// Add and Remove share one Click handler. Their Tag strings are what tell the two
			// apart.
			addButton.Click += new EventHandler( TabControl_Feature_Toolbar_Items_Click );
			addButton.Tag = "TABCONTROL_BUTTON_TOOLBAR_ITEMS_ADD";
			featurePanel.ContentPanel.Controls.Add( addButton );

			// remove item button
			Button removeButton = new Button();
			removeButton.Text = "Remove";
			removeButton.Location = new Point( addButton.Right + 5, toolItemTypesComboBox.Top );
			removeButton.Size = new Size( 75, 22 );
			removeButton.Click += new EventHandler( TabControl_Feature_Toolbar_Items_Click );
			removeButton.Tag = "TABCONTROL_BUTTON_TOOLBAR_ITEMS_REMOVE";
			featurePanel.ContentPanel.Controls.Add( removeButton );

			// toolitems list
			ListBox toolItemsListBox = new ListBox();

			// Each list entry is the item type plus the item's position in the toolbar. For the
			// toolbar filled by TabControl_InitFeature_Toolbar_Appearance, that gives "Button0",
			// "Separator1", "Label2".
			for ( int i = 0; i < sampleTabControl.ToolBar.Count; i++ )
			{
				// Any ItemType other than Label or Separator is listed as a button.
				switch ( sampleTabControl.ToolBar[i].ItemType)
				{
					case ToolItemType.Label:
						toolItemsListBox.Items.Add("Label" + i.ToString() );
						break;
					case ToolItemType.Separator:
						toolItemsListBox.Items.Add("Separator" + i.ToString() );
						break;
					default:
						toolItemsListBox.Items.Add("Button" + i.ToString() );
						break;
				}
			}

			// The list is filled before its SelectedIndexChanged handler is attached. No entry is
			// selected here.
			toolItemsListBox.SelectedIndexChanged += new EventHandler( TabControl_Feature_Toolbar_List_SelectedIndexChanged );
			toolItemsListBox.Location = new Point( 5, addButton.Bottom + 5 );
			toolItemsListBox.Size = new Size( featurePanel.ContentPanel.Width - 10, 150 );
			toolItemsListBox.Tag = "TABCONTROL_LISTBOX_TOOLBAR_ITEMS";
			featurePanel.ContentPanel.Controls.Add( toolItemsListBox );

			// toolitems item style property grid
			PropertyGrid toolItemPropertyGrid = new PropertyGrid();
			toolItemPropertyGrid.PropertySort = PropertySort.Alphabetical;
			toolItemPropertyGrid.HelpVisible = false;
			toolItemPropertyGrid.ToolbarVisible = false;
			// The grid starts with nothing to edit. Nothing in this method assigns it an object.
			toolItemPropertyGrid.SelectedObject = null;

			toolItemPropertyGrid.Location = new Point( 5, toolItemsListBox.Bottom + 5 );
			toolItemPropertyGrid.Size = new Size( featurePanel.ContentPanel.Width - 10,
				featurePanel.ContentPanel.Bottom - 5 - toolItemPropertyGrid.Top );
			// This Tag is how other handlers can reach the grid to show the chosen tool item.
			toolItemPropertyGrid.Tag = "TABCONTROL_PROPGRID_TOOLBAR_ITEM";
			featurePanel.ContentPanel.Controls.Add( toolItemPropertyGrid );
		}

		#endregion
		#endregion
	}
}
