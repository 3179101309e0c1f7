/*
 * Builds the TabControl demo's feature panels and help pages for drag-drop, fading, events,
 * right-to-left, tab appearance, and tab command buttons. Each feature has an init method that
 * rebuilds the shared sampleTabControl with a few tabs, adds setting controls to
 * featurePanel.ContentPanel, and wires them to handlers. The handlers write the chosen values
 * straight back onto sampleTabControl, so the sample reacts at once. Handlers whose controls were
 * built in another method find those controls again through GetControlByID, using the string
 * stored in each control's Tag. Each matching InitHelp method adds one rich-content page of markup
 * to featureHelp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Containers;
using LidorSystems.IntegralUI.Controls;
using QuickStart.Controls;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using ComboBox = System.Windows.Forms.ComboBox;

namespace QuickStart
{
	#region TabControl QuickStart
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Feature: DragDrop
		/// <summary>
		/// Sets up the drag-drop demo: four tabs with dragging and dropping turned on, and three
		/// check boxes that toggle drag, drop and the drop marker.
		/// </summary>
		private void TabControl_InitFeature_DragDrop()
		{
			// Four tabs give enough targets to drag a tab across and see where it lands.
			TabControl_CreateTabs(4);
			
			this.sampleTabControl.AllowDrag = true;
			this.sampleTabControl.AllowDrop = true;

			CheckBox checkDraggingEnabled = new CheckBox();
			checkDraggingEnabled.AutoSize = true;
			// Checked is copied from the control before CheckedChanged is hooked, so this first
			// assignment does not run the handler.
			checkDraggingEnabled.Checked = this.sampleTabControl.AllowDrag;
			checkDraggingEnabled.Text = "Allow drag";
			checkDraggingEnabled.Location = new Point(5, 5);
			checkDraggingEnabled.CheckedChanged += new EventHandler(TabControl_Feature_DragDrop_CheckedChanged);
			// The handler tells the three check boxes apart by this Tag string, so it must match
			// the case label in TabControl_Feature_DragDrop_CheckedChanged exactly.
			checkDraggingEnabled.Tag = "TABCONTROL_CHECK_DRAGDROP_ALLOW_DRAG";
			this.featurePanel.ContentPanel.Controls.Add(checkDraggingEnabled);

			CheckBox checkDroppingEnabled = new CheckBox();
			checkDroppingEnabled.AutoSize = true;
			checkDroppingEnabled.Checked = this.sampleTabControl.AllowDrop;
			checkDroppingEnabled.Text = "Allow drop";
			// Each check box sits 5 pixels below the Bottom of the one above, so the column stacks
			// without fixed coordinates.
			checkDroppingEnabled.Location = new Point(5, checkDraggingEnabled.Bottom + 5);
			checkDroppingEnabled.CheckedChanged += new EventHandler(TabControl_Feature_DragDrop_CheckedChanged);
			checkDroppingEnabled.Tag = "TABCONTROL_CHECK_DRAGDROP_ALLOW_DROP";
			this.featurePanel.ContentPanel.Controls.Add(checkDroppingEnabled);

			CheckBox checkShowDropMarker = new CheckBox();
			checkShowDropMarker.AutoSize = true;
			checkShowDropMarker.Checked = this.sampleTabControl.ShowDropMarker;
			checkShowDropMarker.Text = "Show drop marker";
			checkShowDropMarker.Location = new Point(5, checkDroppingEnabled.Bottom + 5);
			checkShowDropMarker.CheckedChanged += new EventHandler(TabControl_Feature_DragDrop_CheckedChanged);
			checkShowDropMarker.Tag = "TABCONTROL_CHECK_DRAGDROP_DROP_MARKER";
			this.featurePanel.ContentPanel.Controls.Add(checkShowDropMarker);
		}

		/// <summary>
		/// Shared CheckedChanged handler for the three drag-drop check boxes; the Tag picks which
		/// sampleTabControl property receives the new Checked value.
		/// </summary>
		private void TabControl_Feature_DragDrop_CheckedChanged(object sender, EventArgs e)
		{
			// The direct cast assumes the handler is only subscribed on CheckBox instances, as in
			// TabControl_InitFeature_DragDrop.
			CheckBox check = (CheckBox) sender;

			// A missing or unmatched Tag makes "as string" give null or a value with no case, and
			// the switch then changes nothing.
			switch (check.Tag as string)
			{
				case "TABCONTROL_CHECK_DRAGDROP_ALLOW_DRAG":
					this.sampleTabControl.AllowDrag = check.Checked;
					break;
				case "TABCONTROL_CHECK_DRAGDROP_ALLOW_DROP":
					this.sampleTabControl.AllowDrop = check.Checked;
					break;
				case "TABCONTROL_CHECK_DRAGDROP_DROP_MARKER":
					this.sampleTabControl.ShowDropMarker = check.Checked;
					break;
			}
		}

		/// <summary>
		/// Builds the drag-drop help page as markup: an icon cell taken from an embedded resource
		/// in the assembly at assemblyFullPath, then text rows, then the page is added to
		/// featureHelp.
		/// </summary>
		private void TabControl_InitHelp_DragDrop()
		{
			RichContentPageLite samplePage = new RichContentPageLite();
			string content = string.Empty;
			content = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
			// The first row has two cells, the icon and the text, and the later rows use
			// colspan="2" so their text spans both columns.
			content += "<tr><td><img assemblypath=\"" + assemblyFullPath + "\" resource=\"Resources.exclamation.ico\" style=\"align:topleft\"></img></td><td width=\"100%\"> <b><a href=\"www.componentvendor.example/products/tabcontrol.aspx\" underlined=\"false\" style=\"hovertextcolor:#CE1C1C\">IntegralUI TabControl</a></b> comes with predefined (built-in) and custom drag-drop operations. All standard drag-drop functionality is already built in the TabControl.</td></tr>";
			content += "<tr><td colspan=\"2\">This allows you to drag-drop tabs within the control or to drag-drop them in some outside the control. All you need to do is to set the <b>AllowDrag</b> and <b>AllowDrop</b> properties to true.</td></tr>";
			content += "<tr><td colspan=\"2\">If the default drag-drop functionality doesn't meet your requiremenets, you can always create your own custom drag-drop operation. The TabControl follows the standard guidelines from .NET Framework in creation of drag-drop operation. By overriding the DragOver and DragDrop events, you can add your own custom scenario.</td></tr>";
			content += "</table></div>";
			samplePage.Content = content;
			this.featureHelp.Pages.Add(samplePage);
		}
		#endregion

		#region Feature: FadingEffect
		/// <summary>
		/// Sets up the fading demo: five tabs with the Office2007 fade at the slowest speed, and
		/// two combo boxes that change the effect and the speed.
		/// </summary>
		private void TabControl_InitFeature_Effects_Fading()
		{
			TabControl_CreateTabs(5);
			this.sampleTabControl.FadingEffect = FadingEffect.Office2007;
			this.sampleTabControl.FadingSpeed = FadingSpeed.VerySlow;
			
			// The styles are reset to their defaults so that changes made in another demo, such as
			// the appearance property grids, do not hide the fade.
			this.sampleTabControl.ColorStyle.Reset();
			this.sampleTabControl.DisabledPageStyle.Reset();
			this.sampleTabControl.HoverPageStyle.Reset();
			this.sampleTabControl.NormalPageStyle.Reset();
			this.sampleTabControl.SelectedPageStyle.Reset();
			this.sampleTabControl.TabStripStyle.Reset();

			Label lblEffects = new Label();
			lblEffects.ForeColor = Color.White;
			lblEffects.Text = "Fading Effect";
			lblEffects.Location = new Point(5, 5);
			lblEffects.AutoSize = true;
			this.featurePanel.ContentPanel.Controls.Add(lblEffects);

			ComboBox cbEffects = new ComboBox();
			// Adding Right to the default Top|Left anchor makes the combo box stretch with the
			// panel's width.
			cbEffects.Anchor |= AnchorStyles.Right;
			// The handler is hooked before SelectedIndex is set below, so the first selection runs
			// it and writes the same effect back onto the control.
			cbEffects.SelectedIndexChanged += new EventHandler(TabControl_Feature_Effects_Fading_SelectedIndexChanged);
			cbEffects.Items.Add("Default");
			cbEffects.Items.Add("Office2007");
			
			// Only Office2007 maps to index 1; any other effect shows as "Default" at index 0, in
			// the same order the items were added.
			if (this.sampleTabControl.FadingEffect == FadingEffect.Office2007)
				cbEffects.SelectedIndex = 1;
			else
				cbEffects.SelectedIndex = 0;
			
			cbEffects.Location = new Point(5, lblEffects.Bottom + 2);
			// The width leaves a 5-pixel margin on each side, matching the X of 5.
			cbEffects.Size = new Size(this.featurePanel.ContentPanel.Width - 10, 25);
			this.featurePanel.ContentPanel.Controls.Add(cbEffects);

			Label lblSpeed = new Label();
			lblSpeed.ForeColor = Color.White;
			lblSpeed.Text = "Fading Speed";
			lblSpeed.Location = new Point(5, cbEffects.Bottom + 5);
			lblSpeed.AutoSize = true;
			this.featurePanel.ContentPanel.Controls.Add(lblSpeed);

			ComboBox cbSpeed = new ComboBox();
			cbSpeed.Anchor |= AnchorStyles.Right;
			// Hooked before the initial selection, so setting SelectedIndex below runs the handler
			// once and reapplies the current speed.
			cbSpeed.SelectedIndexChanged += new EventHandler(TabControl_Feature_Effects_FadingSpeed_SelectedIndexChanged);
			cbSpeed.Items.Add("VerySlow");
			cbSpeed.Items.Add("Slow");
			cbSpeed.Items.Add("Normal");
			cbSpeed.Items.Add("Fast");
			cbSpeed.Items.Add("Very Fast");
			// Maps the current speed to its list position. Normal, and any value with no case,
			// falls to index 2; with VerySlow set above this selects 0.
			switch (this.sampleTabControl.FadingSpeed)
			{
				case FadingSpeed.VerySlow:
					cbSpeed.SelectedIndex = 0;
					break;
				case FadingSpeed.Slow:
					cbSpeed.SelectedIndex = 1;
					break;
				case FadingSpeed.Fast:
					cbSpeed.SelectedIndex = 3;
					break;
				case FadingSpeed.VeryFast:
					cbSpeed.SelectedIndex = 4;
					break;
				default:
					cbSpeed.SelectedIndex = 2;
					break;
			}
			cbSpeed.Location = new Point(5, lblSpeed.Bottom + 2);
			cbSpeed.Size = new Size(this.featurePanel.ContentPanel.Width - 10, 25);
			this.featurePanel.ContentPanel.Controls.Add(cbSpeed);
		}

		/// <summary>
		/// Converts the effect combo's position to a FadingEffect: 1 gives Office2007, and every
		/// other index, including -1 with no selection, gives Default.
		/// </summary>
		private void TabControl_Feature_Effects_Fading_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox cb = (ComboBox) sender;

			switch (cb.SelectedIndex)
			{
				case 1:
					this.sampleTabControl.FadingEffect = FadingEffect.Office2007;
					break;
				default:
					this.sampleTabControl.FadingEffect = FadingEffect.Default;
					break;
			}
		}

		/// <summary>
		/// Converts the speed combo's position back to a FadingSpeed, the reverse of the switch in
		/// the init method. Index 2, and any index with no case such as -1, gives Normal.
		/// </summary>
		private void TabControl_Feature_Effects_FadingSpeed_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox cb = (ComboBox) sender;

			switch (cb.SelectedIndex)
			{
				case 0:
					this.sampleTabControl.FadingSpeed = FadingSpeed.VerySlow;
					break;
				case 1:
					this.sampleTabControl.FadingSpeed = FadingSpeed.Slow;
					break;
				case 3:
					this.sampleTabControl.FadingSpeed = FadingSpeed.Fast;
					break;
				case 4:
					this.sampleTabControl.FadingSpeed = FadingSpeed.VeryFast;
					break;
				default:
					this.sampleTabControl.FadingSpeed = FadingSpeed.Normal;
					break;
			}
		}

		/// <summary>
		/// Builds the one-row help page for the fading demo and adds it to featureHelp.
		/// </summary>
		private void TabControl_InitHelp_Effects_Fading()
		{
			RichContentPageLite samplePage = new RichContentPageLite();
			string content = string.Empty;
			content = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
			content += "<tr><td><img assemblypath=\"" + assemblyFullPath + "\" resource=\"Resources.exclamation.ico\" style=\"align:topleft\"></img></td><td width=\"100%\">Apart from standard behavior of changing the header appearance while hovering with mouse cursor over it, there is an option to create fading effect. To try this, simply set the fading effect to Office2007 and choose the desired fading speed.</td></tr>";
			content += "</table></div>";
			samplePage.Content = content;
			this.featureHelp.Pages.Add(samplePage);
		}
		#endregion

		#region Feature: Events
		/// <summary>
		/// Sets up the event-log demo: the sample tabs and toolbar, a Reset button, and a details
		/// list view for logged events.
		/// </summary>
		private void TabControl_InitFeature_Events()
		{
			// The same routine rebuilds the sample when Reset is clicked, so the first build and
			// later rebuilds match.
			TabControl_Feature_Events_Reset();

			Label lblLog = new Label();
			lblLog.AutoSize = true;
			lblLog.Text = "Event log";
			lblLog.Location = new Point(5, 9);
			this.featurePanel.ContentPanel.Controls.Add(lblLog);

			Button btnReset = new Button();
			btnReset.Text = "Reset";
			// The button starts at the label's right edge, placing it on the label's row; the
			// label's Y of 9 against the button's 5 roughly centres the text on the 25-pixel
			// button.
			btnReset.Location = new Point(lblLog.Right, 5);
			btnReset.Size = new Size(70, 25);
			btnReset.Click += new EventHandler(TabControl_Feature_Events_Reset_Click);
			this.featurePanel.ContentPanel.Controls.Add(btnReset);

			ListView lvList = new ListView();
			lvList.View = View.Details;
			// The column widths 165 and 65 total 230 pixels.
			lvList.Columns.Add("Event", 165);
			lvList.Columns.Add("Object", 65);
			lvList.Location = new Point(5, btnReset.Bottom + 2);
			// The height runs from the list's Top down to 5 pixels above the content panel's
			// Bottom value, so the list takes the remaining space.
			lvList.Size = new Size(this.featurePanel.ContentPanel.Width - 10, this.featurePanel.ContentPanel.Bottom - 5 - lvList.Top);
			// Reset_Click finds the list again by this Tag, so the two strings must stay equal.
			lvList.Tag = "TABCONTROL_LISTVIEW_EVENTS";
			this.featurePanel.ContentPanel.Controls.Add(lvList);
		}

		/// <summary>
		/// Rebuilds the sample control, then empties the event log. The type check skips the clear
		/// if the lookup gives nothing or a control that is not a ListView.
		/// </summary>
		private void TabControl_Feature_Events_Reset_Click(object sender, EventArgs e)
		{
			TabControl_Feature_Events_Reset();

			Control ctl = GetControlByID("TABCONTROL_LISTVIEW_EVENTS");
			if (ctl != null && ctl is ListView)
			{
				(ctl as ListView).Items.Clear();
			}
		}

		/// <summary>
		/// Resets the shared sample, then fills it for the events demo: two tabs with close
		/// buttons, plus a toolbar with a button, a separator and a label.
		/// </summary>
		private void TabControl_Feature_Events_Reset()
		{
			TabControl_Reset();

			TabControl_CreateTabs(2);
			this.sampleTabControl.ShowCloseButton = true;

			// The loop index picks what to add. 0 adds a button, 1 a separator, 2 a label, so the
			// toolbar order matches the index order.
			ToolItemBase item = null;

			// Image indexes are handed out in turn starting at 4, and the separator takes none.
			// The button gets 4 and the label gets 5, as imageIndex++ uses the value and then adds
			// one.
			int imageIndex = 4;
			for (int i = 0; i < 3; i++)
			{
				switch (i)
				{
					case 0:
						// The text comes from the loop index, so the button is "Button0"; the
						// label made at index 2 is "Label2".
						item = new ToolButton("Button" + i.ToString());
						(item as ToolButton).ImageIndex = imageIndex++;
						if (i > 2)
							item.Alignment = ToolItemAlignment.Right;
						this.sampleTabControl.ToolBar.Add(item);
						break;
					case 1:
						this.sampleTabControl.ToolBar.Add(new ToolSeparator());
						break;
					case 2:
						item = new ToolLabel("Label" + i.ToString());
						(item as ToolLabel).ImageIndex = imageIndex++;
						this.sampleTabControl.ToolBar.Add(item);
						break;
				}
			}
		}

		/// <summary>
		/// Builds the events help page: an intro row followed by one row for each event name and
		/// when it fires.
		/// </summary>
		private void TabControl_InitHelp_Events()
		{
			RichContentPageLite samplePage = new RichContentPageLite();
			string content = string.Empty;
			content = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
			
			// The icon cell's rowspan of 23 covers the intro row plus the 22 event rows below.
			// Adding or removing an event row means changing this number.
			content += "<tr><td rowspan=\"23\" style=\"align:topleft\"><img assemblypath=\"" + assemblyFullPath + "\" resource=\"Resources.exclamation.ico\"></img></td><td>This list will show events that are fired from the TabControl. Here is a list of available events:</td></tr>";
			content += "<tr><td>PageAdding - Occurs before page is added</td></tr>";
			content += "<tr><td>PageAdded - Occurs after page is added</td></tr>";
			content += "<tr><td>PageClosing - Occurs before page is closed</td></tr>";
			content += "<tr><td>PageClosed - Occurs after page is closed</td></tr>";
			content += "<tr><td>PageRemoving - Occurs before page is removed</td></tr>";
			content += "<tr><td>PageRemoved - Occurs after page is removed</td></tr>";
			content += "<tr><td>ScrollPosChanged - Occurs when scrolling position of tabs has changed</td></tr>";
			content += "<tr><td>SelectedPageChanging - Occurs before the SelectedPage is changed</td></tr>";
			content += "<tr><td>SelectedPageChanged - Occurs after the SelectedPage is changed</td></tr>";
			content += "<tr><td>TabButtonAdding - Occurs before a command button is added</td></tr>";
			content += "<tr><td>TabButtonAdded - Occurs after a command button is added</td></tr>";
			content += "<tr><td>TabButtonClicking - Occurs before a command button is clicked</td></tr>";
			content += "<tr><td>TabButtonClicked - Occurs after a command button is clicked</td></tr>";
			content += "<tr><td>TabButtonRemoving - Occurs before a command button is removed</td></tr>";
			content += "<tr><td>TabButtonRemoved - Occurs after a command button is removed</td></tr>";
			content += "<tr><td>TabMouseHover - Occurs when the mouse cursor hovers for some time over the page tab space</td></tr>";
			content += "<tr><td>ToolItemAdding - Occurs before a tool item is added</td></tr>";
			content += "<tr><td>ToolItemAdded - Occurs after a tool item is added</td></tr>";
			content += "<tr><td>ToolItemClicking - Occurs before a tool item is clicked</td></tr>";
			content += "<tr><td>ToolItemClicked - Occurs after a tool item is clicked</td></tr>";
			content += "<tr><td>ToolItemRemoving - Occurs before a tool item is removed</td></tr>";
			content += "<tr><td>ToolItemRemoved - Occurs after a tool item is removed</td></tr>";
			
			content += "</table></div>";
			samplePage.Content = content;
			this.featureHelp.Pages.Add(samplePage);
		}
		#endregion

		#region Feature: RightToLeft
		/// <summary>
		/// Sets up the right-to-left demo with three tabs and one check box that flips the
		/// control's RightToLeft.
		/// </summary>
		private void TabControl_InitFeature_RightToLeft()
		{
			TabControl_CreateTabs(3);

			CheckBox checkRightToLeft = new CheckBox();
			// Only RightToLeft.Yes shows as checked; No and Inherit both leave the box clear.
			// Checked is set before the handler is hooked, so no event fires here.
			checkRightToLeft.Checked = false;
			if (this.sampleTabControl.RightToLeft == RightToLeft.Yes)
				checkRightToLeft.Checked = true;
			checkRightToLeft.Text = "Right to Left";
			checkRightToLeft.Location = new Point(5, 5);
			checkRightToLeft.CheckedChanged += new EventHandler(TabControl_Feature_RightToLeft_CheckedChanged);
			this.featurePanel.ContentPanel.Controls.Add(checkRightToLeft);
		}

		/// <summary>
		/// Maps the check box to RightToLeft.Yes or No. Unchecking always sets No explicitly and
		/// never goes back to Inherit.
		/// </summary>
		private void TabControl_Feature_RightToLeft_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = (CheckBox) sender;

			if (checkBox.Checked)
				this.sampleTabControl.RightToLeft = RightToLeft.Yes;
			else
				this.sampleTabControl.RightToLeft = RightToLeft.No;
		}

		/// <summary>
		/// Builds the one-row help page for the right-to-left demo.
		/// </summary>
		private void TabControl_InitHelp_RightToLeft()
		{
			RichContentPageLite samplePage = new RichContentPageLite();
			string content = string.Empty;
			content = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
			content += "<tr><td><img assemblypath=\"" + assemblyFullPath + "\" resource=\"Resources.exclamation.ico\" style=\"align:topleft\"></img></td><td width=\"100%\">In order to show tabs from right to left, just set the RightToLeft property to true.</td></tr>";
			content += "</table></div>";
			samplePage.Content = content;
			this.featureHelp.Pages.Add(samplePage);
		}
		#endregion

		#region Feature: TabAppearance
		/// <summary>
		/// Sets up the tab-appearance demo: five tabs, a combo that picks a page state, and a
		/// property grid that edits that state's style object.
		/// </summary>
		private void TabControl_InitFeature_Tab_Appearance()
		{
			TabControl_CreateTabs(5);

			//disable the second tab
			this.sampleTabControl.Pages[1].Enabled = false;
			
			// Pages[1] needs at least two pages, which the five tabs created above provide.
			Label lblTabPageStateColor = new Label();
			lblTabPageStateColor.AutoSize = true;
			lblTabPageStateColor.Text = "Select color style by tab state";
			lblTabPageStateColor.Location = new Point(5, 5);
			this.featurePanel.ContentPanel.Controls.Add(lblTabPageStateColor);

			ComboBox comboTabPageState = new ComboBox();
			comboTabPageState.Anchor |= AnchorStyles.Right;
			comboTabPageState.SelectedIndexChanged += new EventHandler(TabControl_Feature_Tab_Appearance_SelectedIndexChanged);
			comboTabPageState.Items.Add("Disabled");
			comboTabPageState.Items.Add("Hovered");
			comboTabPageState.Items.Add("Normal");
			comboTabPageState.Items.Add("Selected");
			// Index 2 is "Normal". The handler is already hooked when this runs, but the property
			// grid is only added further down, so the grid is given NormalPageStyle directly to
			// match.
			comboTabPageState.SelectedIndex = 2;
			comboTabPageState.Location = new Point(5, lblTabPageStateColor.Bottom + 2);
			comboTabPageState.Size = new Size(this.featurePanel.ContentPanel.Width - 10, 25);
			this.featurePanel.ContentPanel.Controls.Add(comboTabPageState);

			PropertyGrid propTabPageColors = new PropertyGrid();
			propTabPageColors.PropertySort = PropertySort.Alphabetical;
			propTabPageColors.HelpVisible = false;
			propTabPageColors.ToolbarVisible = false;
			// The grid edits the live style object itself, so changes in the grid apply to
			// sampleTabControl without any copying back.
			propTabPageColors.SelectedObject = this.sampleTabControl.NormalPageStyle;
			propTabPageColors.Location = new Point(5, comboTabPageState.Bottom + 5);
			// The grid's height fills from its Top to 5 pixels above the content panel's Bottom,
			// like the event list.
			propTabPageColors.Size = new Size(this.featurePanel.ContentPanel.Width - 10, this.featurePanel.ContentPanel.Bottom - 5 - propTabPageColors.Top);
			propTabPageColors.Tag = "TABCONTROL_PROPGRID_PAGE_STYLE";
			this.featurePanel.ContentPanel.Controls.Add(propTabPageColors);
		}

		/// <summary>
		/// Points the property grid at the style for the chosen state: 0 Disabled, 1 Hover, 3
		/// Selected. Index 2, or -1 with no selection, falls to NormalPageStyle.
		/// </summary>
		private void TabControl_Feature_Tab_Appearance_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox cb = (ComboBox) sender;
			Control ctl = GetControlByID("TABCONTROL_PROPGRID_PAGE_STYLE");

			// When the grid is not found, for example during the first selection before the grid
			// exists, nothing is changed.
			if (ctl != null && ctl is PropertyGrid)
			{
				PropertyGrid ctlPropPageStyle = (PropertyGrid) ctl;
				switch (cb.SelectedIndex)
				{
					case 0:
						ctlPropPageStyle.SelectedObject = this.sampleTabControl.DisabledPageStyle;
						break;
					case 1:
						ctlPropPageStyle.SelectedObject = this.sampleTabControl.HoverPageStyle;
						break;
					case 3:
						ctlPropPageStyle.SelectedObject = this.sampleTabControl.SelectedPageStyle;
						break;
					default:
						ctlPropPageStyle.SelectedObject = this.sampleTabControl.NormalPageStyle;
						break;
				}
			}
		}

		/// <summary>
		/// Builds the two-row help page for the tab-appearance demo.
		/// </summary>
		private void TabControl_InitHelp_Tab_Appearance()
		{
			RichContentPageLite samplePage = new RichContentPageLite();
			string content = string.Empty;
			content = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
			content += "<tr><td><img assemblypath=\"" + assemblyFullPath + "\" resource=\"Resources.exclamation.ico\" style=\"align:topleft\"></img></td><td width=\"100%\">Every part of the page tab is fully customizable. There are four states in which a page can appear: Disabled, Hovered, Normal and Selected state.</td></tr>";
			content += "<tr><td colspan=\"2\">To accomodate the appearance of tabs in each state, there are four color styles and one format style. By modifying these styles you can change the apperance of each part of the page tab like its: border, background, font, padding, transparency etc.</td></tr>";
			content += "</table></div>";
			samplePage.Content = content;
			this.featureHelp.Pages.Add(samplePage);
		}
		#endregion

		#region Feature: TabButtonsAppearance
		/// <summary>
		/// Sets up the command-button appearance demo: three tabs, two command buttons, a state
		/// combo, and a property grid showing the chosen button style.
		/// </summary>
		private void TabControl_InitFeature_Tab_Buttons_Appearance()
		{
			TabControl_CreateTabs(3);

			CommandButton tabButton = null;
			// The loop counts down from 1 to 0, adding two buttons. With three images in
			// ButtonImageList, the first button gets index 1 and the second gets 0. The modulo
			// wraps indexes onto a shorter image list.
			for (int i = 1; i >= 0; i--)
			{
				tabButton = new CommandButton();
				// With no image list, the buttons are added without an ImageIndex.
				if (this.sampleTabControl.ButtonImageList != null)
					tabButton.ImageIndex = i % this.sampleTabControl.ButtonImageList.Images.Count;
				this.sampleTabControl.TabButtons.Add(tabButton);
			}

			Label lblTabButtonStateColor = new Label();
			lblTabButtonStateColor.AutoSize = true;
			lblTabButtonStateColor.Text = "Select color style by button state";
			lblTabButtonStateColor.Location = new Point(5, 5);
			this.featurePanel.ContentPanel.Controls.Add(lblTabButtonStateColor);

			ComboBox comboTabButtonState = new ComboBox();
			comboTabButtonState.SelectedIndexChanged += new EventHandler(TabControl_Feature_Tab_Buttons_Appearance_SelectedIndexChanged);
			comboTabButtonState.Items.Add("Disabled");
			comboTabButtonState.Items.Add("Hovered");
			comboTabButtonState.Items.Add("Normal");
			comboTabButtonState.Items.Add("Selected");
			// Selects "Normal" while the grid is not yet added; the grid below is given
			// NormalTabButtonStyle directly to match.
			comboTabButtonState.SelectedIndex = 2;
			comboTabButtonState.Location = new Point(5, lblTabButtonStateColor.Bottom + 2);
			comboTabButtonState.Size = new Size(this.featurePanel.ContentPanel.Width - 10, 25);
			this.featurePanel.ContentPanel.Controls.Add(comboTabButtonState);
			
			PropertyGrid propTabButtonColors = new PropertyGrid();
			propTabButtonColors.PropertySort = PropertySort.Alphabetical;
			propTabButtonColors.HelpVisible = false;
			propTabButtonColors.ToolbarVisible = false;
			propTabButtonColors.SelectedObject = this.sampleTabControl.NormalTabButtonStyle;
			propTabButtonColors.Location = new Point(5, comboTabButtonState.Bottom + 5);
			propTabButtonColors.Size = new Size(this.featurePanel.ContentPanel.Width - 10, this.featurePanel.ContentPanel.Bottom - 5 - propTabButtonColors.Top);
			// The state-change handler finds the grid again by this Tag.
			propTabButtonColors.Tag = "TABCONTROL_PROPGRID_TAB_BUTTON_STYLE";
			this.featurePanel.ContentPanel.Controls.Add(propTabButtonColors);
		}

		/// <summary>
		/// Swaps the grid's object to the command-button style for the chosen state, with the same
		/// index mapping as the page-style handler: 0 Disabled, 1 Hover, 3 Selected, otherwise
		/// Normal.
		/// </summary>
		private void TabControl_Feature_Tab_Buttons_Appearance_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox cb = (ComboBox) sender;
			Control ctl = GetControlByID("TABCONTROL_PROPGRID_TAB_BUTTON_STYLE");

			if (ctl != null && ctl is PropertyGrid)
			{
				PropertyGrid ctlPropTabButtonStyle = (PropertyGrid) ctl;
				switch (cb.SelectedIndex)
				{
					case 0:
						ctlPropTabButtonStyle.SelectedObject = this.sampleTabControl.DisabledTabButtonStyle;
						break;
					case 1:
						ctlPropTabButtonStyle.SelectedObject = this.sampleTabControl.HoverTabButtonStyle;
						break;
					case 3:
						ctlPropTabButtonStyle.SelectedObject = this.sampleTabControl.SelectedTabButtonStyle;
						break;
					default:
						ctlPropTabButtonStyle.SelectedObject = this.sampleTabControl.NormalTabButtonStyle;
						break;
				}
			}
		}

		/// <summary>
		/// Builds the two-row help page for the command-button appearance demo.
		/// </summary>
		private void TabControl_InitHelp_Tab_Buttons_Appearance()
		{
			RichContentPageLite samplePage = new RichContentPageLite();
			string content = string.Empty;
			content = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
			content += "<tr><td><img assemblypath=\"" + assemblyFullPath + "\" resource=\"Resources.exclamation.ico\" style=\"align:topleft\"></img></td><td width=\"100%\">Each tab can hold a collection of command buttons. Their appearance is also fully customizable. There are four states in which a command button can appear: Disabled, Hovered, Normal and Selected state.</td></tr>";
			content += "<tr><td colspan=\"2\">To accomodate the appearance of command buttons in each state, there are four color styles and one format style. By modifying these styles you can change the apperance of each part of the command button like its: border, background, transparency etc.</td></tr>";
			content += "</table></div>";
			samplePage.Content = content;
			this.featureHelp.Pages.Add(samplePage);
		}
		#endregion

		#region Feature: TabButtonsBehavior
		/// <summary>
		/// Sets up the command-button behavior demo: Add and Remove buttons, a list with one entry
		/// per tab command button, and a property grid for editing one button.
		/// </summary>
		private void TabControl_InitFeature_Tab_Buttons_Behavior()
		{
			TabControl_CreateTabs(3);

			Label lblButtons = new Label();
			lblButtons.Text = "Tab Command Buttons";
			lblButtons.Location = new Point(5, 5);
			lblButtons.AutoSize = true;
			this.featurePanel.ContentPanel.Controls.Add(lblButtons);

			Button btnAdd = new Button();
			btnAdd.Text = "Add";
			btnAdd.Location = new Point(5, lblButtons.Bottom + 5);
			btnAdd.Size = new Size(75, 25);
			// Add and Remove share one Click handler, and the Tag tells which button was pressed.
			btnAdd.Click += new EventHandler(TabControl_Feature_Tab_Buttons_Click);
			btnAdd.Tag = "TABCONTROL_BUTTON_TAB_BUTTONS_ADD";
			this.featurePanel.ContentPanel.Controls.Add(btnAdd);

			Button btnRemove = new Button();
			btnRemove.Text = "Remove";
			// Remove sits 5 pixels to the right of Add, on the same row.
			btnRemove.Location = new Point(btnAdd.Right + 5, lblButtons.Bottom + 5);
			btnRemove.Size = new Size(75, 25);
			btnRemove.Click += new EventHandler(TabControl_Feature_Tab_Buttons_Click);
			btnRemove.Tag = "TABCONTROL_BUTTON_TAB_BUTTONS_REMOVE";
			this.featurePanel.ContentPanel.Controls.Add(btnRemove);

			ListBox listButtons = new ListBox();
			// The entries are named by position, "Button0", "Button1" and so on, not by anything
			// read from the buttons, so list index i stands for TabButtons[i].
			for (int i = 0; i < this.sampleTabControl.TabButtons.Count; i++)
			{
				listButtons.Items.Add("Button" + i.ToString());
			}
			listButtons.SelectedIndexChanged += new EventHandler(TabControl_Feature_Tab_Buttons_List_SelectedIndexChanged);
			listButtons.Location = new Point(5, btnAdd.Bottom + 5);
			// The list has a fixed height of 60, and the property grid below takes the remaining
			// space.
			listButtons.Size = new Size(this.featurePanel.ContentPanel.Width - 10, 60);
			listButtons.Tag = "TABCONTROL_LISTBOX_TAB_BUTTONS";
			this.featurePanel.ContentPanel.Controls.Add(listButtons);

			PropertyGrid propButton = new PropertyGrid();
			propButton.PropertySort = PropertySort.Alphabetical;
			propButton.HelpVisible = false;
			propButton.ToolbarVisible = false;
			// The grid starts empty, and something is shown only after a list entry is selected.
			propButton.SelectedObject = null;
			propButton.Location = new Point(5, listButtons.Bottom + 5);
			propButton.Size = new Size(this.featurePanel.ContentPanel.Width - 10, this.featurePanel.ContentPanel.Bottom - 5 - propButton.Top);
			propButton.Tag = "TABCONTROL_PROPGRID_TAB_BUTTON";
			this.featurePanel.ContentPanel.Controls.Add(propButton);
		}
		#endregion
	}
	#endregion
}
