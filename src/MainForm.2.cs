/*
 * Logs the sample tab control's events, builds a styled feature list, and applies resets and
 * colour themes to the sample tab control for the main form. On Load, the shared feature-list
 * style objects are built first, then every tab control style is reset and the blue theme applied,
 * and only then is the list filled. That order matters because ApplyFeatureListStyle assigns those
 * style fields to items and would hand out nulls if they were not yet created. The intro helpers
 * keep introStep and introForm in step: StartIntro sets step 1, and destroying the intro form's
 * handle sets step 2 and drops the reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Containers;
using LidorSystems.IntegralUI.Controls;
using LidorSystems.IntegralUI.Style;
using QuickStart.Controls;
using QuickStart.Controls.Style;
using TabPage = LidorSystems.IntegralUI.Containers.TabPage;

namespace QuickStart
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region TabControl Events

		/// <summary>
		/// Logs only when the closing object is a TabPage, with the page text as the label; the
		/// cancel flag on e is left untouched.
		/// </summary>
		private void sampleTabControl_PageClosing(object sender, ObjectCancelEventArgs e)
		{
			if (e.Object is TabPage)
			{
				TabPage obj = (TabPage)e.Object;
				this.UpdateEventLog("PageClosing", obj.Text);
			}
		}

		/// <summary>
		/// Same TabPage check as PageClosing, logged after the page has closed.
		/// </summary>
		private void sampleTabControl_PageClosed(object sender, ObjectEventArgs e)
		{
			if (e.Object is TabPage)
			{
				TabPage obj = (TabPage)e.Object;
				this.UpdateEventLog("PageClosed", obj.Text);
			}
		}
		
		/// <summary>
		/// Logs page removal before it happens; other object types pass through without a log
		/// entry.
		/// </summary>
		private void sampleTabControl_PageRemoving(object sender, ObjectCancelEventArgs e)
		{
			if (e.Object is TabPage)
			{
				TabPage obj = (TabPage)e.Object;
				this.UpdateEventLog("PageRemoving", obj.Text);
			}
		}

		/// <summary>
		/// Counterpart of PageRemoving, logged after removal.
		/// </summary>
		private void sampleTabControl_PageRemoved(object sender, ObjectEventArgs e)
		{
			if (e.Object is TabPage)
			{
				TabPage obj = (TabPage)e.Object;
				this.UpdateEventLog("PageRemoved", obj.Text);
			}
		}
		
		/// <summary>
		/// Plain EventArgs carries no object, so a fixed "TabControl" label is logged instead of a
		/// page name.
		/// </summary>
		private void sampleTabControl_ScrollPosChanged(object sender, System.EventArgs e)
		{
			this.UpdateEventLog("ScrollPosChanged", "TabControl");
		}

		/// <summary>
		/// Logs the page about to become selected; non-page objects are ignored.
		/// </summary>
		private void sampleTabControl_SelectedPageChanging(object sender, ObjectCancelEventArgs e)
		{
			if (e.Object is TabPage)
			{
				TabPage obj = (TabPage)e.Object;
				this.UpdateEventLog("SelectedPageChanging", obj.Text);
			}
		}


		/// <summary>
		/// The TabButton and ToolItem add/click/remove handlers below log a fixed label and never
		/// inspect e.Object.
		/// </summary>
		private void sampleTabControl_TabButtonAdding(object sender, ObjectCancelEventArgs e)
		{
			this.UpdateEventLog("TabButtonAdding", "TabButton");
		}

		private void sampleTabControl_TabButtonAdded(object sender, ObjectEventArgs e)
		{
			this.UpdateEventLog("TabButtonAdded", "TabButton");
		}

		private void sampleTabControl_TabButtonClicking(object sender, ObjectCancelClickEventArgs e)
		{
			this.UpdateEventLog("TabButtonClicking", "TabButton");
		}

		/// <summary>
		/// Only CommandButton objects are handled: the click is logged, then a message box shows
		/// the value TabButtons.IndexOf returns for that button, so the number reflects its place
		/// in the collection.
		/// </summary>
		private void sampleTabControl_TabButtonClicked(object sender, ObjectClickEventArgs e)
		{
			if (e.Object is CommandButton)
			{
				CommandButton obj = (CommandButton)e.Object;
				this.UpdateEventLog("TabButtonClicked", "TabButton");

				MessageBox.Show("TabButtonClicked at " + this.sampleTabControl.TabButtons.IndexOf(obj).ToString() + " position");
			}
		}

		private void sampleTabControl_TabButtonRemoving(object sender, ObjectCancelEventArgs e)
		{
			this.UpdateEventLog("TabButtonRemoving", "TabButton");
		}

		private void sampleTabControl_TabButtonRemoved(object sender, ObjectEventArgs e)
		{
			this.UpdateEventLog("TabButtonRemoved", "TabButton");
		}

		/// <summary>
		/// Logs hover only over TabPage objects, with the page text as the label.
		/// </summary>
		private void sampleTabControl_TabMouseHover(object sender, ObjectEventArgs e)
		{
			if (e.Object is TabPage)
			{
				TabPage obj = (TabPage)e.Object;
				this.UpdateEventLog("TabMouseHover", obj.Text);
			}
		}


		/// <summary>
		/// The ToolItem handlers mirror the TabButton ones, with the label "ToolItem".
		/// </summary>
		private void sampleTabControl_ToolItemAdding(object sender, ObjectCancelEventArgs e)
		{
			this.UpdateEventLog("ToolItemAdding", "ToolItem");
		}

		private void sampleTabControl_ToolItemAdded(object sender, ObjectEventArgs e)
		{
			this.UpdateEventLog("ToolItemAdded", "ToolItem");
		}

		private void sampleTabControl_ToolItemClicking(object sender, ObjectCancelClickEventArgs e)
		{
			this.UpdateEventLog("ToolItemClicking", "ToolItem");
		}

		/// <summary>
		/// Unlike TabButtonClicked, this receives ObjectEventArgs and shows no message, only a log
		/// entry.
		/// </summary>
		private void sampleTabControl_ToolItemClicked(object sender, ObjectEventArgs e)
		{
			this.UpdateEventLog("ToolItemClicked", "ToolItem");
		}

		private void sampleTabControl_ToolItemRemoving(object sender, ObjectCancelEventArgs e)
		{
			this.UpdateEventLog("ToolItemRemoving", "ToolItem");
		}

		private void sampleTabControl_ToolItemRemoved(object sender, ObjectEventArgs e)
		{
			this.UpdateEventLog("ToolItemRemoved", "ToolItem");
		}

		/// <summary>
		/// Every content click is logged first; only a LinkLabel then gets a message box, built
		/// from the LinkData of the first entry in its Links collection.
		/// </summary>
		private void sampleTabControl_ContentObjectClicked(object sender, ObjectClickEventArgs e)
		{
			this.UpdateEventLog("ContentObjectClicked", "ContentObject");

			if (e.Object is LinkLabel)
			{
				LinkLabel link = (LinkLabel)e.Object;
				MessageBox.Show(link.Links[0].LinkData.ToString() + " - clicked");
			}
		}

		#endregion

		/// <summary>
		/// The order is required: the style objects must exist before TabControl_InitFeatureList
		/// applies them to items.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			this.InitFeatureListStyles();

			this.TabControl_InitialStyles();
			this.TabControl_InitFeatureList();
		}

		#region Initialize Functions

		/// <summary>
		/// Creates the shared style instances that ApplyFeatureListStyle hands to list items. Each
		/// format style starts from a Clone of the list's own ItemFormatStyle and then gets its own
		/// left margin. Indent levels: headers 0, child items and second-level headers 12,
		/// second-level children 24.
		/// </summary>
		private void InitFeatureListStyles()
		{
			#region FeatureCrolGroup Initialize

			// Subscribed here rather than in the designer, so it is attached once each time Load
			// runs.
			this.featureList.AfterSelect += new ObjectEventHandler(featureList_AfterSelect);

			// Header colour is a horizontal fill from black to white with black border and text.
			this.headerItemColorStyle = new NavigatorItemLiteColorStyle();
			this.headerItemColorStyle.BackColor = Color.Black;
			this.headerItemColorStyle.BackFadeColor = Color.White;
			this.headerItemColorStyle.BorderColor = Color.Black;
			this.headerItemColorStyle.TextColor = Color.Black;
			this.headerItemColorStyle.FillStyle = FillStyle.HorizontalFillBackColorToBackFadeColor;

			// Headers keep the list's default margin, so they sit at the left edge.
			this.headerItemFormatStyle = (NavigatorItemLiteFormatStyle)this.featureList.ItemFormatStyle.Clone();
			
			this.secondHeaderItemFormatStyle = (NavigatorItemLiteFormatStyle)this.featureList.ItemFormatStyle.Clone();
			this.secondHeaderItemFormatStyle.Margin = new Padding(12, 0, 0, 0);

			// Hover and selected colours are cloned from the list's current ones; child items use
			// these instead of inheriting from the list.
			this.childItemHoverColorStyle = (NavigatorItemLiteColorStyle)this.featureList.HoverItemStyle.Clone();
			this.childItemSelectedColorStyle = (NavigatorItemLiteColorStyle)this.featureList.SelectedItemStyle.Clone();

			this.childItemFormatStyle = (NavigatorItemLiteFormatStyle)this.featureList.ItemFormatStyle.Clone();
			this.childItemFormatStyle.Margin = new Padding(12, 0, 0, 0);

			this.secondChildItemFormatStyle = (NavigatorItemLiteFormatStyle)this.featureList.ItemFormatStyle.Clone();
			this.secondChildItemFormatStyle.Margin = new Padding(24, 0, 0, 0);
			#endregion
			#region FeaturePanel Initialize
			// BackFadeColor equals BackColor, so the horizontal fill draws as a flat
			// SystemColors.Control background.
			this.featurePanel.ColorStyle.BackColor = SystemColors.Control;
			this.featurePanel.ColorStyle.BackFadeColor = featurePanel.ColorStyle.BackColor;
			this.featurePanel.ColorStyle.FillStyle = FillStyle.HorizontalFillBackColorToBackFadeColor;

			this.featurePanel.Font = new Font("Verdana", 9f);
			#endregion
		}

		/// <summary>
		/// Fills one group, "Feature List", as a flat sequence of items. The visible hierarchy
		/// comes only from insertion order, Header item types and the margin of each applied style;
		/// the source indentation just mirrors it. Leaf items carry a TagString key, and headers
		/// have none.
		/// </summary>
		private void TabControl_InitFeatureList()
		{
			ListGroupLite group = new ListGroupLite("Feature List");

				// Top-level leaves like this one get no ApplyFeatureListStyle call, so they keep
				// the list's own styles and margin.
				ListBarItemLite item = new ListBarItemLite("Drag Drop");
				item.TagString = "TABCONTROL_FEATURE_DRAGDROP";
				group.Items.Add(item);

				item = new ListBarItemLite("Effects");
				item.ItemType = NavigatorItemLiteType.Header;
				this.ApplyFeatureListStyle(item, "STYLE_HEADER_ITEM");
				group.Items.Add(item);

					item = new ListBarItemLite("Fading");
					item.TagString = "TABCONTROL_FEATURE_EFFECTS_FADING";
					this.ApplyFeatureListStyle(item, "STYLE_CHILD_ITEM");
					group.Items.Add(item);

				item = new ListBarItemLite("Events");
				item.TagString = "TABCONTROL_FEATURE_EVENTS";
				group.Items.Add(item);

				item = new ListBarItemLite("Right To Left");
				item.TagString = "TABCONTROL_FEATURE_RIGHT_TO_LEFT";
				group.Items.Add(item);

				item = new ListBarItemLite("Tabs");
				item.ItemType = NavigatorItemLiteType.Header;
				this.ApplyFeatureListStyle(item, "STYLE_HEADER_ITEM");
				group.Items.Add(item);

					item = new ListBarItemLite("Appearance");
					item.TagString = "TABCONTROL_FEATURE_TAB_APPEARANCE";
					this.ApplyFeatureListStyle(item, "STYLE_CHILD_ITEM");
					group.Items.Add(item);

					// A second-level header nested under "Tabs"; its text keeps the trailing space
					// as written.
					item = new ListBarItemLite("Command buttons ");
					item.ItemType = NavigatorItemLiteType.Header;
					this.ApplyFeatureListStyle(item, "STYLE_SECOND_HEADER_ITEM");
					group.Items.Add(item);

						// Second-level children use the 24-pixel margin so they appear under the
						// "Command buttons " header.
						item = new ListBarItemLite("Appearance");
						item.TagString = "TABCONTROL_FEATURE_TAB_BUTTONS_APEARANCE";
						this.ApplyFeatureListStyle(item, "STYLE_SECOND_CHILD_ITEM");
						group.Items.Add(item);

						item = new ListBarItemLite("Behavior");
						item.TagString = "TABCONTROL_FEATURE_TAB_BUTTONS_BEHAVIOR";
						this.ApplyFeatureListStyle(item, "STYLE_SECOND_CHILD_ITEM");
						group.Items.Add(item);


					// Back to the 12-pixel child level once the command-button sub-items are done.
					item = new ListBarItemLite("Content orientation");
					item.TagString = "TABCONTROL_FEATURE_TAB_CONTENT_ORIENTATION";
					this.ApplyFeatureListStyle(item, "STYLE_CHILD_ITEM");
					group.Items.Add(item);

					item = new ListBarItemLite("Display mode");
					item.TagString = "TABCONTROL_FEATURE_TAB_DISPLAY";
					this.ApplyFeatureListStyle(item, "STYLE_CHILD_ITEM");
					group.Items.Add(item);

					item = new ListBarItemLite("Hierarchy");
					item.TagString = "TABCONTROL_FEATURE_TAB_HIERARCHY";
					this.ApplyFeatureListStyle(item, "STYLE_CHILD_ITEM");
					group.Items.Add(item);

					item = new ListBarItemLite("Rich content");
					item.TagString = "TABCONTROL_FEATURE_TAB_RICHCONTENT";
					this.ApplyFeatureListStyle(item, "STYLE_CHILD_ITEM");
					group.Items.Add(item);

					item = new ListBarItemLite("Spacing");
					item.TagString = "TABCONTROL_FEATURE_TAB_SPACING";
					this.ApplyFeatureListStyle(item, "STYLE_CHILD_ITEM");
					group.Items.Add(item);

					item = new ListBarItemLite("Tab Shape");
					item.TagString = "TABCONTROL_FEATURE_TAB_SHAPE";
					this.ApplyFeatureListStyle(item, "STYLE_CHILD_ITEM");
					group.Items.Add(item);

					item = new ListBarItemLite("Tooltips");
					item.TagString = "TABCONTROL_FEATURE_TAB_TOOLTIPS";
					this.ApplyFeatureListStyle(item, "STYLE_CHILD_ITEM");
					group.Items.Add(item);

				// A new top-level header; the three items after it are its children.
				item = new ListBarItemLite("Tab strip");
				item.ItemType = NavigatorItemLiteType.Header;
				this.ApplyFeatureListStyle(item, "STYLE_HEADER_ITEM");
				group.Items.Add(item);

					item = new ListBarItemLite("Appearance");
					item.TagString = "TABCONTROL_FEATURE_TABSTRIP_APPEARANCE";
					this.ApplyFeatureListStyle(item, "STYLE_CHILD_ITEM");
					group.Items.Add(item);

					item = new ListBarItemLite("Command buttons");
					item.TagString = "TABCONTROL_FEATURE_TABSTRIP_BUTTONS";
					this.ApplyFeatureListStyle(item, "STYLE_CHILD_ITEM");
					group.Items.Add(item);

					item = new ListBarItemLite("Placement");
					item.TagString = "TABCONTROL_FEATURE_TABSTRIP_PLACEMENT";
					this.ApplyFeatureListStyle(item, "STYLE_CHILD_ITEM");
					group.Items.Add(item);

				item = new ListBarItemLite("Toolbar");
				item.ItemType = NavigatorItemLiteType.Header;
				this.ApplyFeatureListStyle(item, "STYLE_HEADER_ITEM");
				group.Items.Add(item);

					item = new ListBarItemLite("Appearance");
					item.TagString = "TABCONTROL_FEATURE_TOOLBAR_APPEARANCE";
					this.ApplyFeatureListStyle(item, "STYLE_CHILD_ITEM");
					group.Items.Add(item);

					item = new ListBarItemLite("Items");
					item.TagString = "TABCONTROL_FEATURE_TOOLBAR_ITEMS";
					this.ApplyFeatureListStyle(item, "STYLE_CHILD_ITEM");
					group.Items.Add(item);

				item = new ListBarItemLite("Themes");
				item.TagString = "TABCONTROL_FEATURE_THEMES";
				group.Items.Add(item);

				item = new ListBarItemLite("Watermark");
				item.TagString = "TABCONTROL_FEATURE_WATERMARK";
				group.Items.Add(item);

			// The group is added only after all items are in it; calling this method again would
			// add a second group.
			this.featureList.Groups.Add(group);
		}

		/// <summary>
		/// Maps a style key to the shared style objects built in InitFeatureListStyles. A null item
		/// or an unrecognised key changes nothing. The header variants set only NormalStyle, and
		/// the child variants set only HoverStyle and SelectedStyle. The instances are shared, so
		/// editing one changes every item of that kind.
		/// </summary>
		private void ApplyFeatureListStyle(NavigatorItemLite item, string type)
		{
			if (item != null)
			{
				//Header Item
				if (type == "STYLE_HEADER_ITEM")
				{
					item.StyleFromParent = false;
					item.NormalStyle = this.headerItemColorStyle;
					item.FormatStyle = this.headerItemFormatStyle;
				}
					//Second Header Item
				else if (type == "STYLE_SECOND_HEADER_ITEM")
				{
					item.StyleFromParent = false;
					item.NormalStyle = this.headerItemColorStyle;
					item.FormatStyle = this.secondHeaderItemFormatStyle;
				}
					//Child Item
				else if (type == "STYLE_CHILD_ITEM")
				{
					item.StyleFromParent = false;
					item.HoverStyle = this.childItemHoverColorStyle;
					item.SelectedStyle = this.childItemSelectedColorStyle;
					item.FormatStyle = this.childItemFormatStyle;
				}
					//Second Child Item
				else if (type == "STYLE_SECOND_CHILD_ITEM")
				{
					item.StyleFromParent = false;
					item.HoverStyle = this.childItemHoverColorStyle;
					item.SelectedStyle = this.childItemSelectedColorStyle;
					item.FormatStyle = this.secondChildItemFormatStyle;
				}
			}
		}

		#region TabControl

		/// <summary>
		/// Resets every style group of the control, then applies the blue theme, so blue is the
		/// starting look after Load and after TabControl_Reset.
		/// </summary>
		private void TabControl_InitialStyles()
		{
			this.sampleTabControl.FormatStyle.Reset();
			this.sampleTabControl.ColorStyle.Reset();
			
			this.sampleTabControl.PageFormatStyle.Reset();
			this.sampleTabControl.DisabledPageStyle.Reset();
			this.sampleTabControl.HoverPageStyle.Reset();
			this.sampleTabControl.NormalPageStyle.Reset();
			this.sampleTabControl.SelectedPageStyle.Reset();

			this.sampleTabControl.TabButtonFormatStyle.Reset();
			this.sampleTabControl.DisabledTabButtonStyle.Reset();
			this.sampleTabControl.HoverTabButtonStyle.Reset();
			this.sampleTabControl.NormalTabButtonStyle.Reset();
			this.sampleTabControl.SelectedTabButtonStyle.Reset();

			this.sampleTabControl.TabStripButtonFormatStyle.Reset();
			this.sampleTabControl.DisabledTabStripButtonStyle.Reset();
			this.sampleTabControl.HoverTabStripButtonStyle.Reset();
			this.sampleTabControl.NormalTabStripButtonStyle.Reset();
			this.sampleTabControl.SelectedTabStripButtonStyle.Reset();

			this.sampleTabControl.TabStripStyle.Reset();

			this.sampleTabControl.ToolItemFormatStyle.Reset();
			this.sampleTabControl.DisabledToolItemStyle.Reset();
			this.sampleTabControl.HoverToolItemStyle.Reset();
			this.sampleTabControl.NormalToolItemStyle.Reset();
			this.sampleTabControl.SelectedToolItemStyle.Reset();

			this.sampleTabControl.ToolTipStyle.Reset();

			this.TabControl_Themes_Blue();
		}

		/// <summary>
		/// Themes only overwrite the properties they name. After TabControl_InitialStyles, anything
		/// left over from blue stays, for example SelectedPageStyle.BackColor WhiteSmoke.
		/// </summary>
		private void TabControl_Themes_Red()
		{
			this.sampleTabControl.NormalPageStyle.BackColor = Color.DarkRed;
			this.sampleTabControl.NormalPageStyle.BackFadeColor = Color.LightCoral;
			this.sampleTabControl.NormalPageStyle.BorderColor = Color.Black;
			this.sampleTabControl.NormalPageStyle.TextColor = Color.White;

			this.sampleTabControl.HoverPageStyle.BackColor = Color.Black;
			this.sampleTabControl.HoverPageStyle.BackFadeColor = Color.FromArgb(128,128,128);
			this.sampleTabControl.HoverPageStyle.BorderColor = Color.Black;
			this.sampleTabControl.HoverPageStyle.TextColor = Color.White;
			
			this.sampleTabControl.SelectedPageStyle.BorderColor = Color.Black;

			this.sampleTabControl.ColorStyle.BorderColor = Color.Black;
			this.sampleTabControl.TabStripStyle.BackColor = Color.Gainsboro;
			this.sampleTabControl.TabStripStyle.BackFadeColor = Color.Gainsboro;
		}

		/// <summary>
		/// Sets no TextColor or FillStyle, so those remain as reset.
		/// </summary>
		private void TabControl_Themes_Blue()
		{
			this.sampleTabControl.NormalPageStyle.BackColor = Color.LightSteelBlue;
			this.sampleTabControl.NormalPageStyle.BackFadeColor = Color.AliceBlue;
			this.sampleTabControl.NormalPageStyle.BorderColor = Color.SteelBlue;

			this.sampleTabControl.HoverPageStyle.BackColor = Color.AliceBlue;
			this.sampleTabControl.HoverPageStyle.BackFadeColor = Color.LightSteelBlue;
			this.sampleTabControl.HoverPageStyle.BorderColor = Color.SteelBlue;
			
			this.sampleTabControl.SelectedPageStyle.BackColor = Color.WhiteSmoke;
			this.sampleTabControl.SelectedPageStyle.BorderColor = Color.Gray;

			this.sampleTabControl.ColorStyle.BorderColor = Color.Gray;
			this.sampleTabControl.TabStripStyle.BackColor = Color.AliceBlue;
			this.sampleTabControl.TabStripStyle.BackFadeColor = Color.AliceBlue;
		}

		/// <summary>
		/// The only theme that switches the normal and hover page fills to vertical gradients.
		/// </summary>
		private void TabControl_Themes_Yellow()
		{
			this.sampleTabControl.NormalPageStyle.BackColor = Color.LightYellow;
			this.sampleTabControl.NormalPageStyle.BackFadeColor = Color.White;
			this.sampleTabControl.NormalPageStyle.BorderColor = Color.Black;
			this.sampleTabControl.NormalPageStyle.FillStyle = FillStyle.VerticalFillBackColorToBackFadeColor;

			this.sampleTabControl.HoverPageStyle.BackColor = Color.Gray;
			this.sampleTabControl.HoverPageStyle.BackFadeColor = Color.White;
			this.sampleTabControl.HoverPageStyle.BorderColor = Color.Black;
			this.sampleTabControl.HoverPageStyle.TextColor = Color.White;
			this.sampleTabControl.HoverPageStyle.FillStyle = FillStyle.VerticalFillBackColorToBackFadeColor;
			
			this.sampleTabControl.SelectedPageStyle.BorderColor = Color.Black;

			this.sampleTabControl.ColorStyle.BorderColor = Color.Black;
			this.sampleTabControl.TabStripStyle.BackColor = Color.Gainsboro;
			this.sampleTabControl.TabStripStyle.BackFadeColor = Color.Gainsboro;
		}

		/// <summary>
		/// Restores the styles first and then every behaviour property. It also empties Pages,
		/// TabButtons and ToolBar, so callers must repopulate the control, for example with
		/// TabControl_CreateTabs.
		/// </summary>
		private void TabControl_Reset()
		{
			this.TabControl_InitialStyles();
			
			this.sampleTabControl.ImageIndex = 1;
			this.sampleTabControl.SelectedImageIndex = 2;
			this.sampleTabControl.AllowDrag = false;
			this.sampleTabControl.AllowDrop = false;
			this.sampleTabControl.FadingEffect = FadingEffect.None;
			this.sampleTabControl.FadingSpeed = FadingSpeed.Normal;
			this.sampleTabControl.RightToLeft = RightToLeft.No;
			this.sampleTabControl.Pages.Clear();
			this.sampleTabControl.TabButtons.Clear();
			this.sampleTabControl.TabContentOrientation = Orientation.Horizontal;
			this.sampleTabControl.TabMode = TabMode.TabStrip;
			this.sampleTabControl.TabNavigationMode = TabNavigationMode.Normal;
			this.sampleTabControl.TabSpacing = 2;
			this.sampleTabControl.TabShape = TabShape.RoundCorners;
			this.sampleTabControl.TabCornerShape = TabCornerShape.GreaterRoundCorners;
			this.sampleTabControl.ShowCloseButton = false;
			this.sampleTabControl.TabStripPlacement = TabStripPlacement.Top;
			this.sampleTabControl.ToolBar.Clear();
			this.sampleTabControl.ShowToolTips = false;
			this.sampleTabControl.UseTheme = false;
			this.sampleTabControl.VisualStyle = VisualStyle.Office2007;
			this.sampleTabControl.AllowThemeExtend = false;
		}

		/// <summary>
		/// Adds count pages named Page1 to PageN; zero or a negative count adds none. When an
		/// ImageList is set, images cycle from index 3 up to the last index and wrap back to 3.
		/// With 6 images (indices 0–5), pages get 3, 4, 5, 3, 4: after 5 the counter becomes 6,
		/// which exceeds 5, so it resets to 3.
		/// </summary>
		private void TabControl_CreateTabs(int count)
		{
			TabPage page = null;
			int imageIndex = 3;
			for (int index = 1; index <= count; index++)
			{
				page = new TabPage("Page" + index.ToString());
				if (this.sampleTabControl.ImageList != null)
				{
					// Normal and selected images are set to the same index, so a page's icon does
					// not change on selection.
					page.ImageIndex = page.SelectedImageIndex = imageIndex;
					imageIndex++;
					if (imageIndex > this.sampleTabControl.ImageList.Images.Count - 1) imageIndex = 3;
				}
					
				this.sampleTabControl.Pages.Add(page);
			}
		}

		#endregion

		#endregion

		#region Intro Functions

		/// <summary>
		/// Runs only while an intro form exists and has not faded to zero opacity. It sets step 1,
		/// shows the list and content panel behind the intro, then starts the fade and shows the
		/// intro. The whole form is invalidated so painting reflects the new step.
		/// </summary>
		private void StartIntro()
		{
			// Check If Intro is not disposed
			if ((introForm != null) && (introForm.Opacity > 0.0))
			{
				this.introStep = 1;
				
				this.featureList.Show();
				this.mainContentPanel.Show();

				this.introForm.StartFadeTimer();
				this.introForm.Show();

				this.Invalidate();
			}
		}

		/// <summary>
		/// Marks the intro as finished with step 2. Only the header area is repainted, and clearing
		/// the reference makes later StartIntro calls do nothing.
		/// </summary>
		private void introForm_HandleDestroyed(object sender, System.EventArgs e)
		{
			this.introStep = 2;
			this.Invalidate(this.headerRect);
			
			this.introForm = null;
		}

		/// <summary>
		/// Control.MousePosition is in screen coordinates; PointToClient converts it to this form's
		/// client space, so only clicks over contentRect restart the intro.
		/// </summary>
		private void introForm_Click(object sender, System.EventArgs e)
		{
			if (this.contentRect.Contains(PointToClient(Control.MousePosition)))
			{
				StartIntro();
			}
		}

		#endregion

		#region Utils Functions

		/// <summary>
		/// Returns one of two embedded bitmaps by key; any other key, including null, yields null.
		/// </summary>
		private Bitmap GetBitmapFromResource(string resName)
		{
			switch (resName)
			{
				case "TABCONTROL_ICON":	return QuickStart.Properties.Resources.TabControl_Icon;
				case "TABCONTROL_INTRO":return QuickStart.Properties.Resources.TabControl_Intro;
			}
		
			return null;
		}

		#endregion
	}
}
