/*
 * Builds and drives three feature demos for the sample tab control: editing toolbar items,
 * switching themes and visual style, and editing a page watermark. Each InitFeature method adds
 * controls to featurePanel.ContentPanel, stacking them by placing each one a few pixels below the
 * previous control's Bottom. Each InitHelp method appends one markup page to featureHelp. The
 * toolbar handlers find their sibling controls through GetControlByID using string IDs, and they
 * rely on the list box and sampleTabControl.ToolBar holding the same items at the same positions.
 * Dispose releases the components container before the base form disposes.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Resources;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Containers;
using LidorSystems.IntegralUI.Controls;
using QuickStart.Controls;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;
using RadioButton = System.Windows.Forms.RadioButton;
using CheckBox = System.Windows.Forms.CheckBox;
using ListBox = System.Windows.Forms.ListBox;
using ComboBox = System.Windows.Forms.ComboBox;

namespace QuickStart
{
    /// <summary>
    /// Main form that will show different features from the demo.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Events

        /// <summary>
        /// Shared click handler for the toolbar Add and Remove buttons, which are told apart by the
        /// string in their Tag. Adding appends a row to the list box and an item to the toolbar
        /// together, so that list row i and ToolBar[i] stay paired; removing deletes the same
        /// position from both.
        /// </summary>
        private void TabControl_Feature_Toolbar_Items_Click(object sender, EventArgs e)
        {
            Button currButton = (Button)sender;
            // A sender whose Tag is not a string is ignored.
            if (currButton.Tag is string)
            {
                // get controls from this tab by unique id

                Control listcontrol = GetControlByID("TABCONTROL_LISTBOX_TOOLBAR_ITEMS");
                Control combocontrol = GetControlByID("TABCONTROL_COMBO_TOOLITEMTYPE");
                // Nothing happens unless both lookups return a control of the expected type.
                if (listcontrol != null && listcontrol is ListBox && combocontrol != null && combocontrol is ComboBox)
                {
                    ListBox listBox = (ListBox)listcontrol;
                    ComboBox comboBox = (ComboBox)combocontrol;

                    ToolItemType itemType = ToolItemType.Button;
                    // Combo index 1 selects Label and 2 selects Separator; 0, -1 (nothing
                    // selected) and any other value fall back to Button.
                    switch (comboBox.SelectedIndex)
                    {
                        case 1:
                            itemType = ToolItemType.Label;
                            break;
                        case 2:
                            itemType = ToolItemType.Separator;
                            break;
                        default:
                            itemType = ToolItemType.Button;
                            break;
                    }

                    // index is first used as the numeric suffix of a new item's name. It then
                    // holds the toolbar position whose item is shown in the property grid.
                    int index = 1;
                    switch ((string)currButton.Tag)
                    {
                        case "TABCONTROL_BUTTON_TOOLBAR_ITEMS_ADD":
                            {
                                index = 1;
                                // Counts items of the chosen type among the first
                                // listBox.Items.Count toolbar positions, and the i < ToolBar.Count
                                // guard keeps the indexer in range. For example, with Button,
                                // Label, Button already present, adding a Button starts at 1,
                                // finds two matches and names the new item "Button3".
                                for (int i = 0; i < listBox.Items.Count; i++)
                                {
                                    if (i < sampleTabControl.ToolBar.Count && sampleTabControl.ToolBar[i].ItemType == itemType)
                                        index++;
                                }

                                ToolItemBase cinfo = null;

                                switch (itemType)
                                {
                                    case ToolItemType.Label:
                                        // The list row and the tool item get the same text, so the
                                        // row identifies the item.
                                        listBox.Items.Add("Label" + index.ToString());
                                        cinfo = new ToolLabel("Label" + index.ToString());
                                        // The image index wraps around the image list with a
                                        // modulo. For example, with 2 images, "Label3" gets image
                                        // 3 % 2 = 1.
                                        if (sampleTabControl.ToolImageList != null)
                                            ((ToolLabel)cinfo).ImageIndex = index % sampleTabControl.ToolImageList.Images.Count;
                                        break;
                                    case ToolItemType.Separator:
                                        listBox.Items.Add("Separator" + index.ToString());
                                        cinfo = new ToolSeparator("Separator" + index.ToString());
                                        break;
                                    default:
                                        listBox.Items.Add("Button" + index.ToString());
                                        cinfo = new ToolButton("Button" + index.ToString());
                                        if (sampleTabControl.ToolImageList != null)
                                            ((ToolButton)cinfo).ImageIndex = index % sampleTabControl.ToolImageList.Images.Count;
                                        break;
                                }

                                // The value returned by Add replaces the name suffix in index, so
                                // the grid below shows the newly added item.
                                if (cinfo != null)
                                    index = sampleTabControl.ToolBar.Add(cinfo);
                            }
                            break;
                        case "TABCONTROL_BUTTON_TOOLBAR_ITEMS_REMOVE":
                            {
                                // The list selection doubles as the toolbar position. When nothing
                                // is selected (-1), or the selection is past the end of the
                                // toolbar, nothing is removed.
                                index = listBox.SelectedIndex;
                                if (index >= 0 && index < sampleTabControl.ToolBar.Count)
                                {
                                    // Both collections lose the same position, which keeps the
                                    // row-to-item pairing intact.
                                    sampleTabControl.ToolBar.RemoveAt(index);
                                    listBox.Items.RemoveAt(index);
                                }
                            }
                            break;
                    }

                    // After a removal, index points at the item that moved into the freed slot.
                    // For example, removing position 1 of 3 shows the former third item. Removing
                    // the last item leaves index equal to Count, so the grid is not updated.
                    if (sampleTabControl.ToolBar.Count > 0 && index >= 0 && index < sampleTabControl.ToolBar.Count)
                    {
                        listcontrol = GetControlByID("TABCONTROL_PROPGRID_TOOLBAR_ITEM");
                        if (listcontrol != null && listcontrol is PropertyGrid)
                        {
                            PropertyGrid propertyGrid = (PropertyGrid)listcontrol;
                            propertyGrid.SelectedObject = sampleTabControl.ToolBar[index];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keeps the property grid showing the toolbar item at the list's selected position. A
        /// selection of -1, or one outside the toolbar's bounds, leaves the grid unchanged.
        /// </summary>
        private void TabControl_Feature_Toolbar_List_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox currListBox = (ListBox)sender;

            // get controls from this tab by unique id
            Control listcontrol = GetControlByID("TABCONTROL_PROPGRID_TOOLBAR_ITEM");
            if (listcontrol != null && listcontrol is PropertyGrid
                && currListBox.SelectedIndex >= 0 && currListBox.SelectedIndex < sampleTabControl.ToolBar.Count)
            {

                ((PropertyGrid)listcontrol).SelectedObject = sampleTabControl.ToolBar[currListBox.SelectedIndex];
            }
        }

        /// <summary>
        /// Builds the toolbar help page as a one-table markup string. The icon is loaded from an
        /// embedded resource in the assembly at assemblyFullPath.
        /// </summary>
        private void TabControl_InitHelp_Toolbar_Items()
        {
            RichContentPageLite helpInfo = new RichContentPageLite();
            String strHTML = String.Empty;

            strHTML = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
            strHTML += "<tr><td><img assemblypath=\"" + assemblyFullPath + "\" resource=\"Resources.exclamation.ico\" style=\"align:topleft\"></img></td><td width=\"100%\">The toolbar can contain items like: button, label and separator placed on left or right side of the control.</td></tr>";
            strHTML += "<tr><td colspan=\"2\">In this example by clicking Add button, you can add a new tool item to left side by default. By selecting an item from the list and changing its properties you can set whether it is enabled, selected, visible, on which side is aligned, add custom image or add a unique key which can be used in click events.</td></tr>";
            strHTML += "</table></div>";

            helpInfo.Content = strHTML;
            featureHelp.Pages.Add(helpInfo);
        }
        #endregion

        #region FeaturePanel


        /// <summary>
        /// Builds the themes panel: three visual style radio buttons, a theme toggle and an
        /// appearance toggle.
        /// </summary>
        private void TabControl_InitFeature_Themes()
        {
            // add 3 tabs for this page
            TabControl_CreateTabs(3);

            // UseTheme is set before the checkbox below reads it, so the checkbox starts checked.
            sampleTabControl.UseTheme = true;

            Label currLabel = new Label();
            currLabel.AutoSize = true;
            currLabel.Text = "Visual Style";
            currLabel.Location = new Point(5, 5);
            featurePanel.ContentPanel.Controls.Add(currLabel);

            RadioButton rbLook1 = new RadioButton();
            rbLook1.AutoSize = true;
            rbLook1.Text = "Classic";
            // Every control is placed 5 pixels below the Bottom of the control above it, so the
            // order of creation sets the vertical layout.
            rbLook1.Location = new Point(5, currLabel.Bottom + 5);
            rbLook1.CheckedChanged += new EventHandler(TabControl_Feature_VisualStyle_CheckedChanged);
            rbLook1.Tag = "TABCONTROL_RADIO_VISUAL_STYLE_CLASSIC";
            featurePanel.ContentPanel.Controls.Add(rbLook1);

            RadioButton rbLook2 = new RadioButton();
            rbLook2.AutoSize = true;
            rbLook2.Text = "XP";
            rbLook2.Location = new Point(5, rbLook1.Bottom + 5);
            rbLook2.CheckedChanged += new EventHandler(TabControl_Feature_VisualStyle_CheckedChanged);
            rbLook2.Tag = "TABCONTROL_RADIO_VISUAL_STYLE_XP";
            featurePanel.ContentPanel.Controls.Add(rbLook2);

            RadioButton rbLook3 = new RadioButton();
            // Checked is set before the handler is attached, so building the panel raises no style
            // change.
            rbLook3.Checked = true;
            rbLook3.AutoSize = true;
            rbLook3.Text = "Vista";
            rbLook3.Location = new Point(5, rbLook2.Bottom + 5);
            rbLook3.CheckedChanged += new EventHandler(TabControl_Feature_VisualStyle_CheckedChanged);
            rbLook3.Tag = "TABCONTROL_RADIO_VISUAL_STYLE_VISTA";
            featurePanel.ContentPanel.Controls.Add(rbLook3);

            CheckBox chkUseThemes = new CheckBox();
            // This is also assigned before the handler is attached, so it does not write UseTheme
            // back.
            chkUseThemes.Checked = sampleTabControl.UseTheme;
            chkUseThemes.Text = "Use Theme";
            chkUseThemes.Location = new Point(5, rbLook3.Bottom + 5);
            chkUseThemes.CheckedChanged += new EventHandler(TabControl_Feature_Themed_CheckedChanged);
            featurePanel.ContentPanel.Controls.Add(chkUseThemes);


            CheckBox chkStandard = new CheckBox();
            chkStandard.AutoSize = true;
            chkStandard.Checked = false;
            chkStandard.Text = "Standard appearance";
            // The larger 15-pixel gap separates this option from the theme group.
            chkStandard.Location = new Point(5, chkUseThemes.Bottom + 15);
            chkStandard.CheckedChanged += new EventHandler(TabControl_Feature_TabStrip_Appearance_CheckedChanged);
            featurePanel.ContentPanel.Controls.Add(chkStandard);
        }
        /// <summary>
        /// Maps each radio's Tag to a VisualStyle value. An unknown or non-string Tag leaves the
        /// style unchanged.
        /// </summary>
        private void TabControl_Feature_VisualStyle_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton currRadio = (RadioButton)sender;
            if (currRadio.Tag is string)
            {
                switch ((string)currRadio.Tag)
                {
                    case "TABCONTROL_RADIO_VISUAL_STYLE_CLASSIC":
                        {
                            // The radio labelled "Classic" selects the IDE2005 style.
                            sampleTabControl.VisualStyle = LidorSystems.IntegralUI.Style.VisualStyle.IDE2005;
                        }break;
                    case "TABCONTROL_RADIO_VISUAL_STYLE_XP":
                        {
                            sampleTabControl.VisualStyle = LidorSystems.IntegralUI.Style.VisualStyle.XP;
                        }break;
                    case "TABCONTROL_RADIO_VISUAL_STYLE_VISTA":
                        {
                            sampleTabControl.VisualStyle = LidorSystems.IntegralUI.Style.VisualStyle.Vista;
                        }break;
                }
            }

        }

        /// <summary>
        /// Mirrors the checkbox state straight into UseTheme, with no other side effects.
        /// </summary>
        private void TabControl_Feature_Themed_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox currCheck = (CheckBox)sender;

            sampleTabControl.UseTheme = currCheck.Checked;
        }

        /// <summary>
        /// Builds the themes help page using the same table layout and embedded icon as the other
        /// help pages.
        /// </summary>
        private void TabControl_InitHelp_Themes()
        {
            RichContentPageLite helpInfo = new RichContentPageLite();
            String strHTML = String.Empty;

            strHTML = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
            // "&amp;" is needed because the content is parsed as markup, where a bare ampersand
            // starts an entity.
            strHTML += "<tr><td><img assemblypath=\"" + assemblyFullPath + "\" resource=\"Resources.exclamation.ico\" style=\"align:topleft\"></img></td><td width=\"100%\">To enable the look &amp; feel of the control according to the current operation system and color scheme, enable the control to use the built-in themes and choose the target visual style.</td></tr>";
            strHTML += "</table></div>";

            helpInfo.Content = strHTML;
            featureHelp.Pages.Add(helpInfo);
        }

        /// <summary>
        /// Builds the watermark panel. The label and the property grid are bound to whichever page
        /// is selected at the moment the panel is built.
        /// </summary>
        private void TabControl_InitFeature_Watermark()
        {
            // add 3 tabs for this page
            TabControl_CreateTabs(3);

            // add an informational label
            Label currLabel = new Label();
            currLabel.AutoSize = true;
            // The label text depends on whether a page is selected when the panel is built.
            if (sampleTabControl.SelectedPage != null)
                currLabel.Text = "Watermark for : " + sampleTabControl.SelectedPage.Text;
            else
                currLabel.Text = "Please select same page first!";

            currLabel.Location = new Point(5, 5);
            featurePanel.ContentPanel.Controls.Add(currLabel);

            PropertyGrid listGrid = new PropertyGrid();
            listGrid.PropertySort = PropertySort.Alphabetical;
            listGrid.HelpVisible = false;
            listGrid.ToolbarVisible = false;

            // With no selected page, the grid is left with no object to edit.
            if (sampleTabControl.SelectedPage != null)
                listGrid.SelectedObject = sampleTabControl.SelectedPage.WatermarkImage;

            listGrid.Location = new Point(5, currLabel.Bottom + 5);
            // Subtracting 10 from the panel width leaves a 5-pixel margin on each side, matching
            // the 5-pixel left offset.
            listGrid.Size = new Size(featurePanel.ContentPanel.Width - 10, 200);
            // The Tag gives the grid an ID under which it can be looked up.
            listGrid.Tag = "TABCONTROL_PROPGRID_WATERMARK";
            featurePanel.ContentPanel.Controls.Add(listGrid);
        }

        /// <summary>
        /// Builds the watermark help page from a single table row with the embedded icon.
        /// </summary>
        private void TabControl_InitHelp_Watermark()
        {
            RichContentPageLite helpInfo = new RichContentPageLite();
            String strHTML = String.Empty;

            strHTML = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
            strHTML += "<tr><td><img assemblypath=\"" + assemblyFullPath + "\" resource=\"Resources.exclamation.ico\" style=\"align:topleft\"></img></td><td width=\"100%\">This example shows how to add custom image which will act like a watermark in the page content area.</td></tr>";
            strHTML += "</table></div>";

            helpInfo.Content = strHTML;
            featureHelp.Pages.Add(helpInfo);
        }
        
        #endregion

        #region Clean Up
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components container is disposed only on an explicit Dispose call (disposing is
            // true), and only when it was created. base.Dispose runs in every case.
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

    }
}
