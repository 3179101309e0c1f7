/*
 * Builds the display-mode help, and the rich-content, spacing and shape demonstrations, of a tab
 * control sample. Each InitFeature method creates sample tabs and lays out labels, radio buttons,
 * numeric boxes or a text box inside featurePanel.ContentPanel. Each InitHelp method appends one
 * HTML-like help page to featureHelp. User input flows through event handlers that identify their
 * sender by a string Tag and write the matching value into sampleTabControl: TabShape,
 * TabCornerShape, TabSpacing, PageFormatStyle padding and corner radius, or the selected page's
 * TabContent. The tag strings assigned during setup and those tested in the handlers must
 * therefore match exactly, and starting values are read from sampleTabControl before handlers are
 * attached.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Containers;
using QuickStart.Controls;

namespace QuickStart
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Builds one help page listing the display modes and navigation options as markup and
        /// appends it to featureHelp.Pages; each call adds another page, so calling it twice leaves
        /// two identical pages in the collection.
        /// </summary>
        void TabControl_InitHelp_Tab_Display()
        {
            //Create series of help pages
            RichContentPageLite helpPageDisplayMode = new RichContentPageLite();

            //.. note that help pages can reference images
            string s = string.Empty;
            // The outer table's style attribute sets middle-left alignment and a Verdana 9 font,
            // and the width of 100% lets the text column take the space the icon column doesn't
            // use.
            s = @"<div><table cellpadding=""2"" width=""100%"" style=""align:middleleft;font:Verdana,9"">";
            // assemblyFullPath is spliced into the img tag's assemblypath attribute beside a
            // resource name. The icon cell has rowspan 4 so it sits beside the heading row and the
            // three display-mode rows.
            s += @"<tr><td rowspan=""4""><img assemblypath=""" + assemblyFullPath + @""" resource=""Resources.exclamation.ico"" style=""align:topleft""></img></td><td style=""align:topleft"" width=""100%"">Tabs are displayed in one of three display modes:</td></tr>";
            s += @"<tr><td>AutoSized - the tab size is determined by its content.</td></tr>";
            s += @"<tr><td>Compressed - only seleected tab is autosized, other tabs show only their icon.</td></tr>";
            s += @"<tr><td>Justified - if there is a remaining space in tab strip, it is equally divided among tabs.</td></tr>";
            // From here on rows use colspan 2, because the icon column's rowspan of 4 has ended
            // and these rows must cover both the icon column and the text column.
            s += @"<tr><td colspan=""2"">Additonally you can navigate among tabs using:</td></tr>";
            s += @"<tr><td colspan=""2"">Default - a linear navigation using buttons.</td></tr>";
            s += @"<tr><td colspan=""2"">Multiline - all tabs are shown in multiple lines if there isn't enough space in tab strip</td></tr>";
            s += @"<tr><td colspan=""2"">Selection - a linear navigation only using selector.</td></tr>";
            s += @"</table></div>";
            helpPageDisplayMode.Content = s;

            //..store it in collection
            featureHelp.Pages.Add(helpPageDisplayMode);

        }
        /// <summary>
        /// Sets up the rich-content demo. It creates three tabs placed on the left with 5-pixel
        /// content padding and applies the theme, then stacks a prompt, three radio buttons and a
        /// read-only text box down the panel.
        /// </summary>
        void TabControl_InitFeature_Tab_RichContent()
        {
            //Create tabs that will be only populated with items
            TabControl_CreateTabs(3);

            //Align tabs on the left side
            sampleTabControl.TabStripPlacement = TabStripPlacement.Left;

            // Padding(5) sets all four sides to 5; TabControl_InitFeature_Tab_Spacing reads the
            // current sides of this padding as the starting values of its numeric boxes.
            sampleTabControl.PageFormatStyle.Padding = new Padding(5);
            
            //Set current color theme
            TabControl_Themes_Yellow();

            //Label -- query
            Label lblQuestion = new Label();
            // The label sizes itself to its text, and its Bottom is used to place the first radio
            // button.
            lblQuestion.AutoSize = true;
            lblQuestion.Text = "Choose how tab content is displayed";
            lblQuestion.Location = new Point(5, 5);
            featurePanel.ContentPanel.Controls.Add(lblQuestion);

            //State button -- three radio buttons
            RadioButton statesChoice1 = new RadioButton();
            statesChoice1.AutoSize = true;
            statesChoice1.Text = "Tab with text in multiple lines";
            // Each radio button is placed 5 pixels below the Bottom of the control before it,
            // giving a vertical stack; reordering these blocks means changing which control each
            // Location refers to.
            statesChoice1.Location = new Point(5, lblQuestion.Bottom + 5);
            // All three radio buttons share one handler and the same parent, ContentPanel, so
            // WinForms treats them as one mutually exclusive group. None starts checked, so no
            // markup is generated until the user picks one.
            statesChoice1.CheckedChanged+=new EventHandler(TabControl_Feature_Tab_RichContent_CheckedChanged);
            //..use tag for identifiyng this radio button
            statesChoice1.Tag = "TABCONTROL_RADIO_TAB_RICHCONTENT_SAMPLE1";
            featurePanel.ContentPanel.Controls.Add(statesChoice1);

            RadioButton statesChoice2 = new RadioButton();
            statesChoice2.AutoSize = true;
            statesChoice2.Text = "Tab with text and hyperlink";
            statesChoice2.Location = new Point(5, statesChoice1.Bottom + 5);
            statesChoice2.CheckedChanged += new EventHandler(TabControl_Feature_Tab_RichContent_CheckedChanged);
            //..use tag for identifiyng this radio button
            statesChoice2.Tag = "TABCONTROL_RADIO_TAB_RICHCONTENT_SAMPLE2";
            featurePanel.ContentPanel.Controls.Add(statesChoice2);

            RadioButton statesChoice3 = new RadioButton();
            statesChoice3.AutoSize = true;
            statesChoice3.Text = "Tab with text, image and hyperlink";
            statesChoice3.Location = new Point(5, statesChoice2.Bottom + 5);
            statesChoice3.CheckedChanged += new EventHandler(TabControl_Feature_Tab_RichContent_CheckedChanged);
            //..use tag for identifiyng this radio button
            statesChoice3.Tag = "TABCONTROL_RADIO_TAB_RICHCONTENT_SAMPLE3";
            featurePanel.ContentPanel.Controls.Add(statesChoice3);


            // The multiline text box shows the markup of the selected page's tab. The handler
            // finds it again through its Tag rather than through a field.
            TextBox tabContentHTML = new TextBox();
            // The default Anchor is Top|Left, so OR-ing in Right keeps the left edge fixed and
            // stretches the box horizontally when the panel is resized.
            tabContentHTML.Anchor |= AnchorStyles.Right;
            tabContentHTML.Multiline = true;
            tabContentHTML.ReadOnly = true;
            tabContentHTML.Location = new Point(5, statesChoice3.Bottom + 5);
            // Width is the panel width minus 10, which leaves 5 pixels on each side given X = 5;
            // for a 220-pixel-wide panel the box is 210 wide. Height runs from the box's top to 5
            // pixels above ContentPanel.Bottom.
            tabContentHTML.Size = new Size(featurePanel.ContentPanel.Width - 10, featurePanel.ContentPanel.Bottom - 5 - tabContentHTML.Top);
            //..use tag for identifiyng this text box
            tabContentHTML.Tag = "TABCONTROL_TEXT_TAB_RICHCONTENT_HTML";
            featurePanel.ContentPanel.Controls.Add(tabContentHTML);

            // With no selected page the text box stays empty. Otherwise it shows the page's
            // existing TabContent, or a prompt when TabContent is null or empty.
            if (sampleTabControl.SelectedPage != null)
            {
                if (!string.IsNullOrEmpty(sampleTabControl.SelectedPage.TabContent))
                {
                    tabContentHTML.Text = sampleTabControl.SelectedPage.TabContent;
                }
                else
                {
                    tabContentHTML.Text = "For this page tab rich content is not yet determined. Click on one of three choices above, to see HTML generated content.";
                }
            }
        }
        /// <summary>
        /// Builds markup for the sender's tag, stores it as the selected page's TabContent and
        /// mirrors it into the read-only text box, so the tab and the displayed source always show
        /// the same string.
        /// </summary>
        void TabControl_Feature_Tab_RichContent_CheckedChanged(object sender, EventArgs e)
        {
            //Get reference to radio button sametho calles this event
            RadioButton rbSender = (RadioButton) sender;

            //Check for tag
            if (rbSender.Tag is string)
            {
                //Create content
                string strTabContent = string.Empty;
                
                // The case labels must match the Tag strings assigned in
                // TabControl_InitFeature_Tab_RichContent character for character; a tag that
                // matches none of them falls to default.
                string strTag = (string) rbSender.Tag;
                switch (strTag)
                {
                    // Each assignment replaces strTabContent. The markup stored and shown for this
                    // case is the table begun on the last assignment plus the rows appended after
                    // it: an arrow icon spanning three rows beside a bold heading and two text
                    // rows.
                    case "TABCONTROL_RADIO_TAB_RICHCONTENT_SAMPLE1":
                        //Tab with multiple lines
                        strTabContent = @"<div><p>Tab in <b style=""textcolor:Green"">two</b> lines</p><p><img index=""0""></img>Second line</p></div>";

                        //Using image from resource
                        strTabContent = @"<div><p>Tab in <b style=""textcolor:Green"">two</b> lines</p><p><img index=""0""></img>Second line</p></div>";

                        //Another text content
                        strTabContent = @"<div><table><tr><td rowspan=""3""><img style=""align:topleft"" assemblypath=""" + assemblyFullPath + @""" resource=""Resources.arrow.ico""></img></td><td><b>Online Help</b> (100)</td></tr>";
                        // Rows are appended with += after the opening table, and the closing tags
                        // appended last finish the markup.
                        strTabContent += @"<tr><td>Using controls in applications</td></tr>";
                        // The ampersand is written as &amp; so the markup shows a literal "&".
                        strTabContent += @"<tr><td>How to create custom drag&amp;drop</td></tr>";
                        strTabContent += @"</table></div>";
                        break;
                    // Later assignments replace earlier ones here too. The result is a one-row
                    // table holding a text cell, an empty 20-pixel spacer cell and a hyperlink
                    // whose text turns blue on hover.
                    case "TABCONTROL_RADIO_TAB_RICHCONTENT_SAMPLE2":
                        //Tab wiht hyperlink
                        strTabContent = @"<div>Tab with <a href=""Hyperlink"" style=""hovertextcolor:Blue"">hyperlink</a></div>";
                        strTabContent = @"<div><table><tr><td rowspan=""2""><img assemblypath=""" + assemblyFullPath + @""" resource=""Resources.search.ico""></img></td><td style=""textcolor:DarkBlue"">Title</td></tr><tr><td><i>subtitle</i></td></tr></table></div>";

                        //Another text content
                        strTabContent = @"<div><table><tr><td>Need More Information</td><td width=""20""></td><td><a href=""Hyperlink"" style=""hovertextcolor:Blue"">Click here</a></td></tr>";
                        strTabContent += @"</table></div>";
                        break;
                    // The final assignment and the rows after it build a two-row table: a search
                    // icon spanning both rows, a bold title, and a "Searching ..." row appended
                    // below.
                    case "TABCONTROL_RADIO_TAB_RICHCONTENT_SAMPLE3":
                        //Tab with icons
                        //Tab wiht hyperlink
                        strTabContent = @"<div><table><tr><td rowspan=""2""><img assemblypath=""" + assemblyFullPath + @""" resource=""QuickStart.search.ico""></img></td><td style=""textcolor:Black;font:Verdana,8,b"">Knowledge base</td></tr><tr><td><i>Searching ...</i></td></tr></table></div>";
                        strTabContent = @"<div>Tab with <a href=""Hyperlink"" style=""hovertextcolor:Blue"">hyperlink</a></div>";

                        //Another text content
                        strTabContent = @"<div><table><tr><td rowspan=""2""><img style=""align:topleft"" assemblypath=""" + assemblyFullPath + @""" resource=""Resources.search.ico""></img></td><td><b>Knowledge base</b></td></tr>";
                        strTabContent += @"<tr><td>Searching ...</td></tr>";
                        strTabContent += @"</table></div>";
                        break;
                    // An unrecognized tag leaves strTabContent as string.Empty, and that empty
                    // string is still written to the selected page and to the text box below.
                    default:
                        break;
                }

                //Update page content
                if (sampleTabControl.SelectedPage != null)
                {
                    // Only the currently selected page receives the markup, so the user can give
                    // each tab a different sample by selecting it first; with no selected page the
                    // markup reaches only the text box.
                    sampleTabControl.SelectedPage.TabContent = strTabContent;
                }

                //Find textbox with HTML content
                Control cb = GetControlByID("TABCONTROL_TEXT_TAB_RICHCONTENT_HTML");
                // The lookup uses the Tag string given to the text box during setup. The null and
                // type checks skip the update when the lookup returns nothing or a control that
                // isn't a TextBox.
                if (cb != null && cb is TextBox)
                {
                    (cb as TextBox).Text = strTabContent;
                }

            }
        }
        /// <summary>
        /// Appends one help page explaining rich tab content; like the other InitHelp methods it
        /// adds a new page on every call.
        /// </summary>
        void TabControl_InitHelp_Tab_RichContent()
        {
            //Create series of help pages
            RichContentPageLite helpPageTabContent = new RichContentPageLite();

            //.. note that help pages can reference images
            string sHelp1 = string.Empty;
            sHelp1 = @"<div><table cellpadding=""2"" width=""100%"" style=""align:middleleft;font:Verdana,9"">";
            // The table has two columns: the first row holds the icon cell and the text cell, and
            // the next row spans both through colspan 2.
            sHelp1 += @"<tr><td><img assemblypath=""" + assemblyFullPath + @""" resource=""Resources.exclamation.ico"" style=""align:topleft""></img></td><td width=""100%"">Every page can contain different objects like: text, images or hyperlinks, arranged in custom layouts. For this purpose a set of special HTML tags is used.</td></tr>";
            sHelp1 += @"<tr><td colspan=""2"">This demonstration shows three examples of different objects placed in different layouts. To see which HTML tags are used, just click on some page tab and HTML encoded text will be shown in the text box.</td></tr>";
            sHelp1 += @"</table></div>";
            helpPageTabContent.Content = sHelp1;

            //..store it in collection
            featureHelp.Pages.Add(helpPageTabContent);

        }
        /// <summary>
        /// Builds the spacing demo. It creates three tabs, one numeric box bound to TabSpacing, and
        /// four labeled numeric boxes for the Left, Top, Right and Bottom padding of
        /// PageFormatStyle, all stacked down the panel.
        /// </summary>
        void TabControl_InitFeature_Tab_Spacing()
        {
            //Create tabs that will be only populated with items
            TabControl_CreateTabs(3);

            //Label
            Label lblSpace = new Label();
            lblSpace.AutoSize = true;
            lblSpace.Text = "Space among tabs";
            lblSpace.Location = new Point(5, 9);
            featurePanel.ContentPanel.Controls.Add(lblSpace);

            //Numeric
            NumericUpDown numSpace = new NumericUpDown();
            // Minimum and Maximum are set before Value because NumericUpDown throws
            // ArgumentOutOfRangeException for a value outside its range; a TabSpacing above 255
            // would throw here.
            numSpace.Minimum = 0;
            numSpace.Maximum = 255;
            // Value is copied from the control before ValueChanged is attached, so this initial
            // assignment doesn't invoke the handler.
            numSpace.Value = sampleTabControl.TabSpacing;
            // The box is placed 2 pixels to the right of the label's right edge, and the label's
            // width follows its text.
            numSpace.Location = new Point(lblSpace.Right + 2, 5);
            numSpace.Size = new Size(50, 20);
            numSpace.ValueChanged+=new EventHandler(TabControl_Feature_Tab_Spacing_ValueChanged);
            featurePanel.ContentPanel.Controls.Add(numSpace);

            //Label -- padding
            Label lblShowMessage = new Label();
            lblShowMessage.AutoSize = true;
            lblShowMessage.Text = "Tab content padding";
            // A 15-pixel gap separates the spacing row from the padding group.
            lblShowMessage.Location = new Point(5, lblSpace.Bottom + 15);
            featurePanel.ContentPanel.Controls.Add(lblShowMessage);

            //..padding for each side
            Label lblCheckButtonDefinition = new Label();
            lblCheckButtonDefinition.Text = "Left";
            lblCheckButtonDefinition.TextAlign = ContentAlignment.MiddleLeft;
            // Side labels are indented to X 15 and fixed at 60×22, so every numeric box lands at X
            // 15 + 60 + 2 = 77 and the four boxes line up in a column.
            lblCheckButtonDefinition.Location = new Point(15, lblShowMessage.Bottom+5);
            lblCheckButtonDefinition.Size = new Size(60, 22);
            featurePanel.ContentPanel.Controls.Add(lblCheckButtonDefinition);

            NumericUpDown numSpace1 = new NumericUpDown();
            numSpace1.Minimum = 0;
            numSpace1.Maximum = 255;
            // Each side's box starts from the current padding value. All four boxes share
            // TabControl_Feature_Tab_Padding_ValueChanged, which tells them apart by Tag.
            numSpace1.Value = sampleTabControl.PageFormatStyle.Padding.Left;
            numSpace1.Location = new Point(lblCheckButtonDefinition.Right + 2, lblCheckButtonDefinition.Top);
            numSpace1.Size = new Size(50, 20);
            numSpace1.ValueChanged += new EventHandler(TabControl_Feature_Tab_Padding_ValueChanged);
            //..use tag for identifiyng this numeric up down
            numSpace1.Tag = "TABCONTROL_NUMERIC_TAB_PADDING_LEFT";
            featurePanel.ContentPanel.Controls.Add(numSpace1);

            Label lblCheckButtonDefinition1 = new Label();
            lblCheckButtonDefinition1.Text = "Top";
            lblCheckButtonDefinition1.TextAlign = ContentAlignment.MiddleLeft;
            // Each side label sits 5 pixels below the one before it, so the rows step down by 22 +
            // 5 = 27 pixels.
            lblCheckButtonDefinition1.Location = new Point(15, lblCheckButtonDefinition.Bottom + 5);
            lblCheckButtonDefinition1.Size = new Size(60, 22);
            featurePanel.ContentPanel.Controls.Add(lblCheckButtonDefinition1);

            NumericUpDown numSpace2 = new NumericUpDown();
            numSpace2.Minimum = 0;
            numSpace2.Maximum = 255;
            numSpace2.Value = sampleTabControl.PageFormatStyle.Padding.Top;
            numSpace2.Location = new Point(lblCheckButtonDefinition1.Right + 2, lblCheckButtonDefinition1.Top);
            numSpace2.Size = new Size(50, 20);
            numSpace2.ValueChanged += new EventHandler(TabControl_Feature_Tab_Padding_ValueChanged);
            //..use tag for identifiyng this numeric up down
            numSpace2.Tag = "TABCONTROL_NUMERIC_TAB_PADDING_TOP";
            featurePanel.ContentPanel.Controls.Add(numSpace2);

            Label lblCheckButtonDefinition2 = new Label();
            lblCheckButtonDefinition2.Text = "Right";
            lblCheckButtonDefinition2.TextAlign = ContentAlignment.MiddleLeft;
            lblCheckButtonDefinition2.Location = new Point(15, lblCheckButtonDefinition1.Bottom + 5);
            lblCheckButtonDefinition2.Size = new Size(60, 22);
            featurePanel.ContentPanel.Controls.Add(lblCheckButtonDefinition2);

            NumericUpDown numSpace3 = new NumericUpDown();
            numSpace3.Minimum = 0;
            numSpace3.Maximum = 255;
            numSpace3.Value = sampleTabControl.PageFormatStyle.Padding.Right;
            numSpace3.Location = new Point(lblCheckButtonDefinition2.Right + 2, lblCheckButtonDefinition2.Top);
            numSpace3.Size = new Size(50, 20);
            numSpace3.ValueChanged += new EventHandler(TabControl_Feature_Tab_Padding_ValueChanged);
            //..use tag for identifiyng this numeric up down
            numSpace3.Tag = "TABCONTROL_NUMERIC_TAB_PADDING_RIGHT";
            featurePanel.ContentPanel.Controls.Add(numSpace3);

            Label lblCheckButtonDefinition3 = new Label();
            lblCheckButtonDefinition3.Text = "Bottom";
            lblCheckButtonDefinition3.TextAlign = ContentAlignment.MiddleLeft;
            lblCheckButtonDefinition3.Location = new Point(15, lblCheckButtonDefinition2.Bottom + 5);
            lblCheckButtonDefinition3.Size = new Size(60, 22);
            featurePanel.ContentPanel.Controls.Add(lblCheckButtonDefinition3);

            NumericUpDown numSpace4 = new NumericUpDown();
            numSpace4.Minimum = 0;
            numSpace4.Maximum = 255;
            numSpace4.Value = sampleTabControl.PageFormatStyle.Padding.Bottom;
            numSpace4.Location = new Point(lblCheckButtonDefinition3.Right + 2, lblCheckButtonDefinition3.Top);
            numSpace4.Size = new Size(50, 20);
            numSpace4.ValueChanged += new EventHandler(TabControl_Feature_Tab_Padding_ValueChanged);
            //..use tag for identifiyng this numeric up down
            numSpace4.Tag = "TABCONTROL_NUMERIC_TAB_PADDING_BOTTOM";
            featurePanel.ContentPanel.Controls.Add(numSpace4);

        }
        /// <summary>
        /// Writes the box's value straight to TabSpacing. The decimal is cast to int, which drops
        /// any fraction, and the box's 0–255 range bounds the result.
        /// </summary>
        void TabControl_Feature_Tab_Spacing_ValueChanged(object sender, EventArgs e)
        {
            //Get reference to numeric up down sametho calles this event
            NumericUpDown numSender = (NumericUpDown)sender;

            sampleTabControl.TabSpacing = (int)numSender.Value;
        }
        /// <summary>
        /// Reads the current padding, changes only the side named by the sender's tag, and assigns
        /// the whole value back.
        /// </summary>
        void TabControl_Feature_Tab_Padding_ValueChanged(object sender, EventArgs e)
        {
            //Get reference to numeric up down sametho calles this event
            NumericUpDown numSender = (NumericUpDown)sender;

            //Check for tag
            if (numSender.Tag is string)
            {
                //Padding
                Padding padding = sampleTabControl.PageFormatStyle.Padding;
                // Padding is a struct, so the local is a copy, and changing its sides has no
                // effect until it is assigned back to PageFormatStyle.Padding below. For example,
                // padding (5,5,5,5) with the Top box set to 12 becomes (5,12,5,5) and is then
                // written back.
                string strTag = (string)numSender.Tag;
                switch (strTag)
                {
                    // A tag that matches no case changes no side, so the unchanged padding is
                    // written back.
                    case "TABCONTROL_NUMERIC_TAB_PADDING_LEFT":
                        padding.Left = (int)numSender.Value;
                        break;
                     case "TABCONTROL_NUMERIC_TAB_PADDING_TOP":
                        padding.Top = (int)numSender.Value;
                        break;
                    case "TABCONTROL_NUMERIC_TAB_PADDING_RIGHT":
                        padding.Right = (int)numSender.Value;
                        break;
                    case "TABCONTROL_NUMERIC_TAB_PADDING_BOTTOM":
                        padding.Bottom = (int)numSender.Value;
                        break;
                }

                 //Update padding
                sampleTabControl.PageFormatStyle.Padding = padding;

            }
        }
        /// <summary>
        /// Appends one help page describing tab spacing and content padding.
        /// </summary>
        void TabControl_InitHelp_Tab_Spacing()
        {
            //Create series of help pages
            RichContentPageLite helpPageTabSpacing = new RichContentPageLite();

            //.. note that help pages can reference images
            string s1 = string.Empty;
            s1 = @"<div><table cellpadding=""2"" width=""100%"" style=""align:middleleft;font:Verdana,9"">";
            s1 += @"<tr><td><img assemblypath=""" + assemblyFullPath + @""" resource=""Resources.exclamation.ico"" style=""align:topleft""></img></td><td style=""align:topleft"" width=""100%"">By default the space between tabs is set to 2 pixels. However, you can change this by using PageSpacing property. Additionally, the distance between tab content and tab border is determined by Padding property in PageFormatStyle. By changing its values, you can set additonal space between tab content and its border.</td></tr>";
            s1 += @"</table></div>";
            helpPageTabSpacing.Content = s1;

            //..store it in collection
            featureHelp.Pages.Add(helpPageTabSpacing);

        }
        /// <summary>
        /// Builds the shape demo. It creates four tabs, a panel of seven shape radio buttons, a
        /// panel of two border-corner radio buttons, and a numeric box for the corner radius.
        /// </summary>
        void TabControl_InitFeature_TabShape()
        {
            //Create tabs that will be only populated with items
            TabControl_CreateTabs(4);

            Label lblShape = new Label();
            lblShape.AutoSize = true;
            lblShape.Text = "Choose the shape of page tab";
            lblShape.Location = new Point(5, 5);
            featurePanel.ContentPanel.Controls.Add(lblShape);

            //Panel container to group radio buttons together
            Panel pnlShape = new Panel();
            // WinForms groups radio buttons by parent container, so giving the shape buttons their
            // own Panel keeps them exclusive among themselves and apart from the corner buttons.
            // The panel is 170 pixels tall for the seven stacked buttons.
            pnlShape.Location = new Point(0, lblShape.Bottom + 5);
            pnlShape.Size = new Size(featurePanel.ContentPanel.Width, 170);
            featurePanel.ContentPanel.Controls.Add(pnlShape);


            RadioButton rdbShape1 = new RadioButton();
            rdbShape1.AutoSize = true;
            rdbShape1.Text = "Line";
            rdbShape1.Location = new Point(5, 5);
            rdbShape1.CheckedChanged+=new EventHandler(TabControl_Feature_TabShape_CheckedChanged);
            rdbShape1.Tag = "TABCONTROL_RADIO_TAB_SHAPE_LINE";
            pnlShape.Controls.Add(rdbShape1);

            RadioButton rdbShape2 = new RadioButton();
            rdbShape2.AutoSize = true;
            rdbShape2.Text = "ParallelogrammicLeft";
            rdbShape2.Location = new Point(5, rdbShape1.Bottom + 5);
            rdbShape2.CheckedChanged+=new EventHandler(TabControl_Feature_TabShape_CheckedChanged);
            rdbShape2.Tag = "TABCONTROL_RADIO_TAB_SHAPE_PARELLELOGRAMMIC_LEFT";
            pnlShape.Controls.Add(rdbShape2);

            RadioButton rdbShape3 = new RadioButton();
            rdbShape3.AutoSize = true;
            rdbShape3.Text = "ParallelogrammicRight";
            rdbShape3.Location = new Point(5, rdbShape2.Bottom + 5);
            rdbShape3.CheckedChanged+=new EventHandler(TabControl_Feature_TabShape_CheckedChanged);
            rdbShape3.Tag = "TABCONTROL_RADIO_TAB_SHAPE_PARELLELOGRAMMIC_RIGHT";
            pnlShape.Controls.Add(rdbShape3);

            RadioButton rdbShape4 = new RadioButton();
            rdbShape4.AutoSize = true;
            // Checked is set before CheckedChanged is attached, so Rectangular shows as selected
            // without running the handler; the shape drawn is whatever TabShape the control
            // already has.
            rdbShape4.Checked = true;
            rdbShape4.Text = "Rectangular";
            rdbShape4.Location = new Point(5, rdbShape3.Bottom + 5);
            rdbShape4.CheckedChanged+=new EventHandler(TabControl_Feature_TabShape_CheckedChanged);
            rdbShape4.Tag = "TABCONTROL_RADIO_TAB_SHAPE_RECTANGULAR";
            pnlShape.Controls.Add(rdbShape4);

            RadioButton rdbShape5 = new RadioButton();
            rdbShape5.AutoSize = true;
            rdbShape5.Text = "Trapezoidal";
            rdbShape5.Location = new Point(5, rdbShape4.Bottom + 5);
            rdbShape5.CheckedChanged += new EventHandler(TabControl_Feature_TabShape_CheckedChanged);
            rdbShape5.Tag = "TABCONTROL_RADIO_TAB_SHAPE_TRAPEZOIDAL";
            pnlShape.Controls.Add(rdbShape5);

            RadioButton rdbShape6 = new RadioButton();
            rdbShape6.AutoSize = true;
            rdbShape6.Text = "TrapezoidalLeft";
            rdbShape6.Location = new Point(5, rdbShape5.Bottom + 5);
            rdbShape6.CheckedChanged += new EventHandler(TabControl_Feature_TabShape_CheckedChanged);
            rdbShape6.Tag = "TABCONTROL_RADIO_TAB_SHAPE_TRAPEZOIDAL_LEFT";
            pnlShape.Controls.Add(rdbShape6);

            RadioButton rdbShape7 = new RadioButton();
            rdbShape7.AutoSize = true;
            rdbShape7.Text = "TrapezoidalRight";
            rdbShape7.Location = new Point(5, rdbShape6.Bottom + 5);
            rdbShape7.CheckedChanged += new EventHandler(TabControl_Feature_TabShape_CheckedChanged);
            rdbShape7.Tag = "TABCONTROL_RADIO_TAB_SHAPE_TRAPEZOIDAL_RIGHT";
            pnlShape.Controls.Add(rdbShape7);

            //Label -- Border    
            Label lblCornerShape = new Label();
            lblCornerShape.AutoSize = true;
            lblCornerShape.Text = "Choose the shape of tab border";
            lblCornerShape.Location = new Point(5, pnlShape.Bottom + 5);
            featurePanel.ContentPanel.Controls.Add(lblCornerShape);

            // A second panel, 50 pixels tall, holds the two corner buttons so their group stays
            // separate from the shape buttons.
            Panel pnlCornerShape = new Panel();
            pnlCornerShape.Location = new Point(0, lblCornerShape.Bottom + 5);
            pnlCornerShape.Size = new Size(featurePanel.ContentPanel.Width, 50);
            featurePanel.ContentPanel.Controls.Add(pnlCornerShape);

            RadioButton rdbCornerShape1 = new RadioButton();
            rdbCornerShape1.AutoSize = true;
            rdbCornerShape1.Text = "Squared";
            rdbCornerShape1.Location = new Point(5, 5);
            rdbCornerShape1.CheckedChanged += new EventHandler(TabControl_Feature_TabShape_Corner_CheckedChanged);
            rdbCornerShape1.Tag = "TABCONTROL_RADIO_TAB_SHAPE_SQUARED";
            pnlCornerShape.Controls.Add(rdbCornerShape1);

            RadioButton rdbCornerShape2 = new RadioButton();
            // As with Rectangular, Rounded is checked before its handler is attached, so setup
            // doesn't change TabCornerShape.
            rdbCornerShape2.Checked = true;
            rdbCornerShape2.AutoSize = true;
            rdbCornerShape2.Text = "Rounded";
            rdbCornerShape2.Location = new Point(5, rdbCornerShape1.Bottom + 5);
            rdbCornerShape2.CheckedChanged+=new EventHandler(TabControl_Feature_TabShape_Corner_CheckedChanged);
            rdbCornerShape2.Tag = "TABCONTROL_RADIO_TAB_SHAPE_ROUNDED";
            pnlCornerShape.Controls.Add(rdbCornerShape2);

           
            Label lblRadius = new Label();
            lblRadius.AutoSize = true;
            lblRadius.Text = "Corner radius";
            // The label is placed below the corner panel, so its Y follows the panel's fixed
            // 50-pixel height rather than the buttons inside it.
            lblRadius.Location = new Point(5, pnlCornerShape.Bottom + 5);
            featurePanel.ContentPanel.Controls.Add(lblRadius);

            NumericUpDown numRadius = new NumericUpDown();
            numRadius.Minimum = 0;
            // Maximum 25 caps the radius; a BorderCornerRadius above 25 would make the Value
            // assignment that follows throw.
            numRadius.Maximum = 25;
            numRadius.Value = sampleTabControl.PageFormatStyle.BorderCornerRadius;
            numRadius.Location = new Point(lblRadius.Right + 2, lblRadius.Top - 2);
            numRadius.Size = new Size(50, 20);
            numRadius.ValueChanged+=new EventHandler(TabControl_Feature_TabShape_CornerRadius_ValueChanged);
            featurePanel.ContentPanel.Controls.Add(numRadius);
        }
        /// <summary>
        /// Maps the sender's tag to a TabShape. Text colors are reset to white before the switch,
        /// so every shape except Line starts from white; Line alone changes to black normal text
        /// and a red hover color.
        /// </summary>
        void TabControl_Feature_TabShape_CheckedChanged(object sender, EventArgs e)
        {
            //Get reference to radio button sametho calles this event
            RadioButton rbSender = (RadioButton)sender;

            //Check for tag
            if (rbSender.Tag is string)
            {

                //After setting tabshape, content will change color,
                //so set it now
                sampleTabControl.NormalPageStyle.TextColor = Color.White;
                sampleTabControl.HoverPageStyle.TextColor = Color.White;
                string strTag = (string)rbSender.Tag;
                switch (strTag)
                {
                    // Line replaces the white just set: normal text becomes black and hover text
                    // becomes RGB (198, 13, 13). Choosing another shape afterwards restores white
                    // through the two assignments above the switch.
                    case "TABCONTROL_RADIO_TAB_SHAPE_LINE":
                        sampleTabControl.TabShape = TabShape.Line;
                        sampleTabControl.NormalPageStyle.TextColor = Color.Black;
                        sampleTabControl.HoverPageStyle.TextColor = Color.FromArgb(198, 13, 13);
                        break;
                    // These tag strings must match the ones assigned to rdbShape2 and rdbShape3
                    // character for character, or the shape is left unchanged.
                    case "TABCONTROL_RADIO_TAB_SHAPE_PARELLELOGRAMMIC_LEFT":
                        sampleTabControl.TabShape = TabShape.ParallelogrammicLeft;
                        break;
                    case "TABCONTROL_RADIO_TAB_SHAPE_PARELLELOGRAMMIC_RIGHT":
                        sampleTabControl.TabShape = TabShape.ParallelogrammicRight;
                        break;
                    case "TABCONTROL_RADIO_TAB_SHAPE_RECTANGULAR":
                        sampleTabControl.TabShape = TabShape.Rectangular;
                         break;
                    case "TABCONTROL_RADIO_TAB_SHAPE_TRAPEZOIDAL":
                        sampleTabControl.TabShape = TabShape.Trapezoidal;
                        break;
                    case "TABCONTROL_RADIO_TAB_SHAPE_TRAPEZOIDAL_LEFT":
                        sampleTabControl.TabShape = TabShape.TrapezoidalLeft;
                        break;
                    case "TABCONTROL_RADIO_TAB_SHAPE_TRAPEZOIDAL_RIGHT":
                        sampleTabControl.TabShape = TabShape.TrapezoidalRight;
                        break;
                  }

            }
        }
        /// <summary>
        /// Sets TabCornerShape from the sender's tag, and any other tag leaves it unchanged. It is
        /// separate from the shape handler, so the shape choice and the corner choice combine.
        /// </summary>
        void TabControl_Feature_TabShape_Corner_CheckedChanged(object sender, EventArgs e)
        {
            //Get reference to radio button sametho calles this event
            RadioButton rbSender = (RadioButton)sender;

            //Check for tag
            if (rbSender.Tag is string)
            {
                string strTag = (string)rbSender.Tag;
                switch (strTag)
                {
                    case "TABCONTROL_RADIO_TAB_SHAPE_SQUARED":
                        sampleTabControl.TabCornerShape = TabCornerShape.Squared;
                        break;
                    case "TABCONTROL_RADIO_TAB_SHAPE_ROUNDED":
                        sampleTabControl.TabCornerShape = TabCornerShape.Rounded;
                        break;               
                }

                
            }
        }
        /// <summary>
        /// Writes the box's value to PageFormatStyle.BorderCornerRadius, cast from decimal to int;
        /// the box's 0–25 range bounds the radius.
        /// </summary>
        void TabControl_Feature_TabShape_CornerRadius_ValueChanged(object sender, EventArgs e)
        {
            //Get reference to numeric up down sametho calles this event
            NumericUpDown numSender = (NumericUpDown)sender;
            sampleTabControl.PageFormatStyle.BorderCornerRadius = (int)numSender.Value;
        }
        /// <summary>
        /// Appends one help page describing the tab shapes and the squared or rounded border
        /// corners; each call adds another page.
        /// </summary>
        void TabControl_InitHelp_TabShape()
        {
            //Create series of help pages
            RichContentPageLite helpPageTabShape = new RichContentPageLite();

            //.. note that help pages can reference images
            string s1 = string.Empty;
            s1 = @"<div><table cellpadding=""2"" width=""100%"" style=""align:middleleft;font:Verdana,9"">";
            s1 += @"<tr><td><img assemblypath=""" + assemblyFullPath + @""" resource=""Resources.exclamation.ico"" style=""align:topleft""></img></td><td width=""100%"">There are seven built-in shapes of tabs from which you can choose from. Additonally the shape of tab border can be squared or rounded.</td></tr>";
            s1 += @"</table></div>";
            helpPageTabShape.Content = s1;

            //..store it in collection
            featureHelp.Pages.Add(helpPageTabShape);

        }
    }
}
