/*
 * Builds the demo panels and their event handlers for showing off features of the sample tab
 * control: command buttons on tabs, tab content orientation, a page hierarchy, and the display and
 * navigation modes. Each InitFeature method creates plain WinForms controls in
 * featurePanel.ContentPanel, gives each one a Tag string, and wires it to a handler. The handler
 * then branches on the sender's Tag string and changes sampleTabControl. For the hierarchy demo,
 * edits to the tree are held until Apply, which rebuilds the pages through TabControl_Populate and
 * links each tree node to its page through their Tag properties. The InitHelp methods build markup
 * text and add it to featureHelp as a page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LidorSystems.IntegralUI.Containers;

using QuickStart.Controls;

using TabControl = LidorSystems.IntegralUI.Containers.TabControl;
using TabPage = LidorSystems.IntegralUI.Containers.TabPage;

namespace QuickStart
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Event handlers
		#region Tab Buttons

		/// <summary>
		/// Handles both the Add and Remove buttons, which are told apart by their Tag string. The
		/// list box is the record of which buttons exist; after any change, the tab control's
		/// button collection is rebuilt from it.
		/// </summary>
		private void TabControl_Feature_Tab_Buttons_Click(object sender, System.EventArgs e)
		{
			// The cast assumes this handler is only attached to Button instances.
			Button button = (Button)sender; 

			if (button.Tag is string)
			{
				// Get list box control
				Control control = GetControlByID("TABCONTROL_LISTBOX_TAB_BUTTONS");
				if ((control != null) && (control is ListBox))
				{
					ListBox list = (ListBox)control; 

					// Add button
					if ((button.Tag as string).Equals("TABCONTROL_BUTTON_TAB_BUTTONS_ADD"))
					{
						// With an empty list the first entry is "Button1".
						int index = 1; 
						// The new number comes from the last entry, not from the count. For
						// example, if the list holds "Button1" and "Button3", the last entry gives
						// 3 and the new entry is "Button4".
						if (list.Items.Count > 0)
						{
							// Get last item
							string s = list.Items[list.Items.Count - 1].ToString();

							// Get index from list string representation
							index = Convert.ToInt32(s.Substring(6, s.Length - 6)) + 1;
						}

						// Substring(6) above drops the six-character "Button" prefix this line
						// adds, so every entry keeps that format.
						list.Items.Add("Button" + index);
					}

					// Remove button
					else if ((button.Tag as string).Equals("TABCONTROL_BUTTON_TAB_BUTTONS_REMOVE"))
					{
						// Make sure we have valid selected item
						if ((list.SelectedIndex >= 0) && (list.SelectedIndex < list.Items.Count))
						{
							// Without a valid selection nothing is removed, but the button
							// collection below is still rebuilt.
							list.Items.RemoveAt(list.SelectedIndex);
						}
					}

					// Set tabcontrol's tabbutton collection based on list state
					LidorSystems.IntegralUI.Controls.CommandButton commandButton = null;

					// Every click replaces all command buttons with new default instances, so
					// property changes made earlier in the property grid do not carry over.
					sampleTabControl.TabButtons.Clear();
					for (int i = 0; i < list.Items.Count; i++)
					{
						commandButton = new LidorSystems.IntegralUI.Controls.CommandButton();

						// Images are assigned in a cycle. With 4 images, the fifth button (i = 4)
						// gets image 0 again.
						if (sampleTabControl.ButtonImageList != null)
							commandButton.ImageIndex = i % sampleTabControl.ButtonImageList.Images.Count;

						sampleTabControl.TabButtons.Add(commandButton);
					}

					// Select last button in the list
					if (sampleTabControl.TabButtons.Count > 0)
					{
						// Get property grid control
						control = GetControlByID("TABCONTROL_PROPGRID_TAB_BUTTON");
						// After each rebuild the grid shows the last button, whatever entry is
						// selected in the list.
						if ((control != null) && (control is PropertyGrid))
						{
							PropertyGrid propertyGrid = (PropertyGrid)control; 
							propertyGrid.SelectedObject = sampleTabControl.TabButtons[sampleTabControl.TabButtons.Count - 1];
						}
					}
				}
			}
		}

		/// <summary>
		/// Links a list entry to the command button at the same position, because the collection
		/// was built in list order.
		/// </summary>
		private void TabControl_Feature_Tab_Buttons_List_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListBox list = (ListBox)sender; 

			Control control = GetControlByID("TABCONTROL_PROPGRID_TAB_BUTTON");
			if ((control != null) && (control is PropertyGrid))
			{
				// The index is checked against TabButtons, not the list, so an entry with no
				// matching button does not change the grid.
				if (list.SelectedIndex >= 0 && list.SelectedIndex < sampleTabControl.TabButtons.Count)
					(control as PropertyGrid).SelectedObject = sampleTabControl.TabButtons[list.SelectedIndex];
			}
		}

		#endregion

		#region Tab Content Orientation

		/// <summary>
		/// The handler reads only the sender's Tag, not its Checked state. Both the radio being
		/// checked and the one being cleared raise CheckedChanged.
		/// </summary>
		private void TabControl_Feature_Tab_Content_Orientation_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton button = (RadioButton)sender; 

			if (button.Tag is string)
			{

				if ((button.Tag as string).Equals("TABCONTROL_RADIO_TAB_CONTENT_ORIENTATION_HORIZONTAL"))
					sampleTabControl.TabContentOrientation = Orientation.Horizontal; 
				else if ((button.Tag as string).Equals("TABCONTROL_RADIO_TAB_CONTENT_ORIENTATION_VERTICAL"))
					sampleTabControl.TabContentOrientation = Orientation.Vertical; 
			}
		}
		#endregion

		#region Tab Hierarchy 

		/// <summary>
		/// Only nodes whose Tag has been replaced by a TabPage in TabControl_Populate can select a
		/// page. Nodes added after the last Apply still hold a string Tag and are ignored.
		/// </summary>
		private void TabControl_Feature_Tab_Hierarchy_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if ((e.Node != null) && (e.Node.Tag is TabPage))
				sampleTabControl.SelectedPage = (TabPage)e.Node.Tag; 
		}

		/// <summary>
		/// Copies the node's collapsed state to its linked page, so the page's child tabs hide in
		/// the same way.
		/// </summary>
		private void TabControl_Feature_Tab_Hierarchy_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			if ((e.Node != null) && (e.Node.Tag is TabPage))
				(e.Node.Tag as TabPage).Expanded = e.Node.IsExpanded; 
		}

		/// <summary>
		/// Copies the node's expanded state to its linked page.
		/// </summary>
		private void TabControl_Feature_Tab_Hierarchy_AfterExpand(object sender, TreeViewEventArgs e)
		{
			if ((e.Node != null) && (e.Node.Tag is TabPage))
				(e.Node.Tag as TabPage).Expanded = e.Node.IsExpanded; 
		}

		/// <summary>
		/// Edits the staging tree with Add, Add child and Remove. Apply then clears all pages and
		/// creates them again from the tree, in the tree's order.
		/// </summary>
		private void TabControl_Feature_Tab_Hierarchy_Click(object sender, System.EventArgs e)
		{
			Button button = (Button)sender; 

			if (button.Tag is string)
			{
				// Get tree view
				Control control = GetControlByID("TABCONTROL_TREE_TAB_HIERARCHY");
				if ((control != null) && (control is TreeView))
				{
					TreeView tree = (TreeView)control; 
					TreeNode node = null; 
					// Saved so the parent node can be selected again after a child is added.
					TreeNode selectedNode = tree.SelectedNode; 

					// Add root node
					if ((button.Tag as string).Equals("TABCONTROL_BUTTON_TAB_HIERARCHY_ADD"))
					{
						// Root names come from the root count. With two roots the new one is
						// "Page3".
						node = new TreeNode("Page" + (tree.Nodes.Count + 1));
						// A string Tag means "not yet applied". TabControl_Populate replaces it
						// with a TabPage.
						node.Tag = node.Text; 
						tree.Nodes.Add(node); 
					}

					// Add child node
					else if ((button.Tag as string).Equals("TABCONTROL_BUTTON_TAB_HIERARCHY_ADD_CHILD"))
					{
						if (tree.SelectedNode != null)
						{
							// The name joins the parent's path code with the new child's position.
							// A first child added under the second child of root 1 gets "Page" +
							// "12" + "1" = "Page121".
							node = new TreeNode("Page" + GetNodeLevel(tree.SelectedNode) + (tree.SelectedNode.Nodes.Count + 1));
							node.Tag = node.Text; 
							tree.SelectedNode.Nodes.Add(node);
							// Keeps the parent selected, so repeated clicks add more children
							// under the same node, and expands it so the new child is shown.
							tree.SelectedNode = selectedNode; 
							tree.SelectedNode.Expand(); 
						}
					}

					// Remove
					else if ((button.Tag as string).Equals("TABCONTROL_BUTTON_TAB_HIERARCHY_REMOVE"))
					{
						// Removes only the tree node. The tab control keeps its pages until Apply
						// is clicked.
						if (tree.SelectedNode != null)
							tree.SelectedNode.Remove();
					}

					// Apply structure
					else if ((button.Tag as string).Equals("TABCONTROL_BUTTON_TAB_HIERARCHY_APPLY"))
					{
						// Empty existing
						sampleTabControl.Pages.Clear(); 

						// Populate
						TabControl_Populate(null, tree.Nodes); 
					}
				}
			}
		}

		/// <summary>
		/// Returns the 1-based positions along the path from the root down to the node, joined with
		/// no separator. A null node returns an empty string.
		/// </summary>
		private string GetNodeLevel(TreeNode node)
		{
			string s = string.Empty; 
			if (node != null)
			{
				// Holds one position per level, filled from the node upward, so it is read back in
				// reverse.
				string[] arr = new string[100]; 
				int i = 0; 

				while (node.Parent != null)
				{
					// Records the position among siblings for each level below the root.
					arr[i] = (node.Index + 1).ToString(); 
					node = node.Parent; 
					i++; 
				}

				// The loop stops at the root, so the root's own position is added here.
				arr[i] = (node.Index + 1).ToString(); 

				// Reverses the order so the root comes first. For the third child of the second
				// root, arr is {"3","2"} and the result is "23".
				for (int j = i; j >= 0; j--)
				{
					s += arr[j]; 
				}
			}

			return s; 
		}

		/// <summary>
		/// Walks the tree depth-first and creates one TabPage per node, keeping sibling order. A
		/// page's child pages are attached to it before the page itself is added to its parent or
		/// to the tab control. Pass null as parentPage for top-level nodes.
		/// </summary>
		private void TabControl_Populate(TabPage parentPage, TreeNodeCollection nodeCollection)
		{
			TabPage page = null; 

			foreach (TreeNode node in nodeCollection)
			{
				// Create page
				page = new TabPage(node.Text); 
				// Node and page refer to each other through Tag, which the tree's select and
				// expand handlers depend on.
				page.Tag = node; 

				// Save reference to page
				node.Tag = page; 

				// Check if there are child nodes
				TabControl_Populate(page, node.Nodes); 

				// Add page
				if (parentPage != null)
					parentPage.Pages.Add(page); 
				else
					sampleTabControl.Pages.Add(page); 
			}
		}

		#endregion

		#region Tab Display 

		/// <summary>
		/// Rebuilds the tabs on every change, using 18 tabs if the current navigation mode is
		/// Multiline and 5 otherwise, then sets the tab mode from the sender's Tag.
		/// </summary>
		private void TabControl_Feature_Tab_Display_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton button = (RadioButton)sender; 

			if (button.Tag is string)
			{
				// Clear existing
				sampleTabControl.Pages.Clear(); 

				// Create more tabs for multiline mode
				if (sampleTabControl.TabNavigationMode == TabNavigationMode.Multiline)
					TabControl_CreateTabs(18);  
				else
					TabControl_CreateTabs(5);  

				// A Tag that matches none of these leaves TabMode unchanged, though the tabs have
				// already been recreated.
				if ((button.Tag as string).Equals("TABCONTROL_RADIO_TAB_DISPLAY_AUTOSIZED"))
					sampleTabControl.TabMode = TabMode.Autosized; 
				else if ((button.Tag as string).Equals("TABCONTROL_RADIO_TAB_DISPLAY_COMPRESSED"))
					sampleTabControl.TabMode = TabMode.Compressed; 
				else if ((button.Tag as string).Equals("TABCONTROL_RADIO_TAB_DISPLAY_JUSTIFIED"))
					sampleTabControl.TabMode = TabMode.Justified; 
			}
		}

		/// <summary>
		/// Recreates the tabs before setting the mode: 18 tabs for Multiline and 5 for the other
		/// modes. The Tab Display handler reads this mode when it rebuilds.
		/// </summary>
		private void TabControl_Feature_Tab_Navigation_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton button = (RadioButton)sender; 

			if (button.Tag is string)
			{
				// Clear existing
				sampleTabControl.Pages.Clear(); 

				// Create more tabs for multiline mode
				if ((button.Tag as string).Equals("TABCONTROL_RADIO_TAB_NAVIGATION_DEFAULT"))
				{
					TabControl_CreateTabs(5);  
					sampleTabControl.TabNavigationMode = TabNavigationMode.Default; 
				}
				else if ((button.Tag as string).Equals("TABCONTROL_RADIO_TAB_NAVIGATION_MULTILINE"))
				{
					TabControl_CreateTabs(18);  
					sampleTabControl.TabNavigationMode = TabNavigationMode.Multiline; 
				}
				else if ((button.Tag as string).Equals("TABCONTROL_RADIO_TAB_NAVIGATION_SELECTION"))
				{
					TabControl_CreateTabs(5);  
					sampleTabControl.TabNavigationMode = TabNavigationMode.Selection; 
				}
			}
		}

		#endregion

		#endregion

		#region Data Fill Operations

		#region TabControl

		#region Tab Buttons

		/// <summary>
		/// Builds the help page for the command button demo as table markup. The icon is loaded by
		/// resource name from the assembly at assemblyFullPath.
		/// </summary>
		private void TabControl_InitHelp_Tab_Buttons_Behavior()
		{
			RichContentPageLite page = new RichContentPageLite(); 
			string s = string.Empty; 

			s = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
            s += "<tr><td><img assemblypath=\"" + assemblyFullPath + "\" resource=\"Resources.exclamation.ico\" style=\"align:topleft\"></img></td><td width=\"100%\">Every page" +
                " tab can contain custom command buttons, which can be inherited from the parent TabControl or use their own set. In this example only a parent set of " +
                "buttons is used.</td></tr>";
            s += "<tr><td colspan=\"2\">In this example by clicking Add button, you can add a new command button to all pages. By selecting a button from the list and " +
                "changing its properties you can set whether it is enabled, selected, visible, add custom image or add a unique key which can be used in click events.</td></tr>";
            s += "<tr><td colspan=\"2\">You can also have a page specific set of buttons. For this purpose a Buttons property is used to add command buttons and UseParentButtons property need to be set to False. </td></tr>";
			s += "</table></div>";

			// The markup string is complete only after the closing tags are added, so Content is
			// set last.
			page.Content = s; 
			
			featureHelp.Pages.Add(page); 
		}

		#endregion

		#region Tab Content Orientation

		/// <summary>
		/// Creates three tabs and then stacks the controls downward. Each control's top is placed 5
		/// pixels below the previous control's Bottom, so the order of creation sets the layout.
		/// </summary>
		private void TabControl_InitFeature_Tab_Content_Orientation()
		{
			// Create tabs
			TabControl_CreateTabs(3); 

			// Create label
			Label label = new Label(); 
			label.AutoSize = true; 
			label.Text = "Select how tab content os oriented"; 
			label.Location = new Point(5, 5); 
			featurePanel.ContentPanel.Controls.Add(label); 

			// Create panel
			Panel group = new Panel(); 
			// The orientation radios sit inside their own Panel, which makes them a separate
			// exclusive group from the placement radios that are added straight to ContentPanel.
			group.Location = new Point(0, label.Bottom + 5); 
			group.Size = new Size(featurePanel.ContentPanel.Width, 50); 
			featurePanel.ContentPanel.Controls.Add(group); 

			// Create radio button
			RadioButton radio = new RadioButton(); 
			radio.AutoSize = true; 
			// Checked is set before CheckedChanged is subscribed, so the default choice does not
			// run the handler during setup.
			radio.Checked = true; 
			radio.Text = "Horizontal"; 
			radio.Location = new Point(5, 5); 
			radio.CheckedChanged += new System.EventHandler(TabControl_Feature_Tab_Content_Orientation_CheckedChanged); 
			// The handler reads this Tag string to choose Horizontal.
			radio.Tag = "TABCONTROL_RADIO_TAB_CONTENT_ORIENTATION_HORIZONTAL"; 
			group.Controls.Add(radio); 

			// Create radio button
			RadioButton verticalRadio = new RadioButton(); 
			verticalRadio.AutoSize = true; 
			verticalRadio.Text = "Vertical"; 
			verticalRadio.Location = new Point(5, radio.Bottom + 5); 
			verticalRadio.CheckedChanged += new System.EventHandler(TabControl_Feature_Tab_Content_Orientation_CheckedChanged); 
			// The handler reads this Tag string to choose Vertical.
			verticalRadio.Tag = "TABCONTROL_RADIO_TAB_CONTENT_ORIENTATION_VERTICAL"; 
			group.Controls.Add(verticalRadio); 

			// Create label
			label = new Label(); 
			label.AutoSize = true; 
			label.Text = "Select side on which tabs are placed"; 
			label.Location = new Point(5, group.Bottom + 5); 
			featurePanel.ContentPanel.Controls.Add(label); 

			// Create radio button
			RadioButton leftRadio = new RadioButton(); 
			leftRadio.AutoSize = true; 
			leftRadio.Text = "Left"; 
			leftRadio.Location = new Point(5, label.Bottom + 5); 
			// Placement radios share one handler and are told apart by their Tag strings.
			leftRadio.CheckedChanged += new System.EventHandler(TabControl_Feature_TabStrip_Placement_CheckedChanged); 
			leftRadio.Tag = "TABCONTROL_RADIO_TABSTRIP_PLACEMENT_LEFT"; 
			featurePanel.ContentPanel.Controls.Add(leftRadio); 

			// Create radio button
			RadioButton topRadio = new RadioButton(); 
			// Set before the handler is attached, so Top is shown as the default without raising
			// the event.
			topRadio.Checked = true; 
			topRadio.AutoSize = true; 
			topRadio.Text = "Top"; 
			topRadio.Location = new Point(5, leftRadio.Bottom + 5); 
			topRadio.CheckedChanged += new System.EventHandler(TabControl_Feature_TabStrip_Placement_CheckedChanged); 
			topRadio.Tag = "TABCONTROL_RADIO_TABSTRIP_PLACEMENT_TOP"; 
			featurePanel.ContentPanel.Controls.Add(topRadio); 

			// Create radio button
			RadioButton rightRadio = new RadioButton(); 
			rightRadio.AutoSize = true; 
			rightRadio.Text = "Right"; 
			rightRadio.Location = new Point(5, topRadio.Bottom + 5); 
			rightRadio.CheckedChanged += new System.EventHandler(TabControl_Feature_TabStrip_Placement_CheckedChanged); 
			rightRadio.Tag = "TABCONTROL_RADIO_TABSTRIP_PLACEMENT_RIGHT"; 
			featurePanel.ContentPanel.Controls.Add(rightRadio); 

			// Create radio button
			RadioButton bottomRadio = new RadioButton(); 
			bottomRadio.AutoSize = true; 
			bottomRadio.Text = "Bottom"; 
			bottomRadio.Location = new Point(5, rightRadio.Bottom + 5); 
			bottomRadio.CheckedChanged += new System.EventHandler(TabControl_Feature_TabStrip_Placement_CheckedChanged); 
			bottomRadio.Tag = "TABCONTROL_RADIO_TABSTRIP_PLACEMENT_BOTTOM"; 
			featurePanel.ContentPanel.Controls.Add(bottomRadio); 
		}

		/// <summary>
		/// Builds a one-row help page with an icon for the content orientation demo.
		/// </summary>
		private void TabControl_InitHelp_Tab_Content_Orientation()
		{
			RichContentPageLite page = new RichContentPageLite(); 
			string s = string.Empty; 

			s = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
            s += "<tr><td><img assemblypath=\"" + assemblyFullPath + "\" resource=\"Resources.exclamation.ico\" style=\"align:topleft\"></img></td><td width=\"100%\">The content" +
                " of page tab can have horizontal or vertical orientation. By default a horizontal orientation is used.</td></tr>";
			s += "</table></div>";

			page.Content = s; 
			
			featureHelp.Pages.Add(page); 
		}

		#endregion

		#region Tab Hierarchy 

		/// <summary>
		/// Sets up the hierarchy demo: a tree that holds the staged structure, two starting pages
		/// built from it, and the Add, Add child, Remove and Apply buttons, which all share one
		/// click handler.
		/// </summary>
		private void TabControl_InitFeature_Tab_Hierarchy()
		{
			// Disable icons
			sampleTabControl.ImageIndex = -1; 
			sampleTabControl.SelectedImageIndex = -1; 

			// Create label
			Label label = new Label(); 
			label.AutoSize = true; 
			label.Text = "Create tab hierachy"; 
			label.Location = new Point(5, 5); 
			featurePanel.ContentPanel.Controls.Add(label); 

			// Create tree
			TreeView tree = new TreeView(); 
			tree.Location = new Point(5, label.Bottom + 5); 
			// The fixed height of 310 decides where the button rows below are placed.
			tree.Size = new Size(featurePanel.ContentPanel.Width - 10, 310); 
			tree.AfterCollapse += new TreeViewEventHandler(TabControl_Feature_Tab_Hierarchy_AfterCollapse); 
			tree.AfterExpand += new TreeViewEventHandler(TabControl_Feature_Tab_Hierarchy_AfterExpand); 
			tree.AfterSelect += new TreeViewEventHandler(TabControl_Feature_Tab_Hierarchy_AfterSelect); 
			// The click handler passes this same string to GetControlByID to find the tree.
			tree.Tag = "TABCONTROL_TREE_TAB_HIERARCHY"; 
			featurePanel.ContentPanel.Controls.Add(tree); 

			// Fill initial nodes 
			for (int i = 1; i <= 2; i++)
			{
				// The starting nodes get no Tag here. TabControl_Populate below gives them their
				// TabPage links, so selection works right away.
				tree.Nodes.Add("Page" + i); 
			}

			// Clear
			sampleTabControl.Pages.Clear(); 

			// Populate
			TabControl_Populate(null, tree.Nodes); 


			// Create add 
			Button button = new Button(); 
			button.Text = "Add"; 
			button.Location = new Point(5, tree.Bottom + 5); 
			button.Size = new Size(50, 25); 
			// The four buttons share one handler and are told apart only by their Tag strings.
			button.Click += new System.EventHandler(TabControl_Feature_Tab_Hierarchy_Click); 
			button.Tag = "TABCONTROL_BUTTON_TAB_HIERARCHY_ADD"; 
			featurePanel.ContentPanel.Controls.Add(button); 

			// Create add child
			Button addChildButton = new Button(); 
			addChildButton.Text = "Add child"; 
			// Placed on the same row as Add, directly to its right.
			addChildButton.Location = new Point(button.Right + 5, button.Top); 
			addChildButton.Size = new Size(80, 25); 
			addChildButton.Click += new System.EventHandler(TabControl_Feature_Tab_Hierarchy_Click); 
			addChildButton.Tag = "TABCONTROL_BUTTON_TAB_HIERARCHY_ADD_CHILD"; 
			featurePanel.ContentPanel.Controls.Add(addChildButton); 

			// Create remove 
			Button removeButton = new Button(); 
			removeButton.Text = "Remove"; 
			// Aimed at the right edge of the content panel, on the same row as Add.
			removeButton.Location = new Point(featurePanel.ContentPanel.Location.X + featurePanel.ContentPanel.Width - removeButton.Width - 5, button.Top); 
			removeButton.Size = new Size(70, 25); 
			removeButton.Click += new System.EventHandler(TabControl_Feature_Tab_Hierarchy_Click); 
			removeButton.Tag = "TABCONTROL_BUTTON_TAB_HIERARCHY_REMOVE"; 
			featurePanel.ContentPanel.Controls.Add(removeButton); 

			// Create apply
			Button applyButton = new Button(); 
			applyButton.Text = "Apply Structure"; 
			// Placed on a second row that spans the panel's width.
			applyButton.Location = new Point(5, button.Bottom + 5); 
			applyButton.Size = new Size(featurePanel.ContentPanel.Width - 10, 25); 
			applyButton.Click += new System.EventHandler(TabControl_Feature_Tab_Hierarchy_Click); 
			applyButton.Tag = "TABCONTROL_BUTTON_TAB_HIERARCHY_APPLY"; 
			featurePanel.ContentPanel.Controls.Add(applyButton); 
		}

		/// <summary>
		/// Builds the help page for the hierarchy demo from four table rows of markup.
		/// </summary>
		private void TabControl_InitHelp_Tab_Hierarchy()
		{
			RichContentPageLite page = new RichContentPageLite(); 
			string s = string.Empty; 

			s = "<div><table cellpadding=\"2\" width=\"100%\" style=\"align:middleleft;font:Verdana,9\">";
            s += "<tr><td><img assemblypath=\"" + assemblyFullPath + "\" resource=\"Resources.exclamation.ico\" style=\"align:topleft\"></img></td><td width=\"100%\">IntegralUI TabControl have" +
                " a unique feature to create page tabs which are childs of other page tabs. To create this hierarchical structure is simple.</td></tr>";
            s += "<tr><td colspan=\"2\">Each page has a Pages property which holds collection of child pages. When parent page has Expanded property set to true, all child pages become visible" +
                " and by default their tab is added next to parent page tab.</td></tr>";
            s += "<tr><td colspan=\"2\">In this example by clicking the Add button or Add Child button, you can create a tree structure which then is applied to TabControl. The pages are created in exact order" +
                " as shown in the tree. By expanding/collapsing a tree node, the corresponding page pab is also expanded/collapsed. The same can also be done from page tabs by double-clicking it.</td></tr>";
            s += "<tr><td colspan=\"2\">In this demo we have handled DoubleClick event, but you can handle any other event, you just need to set the Expanded property for specific page to true or false.</td></tr>";
			s += "</table></div>";

			// Appended to featureHelp like the other help pages.
			page.Content = s; 
			
			featureHelp.Pages.Add(page); 
		}

		#endregion

		#region Tab Display

		/// <summary>
		/// Sets up three groups: tab mode (Autosized, Compressed, Justified), navigation mode
		/// (Default, Multiline, Selection) and placement. The first two groups sit in separate
		/// Panels so that each stays mutually exclusive.
		/// </summary>
		private void TabControl_InitFeature_Tab_Display()
		{
			// Create tabs
			TabControl_CreateTabs(5); 

			// Create label
			Label label = new Label(); 
			label.AutoSize = true; 
			label.Text = "Choose how tab content is displayed"; 
			label.Location = new Point(5, 5); 
			featurePanel.ContentPanel.Controls.Add(label); 

			// Create panel
			Panel group = new Panel(); 
			group.Location = new Point(0, label.Bottom + 5); 
			group.Size = new Size(featurePanel.ContentPanel.Width, 75); 
			featurePanel.ContentPanel.Controls.Add(group); 

			// Create radio button
			RadioButton radio = new RadioButton(); 
			// Checked before the handler is attached, so setup does not clear and recreate the
			// tabs.
			radio.Checked = true; 
			radio.AutoSize = true; 
			radio.Text = "Autosized"; 
			radio.Location = new Point(5, 5); 
			radio.CheckedChanged += new System.EventHandler(TabControl_Feature_Tab_Display_CheckedChanged); 
			// The handler maps this Tag to TabMode.Autosized.
			radio.Tag = "TABCONTROL_RADIO_TAB_DISPLAY_AUTOSIZED"; 
			group.Controls.Add(radio); 

			// Create radio button
			RadioButton compressedRadio = new RadioButton(); 
			compressedRadio.AutoSize = true; 
			compressedRadio.Text = "Compressed"; 
			compressedRadio.Location = new Point(5, radio.Bottom + 5); 
			compressedRadio.CheckedChanged += new System.EventHandler(TabControl_Feature_Tab_Display_CheckedChanged); 
			compressedRadio.Tag = "TABCONTROL_RADIO_TAB_DISPLAY_COMPRESSED"; 
			group.Controls.Add(compressedRadio); 

			// Create radio button
			RadioButton justifiedRadio = new RadioButton(); 
			justifiedRadio.AutoSize = true; 
			justifiedRadio.Text = "Justified"; 
			justifiedRadio.Location = new Point(5, compressedRadio.Bottom + 5); 
			justifiedRadio.CheckedChanged += new System.EventHandler(TabControl_Feature_Tab_Display_CheckedChanged); 
			justifiedRadio.Tag = "TABCONTROL_RADIO_TAB_DISPLAY_JUSTIFIED"; 
			group.Controls.Add(justifiedRadio); 

			// Create label 
			label = new Label(); 
			label.AutoSize = true; 
			label.Text = "Choose how to navigate among tabs"; 
			// The wider 15-pixel gap separates the navigation group from the mode group.
			label.Location = new Point(5, group.Bottom + 15); 
			featurePanel.ContentPanel.Controls.Add(label); 

			// Create panel
			group = new Panel(); 
			group.Location = new Point(0, label.Bottom + 5); 
			group.Size = new Size(featurePanel.ContentPanel.Width, 80); 
			featurePanel.ContentPanel.Controls.Add(group); 

			// Create radio button
			RadioButton defaultRadio = new RadioButton(); 
			// Checked before subscribing, so the five tabs created above are kept.
			defaultRadio.Checked = true; 
			defaultRadio.AutoSize = true; 
			defaultRadio.Text = "Default"; 
			defaultRadio.Location = new Point(5, 5); 
			defaultRadio.CheckedChanged += new System.EventHandler(TabControl_Feature_Tab_Navigation_CheckedChanged); 
			defaultRadio.Tag = "TABCONTROL_RADIO_TAB_NAVIGATION_DEFAULT"; 
			group.Controls.Add(defaultRadio); 

			// Create radio button
			RadioButton multilineRadio = new RadioButton(); 
			multilineRadio.AutoSize = true; 
			multilineRadio.Text = "Multiline"; 
			multilineRadio.Location = new Point(5, defaultRadio.Bottom + 5); 
			multilineRadio.CheckedChanged += new System.EventHandler(TabControl_Feature_Tab_Navigation_CheckedChanged); 
			// Choosing Multiline also makes the handler create 18 tabs.
			multilineRadio.Tag = "TABCONTROL_RADIO_TAB_NAVIGATION_MULTILINE"; 
			group.Controls.Add(multilineRadio); 

			// Create radio button
			RadioButton selectionRadio = new RadioButton(); 
			selectionRadio.AutoSize = true; 
			selectionRadio.Text = "Selection"; 
			selectionRadio.Location = new Point(5, multilineRadio.Bottom + 5); 
			selectionRadio.CheckedChanged += new System.EventHandler(TabControl_Feature_Tab_Navigation_CheckedChanged); 
			// The handler maps this Tag to TabNavigationMode.Selection.
			selectionRadio.Tag = "TABCONTROL_RADIO_TAB_NAVIGATION_SELECTION"; 
			group.Controls.Add(selectionRadio); 

			// Create label
			label = new Label(); 
			label.AutoSize = true; 
			label.Text = "Select side on which tabs are placed"; 
			label.Location = new Point(5, group.Bottom + 5); 
			featurePanel.ContentPanel.Controls.Add(label); 

			// Create radio button
			RadioButton leftRadio = new RadioButton(); 
			leftRadio.AutoSize = true; 
			leftRadio.Text = "Left"; 
			leftRadio.Location = new Point(5, label.Bottom + 5); 
			// Placement radios are added straight to ContentPanel, so they form a group of their
			// own, apart from the two panels above.
			leftRadio.CheckedChanged += new System.EventHandler(TabControl_Feature_TabStrip_Placement_CheckedChanged); 
			leftRadio.Tag = "TABCONTROL_RADIO_TABSTRIP_PLACEMENT_LEFT"; 
			featurePanel.ContentPanel.Controls.Add(leftRadio); 

			// Create radio button
			RadioButton topRadio = new RadioButton(); 
			// Top is the default. It is set before subscribing, so no event is raised.
			topRadio.Checked = true; 
			topRadio.AutoSize = true; 
			topRadio.Text = "Top"; 
			topRadio.Location = new Point(5, leftRadio.Bottom + 5); 
			topRadio.CheckedChanged += new System.EventHandler(TabControl_Feature_TabStrip_Placement_CheckedChanged); 
			topRadio.Tag = "TABCONTROL_RADIO_TABSTRIP_PLACEMENT_TOP"; 
			featurePanel.ContentPanel.Controls.Add(topRadio); 

			// Create radio button
			RadioButton rightRadio = new RadioButton(); 
			rightRadio.AutoSize = true; 
			rightRadio.Text = "Right"; 
			rightRadio.Location = new Point(5, topRadio.Bottom + 5); 
			rightRadio.CheckedChanged += new System.EventHandler(TabControl_Feature_TabStrip_Placement_CheckedChanged); 
			rightRadio.Tag = "TABCONTROL_RADIO_TABSTRIP_PLACEMENT_RIGHT"; 
			featurePanel.ContentPanel.Controls.Add(rightRadio); 

			// Create radio button
			RadioButton bottomRadio = new RadioButton(); 
			bottomRadio.AutoSize = true; 
			bottomRadio.Text = "Bottom"; 
			bottomRadio.Location = new Point(5, rightRadio.Bottom + 5); 
			// Bottom is the last control in the stack.
			bottomRadio.CheckedChanged += new System.EventHandler(TabControl_Feature_TabStrip_Placement_CheckedChanged); 
			bottomRadio.Tag = "TABCONTROL_RADIO_TABSTRIP_PLACEMENT_BOTTOM"; 
			featurePanel.ContentPanel.Controls.Add(bottomRadio); 
		}

		#endregion
		#endregion
		#endregion
	}
}
