/*
 * Builds the borderless 800x600 main window: a feature list beside a content area that holds a
 * sample tab control, a feature panel and a help strip.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Containers;

using QuickStart.Controls.Style;
using QuickStart.Controls;
using QuickStart.Properties;
using LidorSystems.IntegralUI.Lists.Style;


namespace QuickStart
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			LidorSystems.IntegralUI.Style.ControlColorStyle controlColorStyle1 = new LidorSystems.IntegralUI.Style.ControlColorStyle();
			LidorSystems.IntegralUI.Style.ControlFormatStyle controlFormatStyle1 = new LidorSystems.IntegralUI.Style.ControlFormatStyle();
			LidorSystems.IntegralUI.Style.BorderCornerShape borderCornerShape1 = new LidorSystems.IntegralUI.Style.BorderCornerShape();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			LidorSystems.IntegralUI.Style.ControlColorStyle controlColorStyle2 = new LidorSystems.IntegralUI.Style.ControlColorStyle();
			LidorSystems.IntegralUI.Style.ControlFormatStyle controlFormatStyle2 = new LidorSystems.IntegralUI.Style.ControlFormatStyle();
			LidorSystems.IntegralUI.Style.BorderCornerShape borderCornerShape2 = new LidorSystems.IntegralUI.Style.BorderCornerShape();
			LidorSystems.IntegralUI.Style.ControlColorStyle controlColorStyle3 = new LidorSystems.IntegralUI.Style.ControlColorStyle();
			LidorSystems.IntegralUI.Style.ControlFormatStyle controlFormatStyle3 = new LidorSystems.IntegralUI.Style.ControlFormatStyle();
			LidorSystems.IntegralUI.Style.BorderCornerShape borderCornerShape3 = new LidorSystems.IntegralUI.Style.BorderCornerShape();
			LidorSystems.IntegralUI.Lists.Style.NumberedListControlColorStyle numberedListControlColorStyle1 = new LidorSystems.IntegralUI.Lists.Style.NumberedListControlColorStyle();
			LidorSystems.IntegralUI.Lists.Style.NumberedListControlFormatStyle numberedListControlFormatStyle1 = new LidorSystems.IntegralUI.Lists.Style.NumberedListControlFormatStyle();
			LidorSystems.IntegralUI.Style.ControlColorStyle listBarLiteColorStyle1 = new LidorSystems.IntegralUI.Style.ControlColorStyle();
			QuickStart.Controls.Style.NavigatorGroupLiteFormatStyle navigatorGroupLiteFormatStyle1 = new QuickStart.Controls.Style.NavigatorGroupLiteFormatStyle();
			QuickStart.Controls.Style.NavigatorItemLiteColorStyle navigatorItemLiteColorStyle1 = new QuickStart.Controls.Style.NavigatorItemLiteColorStyle();
			QuickStart.Controls.Style.NavigatorItemLiteFormatStyle navigatorItemLiteFormatStyle1 = new QuickStart.Controls.Style.NavigatorItemLiteFormatStyle();
			QuickStart.Controls.Style.NavigatorGroupLiteColorStyle navigatorGroupLiteColorStyle1 = new QuickStart.Controls.Style.NavigatorGroupLiteColorStyle();
			QuickStart.Controls.Style.NavigatorItemLiteColorStyle navigatorItemLiteColorStyle2 = new QuickStart.Controls.Style.NavigatorItemLiteColorStyle();
			QuickStart.Controls.Style.NavigatorGroupLiteColorStyle navigatorGroupLiteColorStyle2 = new QuickStart.Controls.Style.NavigatorGroupLiteColorStyle();
			QuickStart.Controls.Style.NavigatorItemLiteColorStyle navigatorItemLiteColorStyle3 = new QuickStart.Controls.Style.NavigatorItemLiteColorStyle();
			this.mainContentPanel = new System.Windows.Forms.Panel();
			this.modificationPanel = new System.Windows.Forms.Panel();
			this.controlPanel = new LidorSystems.IntegralUI.Controls.Panel();
			this.controlPanelTitle = new System.Windows.Forms.Label();
			this.sampleTabControl = new LidorSystems.IntegralUI.Containers.TabControl();
			this.imgButtons = new System.Windows.Forms.ImageList(this.components);
			this.tabPage2 = new LidorSystems.IntegralUI.Containers.TabPage();
			this.tabPage1 = new LidorSystems.IntegralUI.Containers.TabPage();
			this.listIcons = new System.Windows.Forms.ImageList(this.components);
			this.splitVertical = new System.Windows.Forms.Splitter();
			this.featurePanel = new LidorSystems.IntegralUI.Controls.Panel();
			this.splitHorizontal = new System.Windows.Forms.Splitter();
			this.helpPanel = new System.Windows.Forms.Panel();
			this.featureHelp = new QuickStart.Controls.RichContentControlLite();
			this.featureList = new QuickStart.Controls.ListBarLite();
			this.mainContentPanel.SuspendLayout();
			this.modificationPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.controlPanel)).BeginInit();
			this.controlPanel.ContentPanel.SuspendLayout();
			this.controlPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sampleTabControl)).BeginInit();
			this.sampleTabControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.featurePanel)).BeginInit();
			this.featurePanel.SuspendLayout();
			this.helpPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.featureHelp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.featureList)).BeginInit();
			this.SuspendLayout();
			// 
			// mainContentPanel
			// 
			this.mainContentPanel.BackColor = System.Drawing.Color.Transparent;
			this.mainContentPanel.Controls.Add(this.modificationPanel);
			this.mainContentPanel.Controls.Add(this.splitHorizontal);
			this.mainContentPanel.Controls.Add(this.helpPanel);
			this.mainContentPanel.Location = new System.Drawing.Point(298, 80);
			this.mainContentPanel.Name = "mainContentPanel";
			this.mainContentPanel.Size = new System.Drawing.Size(338, 248);
			this.mainContentPanel.TabIndex = 0;
			// 
			// modificationPanel
			// 
			this.modificationPanel.BackColor = System.Drawing.Color.Transparent;
			this.modificationPanel.Controls.Add(this.controlPanel);
			this.modificationPanel.Controls.Add(this.splitVertical);
			this.modificationPanel.Controls.Add(this.featurePanel);
			this.modificationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.modificationPanel.Location = new System.Drawing.Point(0, 0);
			this.modificationPanel.Name = "modificationPanel";
			this.modificationPanel.Size = new System.Drawing.Size(338, 177);
			this.modificationPanel.TabIndex = 3;
			// 
			// controlPanel
			// 
			controlColorStyle1.BorderColor = System.Drawing.Color.Black;
			this.controlPanel.ColorStyle = controlColorStyle1;
			this.controlPanel.ContentPanel.Controls.Add(this.controlPanelTitle);
			this.controlPanel.ContentPanel.Controls.Add(this.sampleTabControl);
			this.controlPanel.ContentPanel.Location = new System.Drawing.Point(3, 3);
			this.controlPanel.ContentPanel.Name = "ContentPanel";
			this.controlPanel.ContentPanel.Size = new System.Drawing.Size(195, 171);
			this.controlPanel.ContentPanel.TabIndex = 0;
			this.controlPanel.ContentPanel.TextBounds = ((System.Drawing.RectangleF)(resources.GetObject("controlPanel.ContentPanel.TextBounds")));
			this.controlPanel.ContentPanel.TextSize = new System.Drawing.SizeF(0F, 0F);
			this.controlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			controlFormatStyle1.BorderCornerRadius = 7;
			borderCornerShape1.BottomLeft = LidorSystems.IntegralUI.Style.CornerShape.Round;
			borderCornerShape1.BottomRight = LidorSystems.IntegralUI.Style.CornerShape.Round;
			borderCornerShape1.TopRight = LidorSystems.IntegralUI.Style.CornerShape.Round;
			controlFormatStyle1.BorderCornerShape = borderCornerShape1;
			this.controlPanel.FormatStyle = controlFormatStyle1;
			this.controlPanel.Location = new System.Drawing.Point(0, 0);
			this.controlPanel.Name = "controlPanel";
			this.controlPanel.Size = new System.Drawing.Size(201, 177);
			this.controlPanel.TabIndex = 2;
			this.controlPanel.Text = "panel1";
			// 
			// controlPanelTitle
			// 
			this.controlPanelTitle.AutoSize = true;
			this.controlPanelTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.controlPanelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.controlPanelTitle.Location = new System.Drawing.Point(0, 0);
			this.controlPanelTitle.Name = "controlPanelTitle";
			this.controlPanelTitle.Size = new System.Drawing.Size(146, 17);
			this.controlPanelTitle.TabIndex = 3;
			this.controlPanelTitle.Text = "Sample TabControl";
			// 
			// sampleTabControl
			// 
			this.sampleTabControl.ButtonImageList = this.imgButtons;
			this.sampleTabControl.Controls.Add(this.tabPage2);
			this.sampleTabControl.Controls.Add(this.tabPage1);
			this.sampleTabControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.sampleTabControl.ImageIndex = 1;
			this.sampleTabControl.ImageList = this.listIcons;
			this.sampleTabControl.Location = new System.Drawing.Point(8, 25);
			this.sampleTabControl.Name = "sampleTabControl";
			this.sampleTabControl.Pages.AddRange(new object[] {
            this.tabPage1,
            this.tabPage2});
			this.sampleTabControl.ScrollPos = new System.Drawing.Point(0, 0);
			this.sampleTabControl.SelectedImageIndex = 2;
			this.sampleTabControl.SelectedPage = this.tabPage2;
			this.sampleTabControl.Size = new System.Drawing.Size(174, 138);
			this.sampleTabControl.SupressCallBack = false;
			this.sampleTabControl.TabIndex = 2;
			this.sampleTabControl.Text = "tabControl1";
			this.sampleTabControl.ToolImageList = this.listIcons;
			// 
			// imgButtons
			// 
			this.imgButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgButtons.ImageStream")));
			this.imgButtons.TransparentColor = System.Drawing.Color.Transparent;
			this.imgButtons.Images.SetKeyName(0, "close.ico");
			this.imgButtons.Images.SetKeyName(1, "sign11.ico");
			this.imgButtons.Images.SetKeyName(2, "sign10.ico");
			this.imgButtons.Images.SetKeyName(3, "sign8.ico");
			this.imgButtons.Images.SetKeyName(4, "sign4.ico");
			this.imgButtons.Images.SetKeyName(5, "sign3.ico");
			this.imgButtons.Images.SetKeyName(6, "sign1.ico");
			this.imgButtons.Images.SetKeyName(7, "shield_important.ico");
			this.imgButtons.Images.SetKeyName(8, "shield_question.ico");
			this.imgButtons.Images.SetKeyName(9, "sign12.ico");
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new System.Drawing.Point(3, 25);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.ParentPage = null;
			this.tabPage2.Size = new System.Drawing.Size(168, 110);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "tabPage2";
			this.tabPage2.TextBounds = ((System.Drawing.RectangleF)(resources.GetObject("tabPage2.TextBounds")));
			this.tabPage2.TextSize = new System.Drawing.SizeF(52.17301F, 13.8252F);
			// 
			// tabPage1
			// 
			this.tabPage1.Location = new System.Drawing.Point(3, 25);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.ParentPage = null;
			this.tabPage1.Size = new System.Drawing.Size(168, 110);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.TextBounds = ((System.Drawing.RectangleF)(resources.GetObject("tabPage1.TextBounds")));
			this.tabPage1.TextSize = new System.Drawing.SizeF(52.17301F, 13.8252F);
			// 
			// listIcons
			// 
			this.listIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("listIcons.ImageStream")));
			this.listIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.listIcons.Images.SetKeyName(0, "output.ico");
			this.listIcons.Images.SetKeyName(1, "home.ico");
			this.listIcons.Images.SetKeyName(2, "help.ico");
			this.listIcons.Images.SetKeyName(3, "notebook.ico");
			this.listIcons.Images.SetKeyName(4, "music_play.ico");
			this.listIcons.Images.SetKeyName(5, "world.ico");
			this.listIcons.Images.SetKeyName(6, "tools.ico");
			this.listIcons.Images.SetKeyName(7, "mail.ico");
			this.listIcons.Images.SetKeyName(8, "performance_explorer.ico");
			this.listIcons.Images.SetKeyName(9, "customer.ico");
			this.listIcons.Images.SetKeyName(10, "server_explorer.ico");
			this.listIcons.Images.SetKeyName(11, "favorites.ico");
			// 
			// splitVertical
			// 
			this.splitVertical.BackColor = System.Drawing.SystemColors.Control;
			this.splitVertical.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitVertical.Location = new System.Drawing.Point(201, 0);
			this.splitVertical.Name = "splitVertical";
			this.splitVertical.Size = new System.Drawing.Size(7, 177);
			this.splitVertical.TabIndex = 3;
			this.splitVertical.TabStop = false;
			// 
			// featurePanel
			// 
			controlColorStyle2.BorderColor = System.Drawing.Color.Black;
			this.featurePanel.ColorStyle = controlColorStyle2;
			this.featurePanel.ContentPanel.Location = new System.Drawing.Point(3, 3);
			this.featurePanel.ContentPanel.Name = "ContentPanel";
			this.featurePanel.ContentPanel.Size = new System.Drawing.Size(124, 171);
			this.featurePanel.ContentPanel.TabIndex = 0;
			this.featurePanel.ContentPanel.TextBounds = ((System.Drawing.RectangleF)(resources.GetObject("featurePanel.ContentPanel.TextBounds")));
			this.featurePanel.ContentPanel.TextSize = new System.Drawing.SizeF(0F, 0F);
			this.featurePanel.Dock = System.Windows.Forms.DockStyle.Right;
			controlFormatStyle2.BorderCornerRadius = 7;
			borderCornerShape2.BottomLeft = LidorSystems.IntegralUI.Style.CornerShape.Round;
			borderCornerShape2.BottomRight = LidorSystems.IntegralUI.Style.CornerShape.Round;
			borderCornerShape2.TopLeft = LidorSystems.IntegralUI.Style.CornerShape.Round;
			controlFormatStyle2.BorderCornerShape = borderCornerShape2;
			this.featurePanel.FormatStyle = controlFormatStyle2;
			this.featurePanel.Location = new System.Drawing.Point(208, 0);
			this.featurePanel.Name = "featurePanel";
			this.featurePanel.Size = new System.Drawing.Size(130, 177);
			this.featurePanel.TabIndex = 4;
			this.featurePanel.Text = "panel1";
			// 
			// splitHorizontal
			// 
			this.splitHorizontal.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitHorizontal.Location = new System.Drawing.Point(0, 177);
			this.splitHorizontal.Name = "splitHorizontal";
			this.splitHorizontal.Size = new System.Drawing.Size(338, 7);
			this.splitHorizontal.TabIndex = 2;
			this.splitHorizontal.TabStop = false;
			// 
			// helpPanel
			// 
			this.helpPanel.BackColor = System.Drawing.Color.Transparent;
			this.helpPanel.Controls.Add(this.featureHelp);
			this.helpPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.helpPanel.Location = new System.Drawing.Point(0, 184);
			this.helpPanel.Name = "helpPanel";
			this.helpPanel.Size = new System.Drawing.Size(338, 64);
			this.helpPanel.TabIndex = 1;
			// 
			// featureHelp
			// 
			this.featureHelp.AllowThemeExtend = true;
			this.featureHelp.BackColor = System.Drawing.Color.Transparent;
			controlColorStyle3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			controlColorStyle3.BackFadeColor = System.Drawing.Color.White;
			controlColorStyle3.BorderColor = System.Drawing.Color.Black;
			this.featureHelp.ColorStyle = controlColorStyle3;
			this.featureHelp.ContentPanel.BackColor = System.Drawing.Color.Transparent;
			this.featureHelp.ContentPanel.Location = new System.Drawing.Point(3, 3);
			this.featureHelp.ContentPanel.Name = "";
			this.featureHelp.ContentPanel.Size = new System.Drawing.Size(332, 56);
			this.featureHelp.ContentPanel.TabIndex = 1;
			this.featureHelp.ContentPanel.TabStop = false;
			this.featureHelp.Dock = System.Windows.Forms.DockStyle.Fill;
			borderCornerShape3.TopLeft = LidorSystems.IntegralUI.Style.CornerShape.Round;
			borderCornerShape3.TopRight = LidorSystems.IntegralUI.Style.CornerShape.Round;
			controlFormatStyle3.BorderCornerShape = borderCornerShape3;
			this.featureHelp.FormatStyle = controlFormatStyle3;
			this.featureHelp.Location = new System.Drawing.Point(0, 0);
			this.featureHelp.Name = "featureHelp";
			numberedListControlColorStyle1.BackColor = System.Drawing.Color.Azure;
			numberedListControlColorStyle1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(206)), ((System.Byte)(206)));
			this.featureHelp.NavigatorColorStyle = numberedListControlColorStyle1;
			numberedListControlFormatStyle1.BorderVisibility = LidorSystems.IntegralUI.Style.BorderVisibility.None;
			this.featureHelp.NavigatorFormatStyle = numberedListControlFormatStyle1;
			this.featureHelp.ScrollBarUseTheme = true;
			this.featureHelp.ShowNavigationPanel = false;
			this.featureHelp.Size = new System.Drawing.Size(338, 64);
			this.featureHelp.TabIndex = 2;
			this.featureHelp.Text = "richContentControlLite1";
			// 
			// featureList
			// 
			this.featureList.BackColor = System.Drawing.Color.Transparent;
			listBarLiteColorStyle1.BackColor = System.Drawing.Color.White;
			listBarLiteColorStyle1.BackFadeColor = System.Drawing.Color.White;
			listBarLiteColorStyle1.BorderColor = System.Drawing.Color.Black;
			listBarLiteColorStyle1.FocusFrameColor = System.Drawing.Color.Transparent;
			this.featureList.ColorStyle = listBarLiteColorStyle1;
			this.featureList.ContentPanel.Location = new System.Drawing.Point(3, 3);
			this.featureList.ContentPanel.Name = "";
			this.featureList.ContentPanel.Size = new System.Drawing.Size(202, 242);
			this.featureList.ContentPanel.TabIndex = 0;
			this.featureList.ContentPanel.TextBounds = ((System.Drawing.RectangleF)(resources.GetObject("featureList.ContentPanel.TextBounds")));
			this.featureList.ContentPanel.TextSize = new System.Drawing.SizeF(0F, 0F);
			this.featureList.Cursor = System.Windows.Forms.Cursors.Hand;
			this.featureList.ExpandMode = QuickStart.Controls.NavigatorExpandMode.One;
			navigatorGroupLiteFormatStyle1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.featureList.GroupFormatStyle = navigatorGroupLiteFormatStyle1;
			navigatorItemLiteColorStyle1.BackColor = System.Drawing.Color.Transparent;
			navigatorItemLiteColorStyle1.BackFadeColor = System.Drawing.Color.Transparent;
			navigatorItemLiteColorStyle1.BorderColor = System.Drawing.Color.Transparent;
			navigatorItemLiteColorStyle1.TextColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(13)), ((System.Byte)(13)));
			this.featureList.HoverItemStyle = navigatorItemLiteColorStyle1;
			navigatorItemLiteFormatStyle1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.featureList.ItemFormatStyle = navigatorItemLiteFormatStyle1;
			this.featureList.Location = new System.Drawing.Point(82, 80);
			this.featureList.Name = "featureList";
			navigatorGroupLiteColorStyle1.BorderColor = System.Drawing.Color.Transparent;
			navigatorGroupLiteColorStyle1.HeaderBackImage = ((System.Drawing.Image)(resources.GetObject("navigatorGroupLiteColorStyle1.HeaderBackImage")));
			navigatorGroupLiteColorStyle1.HeaderBorderColor = System.Drawing.Color.Black;
			navigatorGroupLiteColorStyle1.TextColor = System.Drawing.Color.White;
			this.featureList.NormalGroupStyle = navigatorGroupLiteColorStyle1;
			navigatorItemLiteColorStyle2.BackColor = System.Drawing.Color.Transparent;
			navigatorItemLiteColorStyle2.BackFadeColor = System.Drawing.Color.Transparent;
			navigatorItemLiteColorStyle2.BorderColor = System.Drawing.Color.Transparent;
			navigatorItemLiteColorStyle2.SeparatorColor = System.Drawing.Color.DarkRed;
			this.featureList.NormalItemStyle = navigatorItemLiteColorStyle2;
			navigatorGroupLiteColorStyle2.BackColor = System.Drawing.Color.White;
			navigatorGroupLiteColorStyle2.BackFadeColor = System.Drawing.Color.White;
			navigatorGroupLiteColorStyle2.BorderColor = System.Drawing.Color.Transparent;
			navigatorGroupLiteColorStyle2.HeaderBackImage = ((System.Drawing.Image)(resources.GetObject("navigatorGroupLiteColorStyle2.HeaderBackImage")));
			navigatorGroupLiteColorStyle2.HeaderBorderColor = System.Drawing.Color.Black;
			navigatorGroupLiteColorStyle2.TextColor = System.Drawing.Color.White;
			this.featureList.SelectedGroupStyle = navigatorGroupLiteColorStyle2;
			navigatorItemLiteColorStyle3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(13)), ((System.Byte)(13)));
			navigatorItemLiteColorStyle3.BackFadeColor = System.Drawing.Color.White;
			navigatorItemLiteColorStyle3.BorderColor = System.Drawing.Color.Black;
			navigatorItemLiteColorStyle3.FillStyle = LidorSystems.IntegralUI.Style.FillStyle.HighlightAll;
			navigatorItemLiteColorStyle3.TextColor = System.Drawing.Color.White;
			this.featureList.SelectedItemStyle = navigatorItemLiteColorStyle3;
			this.featureList.Size = new System.Drawing.Size(208, 248);
			this.featureList.TabIndex = 1;
			this.featureList.Text = "listBarLite1";
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.featureList);
			this.Controls.Add(this.mainContentPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "2 | 2";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
			this.DoubleClick += new System.EventHandler(this.MainForm_DoubleClick);
			this.Click += new System.EventHandler(this.MainForm_Click);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
			this.MouseLeave += new System.EventHandler(this.MainForm_MouseLeave);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
			this.LocationChanged += new System.EventHandler(this.MainForm_LocationChanged);
			this.mainContentPanel.ResumeLayout(false);
			this.modificationPanel.ResumeLayout(false);
			this.controlPanel.ContentPanel.ResumeLayout(false);
			this.controlPanel.ContentPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.controlPanel)).EndInit();
			this.controlPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sampleTabControl)).EndInit();
			this.sampleTabControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.featurePanel)).EndInit();
			this.featurePanel.ResumeLayout(false);
			this.helpPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.featureHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.featureList)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
