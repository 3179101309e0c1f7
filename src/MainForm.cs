/*
 * MainForm paints its own header, with a title, a close cross and a minimize bar, and lets the
 * user drag the window by pressing and moving the mouse anywhere on the form. It hosts a feature
 * list and a sample tab control. Picking a feature clears the option panel and the help pages,
 * then calls a pair of init methods for that feature. The constructor works out the header,
 * content and button rectangles once from the client area. It shows an IntroForm over the content
 * area, and introStep then decides what OnPaint draws there. Tab control events are logged to a
 * ListView that is found by its string Tag in the feature panel.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.IsolatedStorage;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;

using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Containers;
using LidorSystems.IntegralUI.Controls;

using QuickStart.Controls;
using QuickStart.Controls.Style;

using TabControl = LidorSystems.IntegralUI.Containers.TabControl;
using TabPage = LidorSystems.IntegralUI.Containers.TabPage;

#endregion

namespace QuickStart
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Variables

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel mainContentPanel;
        private System.Windows.Forms.Panel modificationPanel;
        private System.Windows.Forms.Splitter splitVertical;
        private System.Windows.Forms.Splitter splitHorizontal;
        private System.Windows.Forms.Panel helpPanel;
        /// <summary>
        /// Feature navigator; featureList_AfterSelect reads the TagString of the selected item to
        /// pick which sample to build.
        /// </summary>
        private ListBarLite featureList;
        /// <summary>
        /// The tab control being demonstrated. Its events are wired once in TabControl_LoadEvents,
        /// and its size follows the content panel of controlPanel.
        /// </summary>
        private TabControl sampleTabControl;
        private LidorSystems.IntegralUI.Controls.Panel controlPanel;
        /// <summary>
        /// The ContentPanel of this panel holds the option controls for the current feature, each
        /// found by its string Tag through GetControlByID, GetControlValue and
        /// sampleTabControl_SelectedPageChanged.
        /// </summary>
        private LidorSystems.IntegralUI.Controls.Panel featurePanel;
        private System.Windows.Forms.Label controlPanelTitle;
        private TabPage tabPage2;
        private TabPage tabPage1;
        private RichContentControlLite featureHelp;

        private string assemblyFullPath = Application.ExecutablePath;
        private ImageList listIcons, imgButtons;

        private NavigatorItemLiteColorStyle headerItemColorStyle;
        private NavigatorItemLiteFormatStyle headerItemFormatStyle;
        private NavigatorItemLiteFormatStyle secondHeaderItemFormatStyle;
        private NavigatorItemLiteColorStyle childItemHoverColorStyle;
        private NavigatorItemLiteColorStyle childItemSelectedColorStyle;
        private NavigatorItemLiteFormatStyle childItemFormatStyle;
        private NavigatorItemLiteFormatStyle secondChildItemFormatStyle;

        /// <summary>
        /// Drag state. dragRect is Rectangle.Empty whenever no press is in progress, and
        /// isWindowMoving turns true only after a left-button move leaves dragRect.
        /// </summary>
        private bool isWindowMoving = false;
        /// <summary>
        /// TagString of the last feature that was set up. It starts empty, so the first selection
        /// with a non-empty tag counts as a change and clears the panels.
        /// </summary>
        private string currentFeature = string.Empty;
        private Rectangle dragRect = Rectangle.Empty;
        private Point startMovePos = Point.Empty;
        private Point currentMovePos = Point.Empty;

        /// <summary>
        /// Set in the constructor from the client area at that time. They are used for painting,
        /// for hit testing and for placing the intro form.
        /// </summary>
        private Rectangle headerRect = Rectangle.Empty;
        private Rectangle contentRect = Rectangle.Empty;
        /// <summary>
        /// Float rectangles for the two header glyphs. The mouse handlers hit-test them with
        /// Contains, passing the client Point, which converts to PointF.
        /// </summary>
        private RectangleF closeButtonRect = RectangleF.Empty;
        private RectangleF minButtonRect = RectangleF.Empty;

        /// <summary>
        /// Overlay form owned by this form. MainForm_LocationChanged keeps it over contentRect.
        /// </summary>
        private IntroForm introForm;
        /// <summary>
        /// Read by OnPaint: below 1 draws the intro image in the content area, above 1 draws the
        /// header icon and title, and exactly 1 draws neither.
        /// </summary>
        private int introStep = 0;
    
        /// <summary>
        /// Set by MainForm_MouseMove, cleared by MainForm_MouseLeave, and read by OnPaint to draw
        /// the glyph under the pointer in black instead of white.
        /// </summary>
        private bool closeButtonHovered = false;
        private bool minButtonHovered = false;

        #endregion

        public MainForm()
        {
            // Runs first so that the controls used below exist before their bounds and events are
            // set.
            InitializeComponent();

            // UserPaint with AllPaintingInWmPaint and DoubleBuffer sends all drawing through
            // OnPaint into an off-screen buffer. This keeps the header from flickering, since it
            // is invalidated on every mouse move.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);


            this.Text = "IntegralUI TabControl for .NET WinForms - Quick Start";

            // For a client area of (0,0,800,600), the header becomes (2,2,796,24): a 2-pixel
            // inset, then clipped to 24 pixels high.
            headerRect = this.ClientRectangle;
            headerRect.Inflate(-2, -2);
            headerRect.Height = 24;

            // With that header, Inflate(-6,-6) gives Y 8, and the glyph becomes 12x12. X = 2 + 796
            // - 12 - 8 = 778 and Y = 7, so the cross ends 8 pixels short of the header's right
            // edge.
            closeButtonRect = headerRect;
            closeButtonRect.Inflate(-6, -6);
            closeButtonRect.Width = 12;
            closeButtonRect.Height = 12;
            closeButtonRect.X = headerRect.X + headerRect.Width - closeButtonRect.Width - 8;
            closeButtonRect.Y -= 1;

            // Placed one glyph width plus an 8-pixel gap to the left of the close cross; in the
            // example X = 778 - 12 - 8 = 758, with the same Y of 7.
            minButtonRect = headerRect;
            minButtonRect.Inflate(-6, -6);
            minButtonRect.Width = 12;
            minButtonRect.Height = 12;
            minButtonRect.X = closeButtonRect.X - minButtonRect.Width - 8;
            minButtonRect.Y -= 1;

            // Same 2-pixel inset, then shifted below the header: for 800x600 this gives
            // (2,26,796,572).
            contentRect = this.ClientRectangle;
            contentRect.Inflate(-2, -2);
            contentRect.Y += headerRect.Height;
            contentRect.Height -= headerRect.Height;

            // Hidden at start; the intro form covers the content area instead.
            featureList.Hide();
            mainContentPanel.Hide();

            // Each splitter draws its grip centred in its client area, so a resize has to repaint
            // the whole splitter; spliter_SizeChanged does this.
            splitHorizontal.Paint += new PaintEventHandler(splitHorizontal_Paint);
            splitHorizontal.SizeChanged += new EventHandler(spliter_SizeChanged);

            splitVertical.Paint += new PaintEventHandler(splitVertical_Paint);
            splitVertical.SizeChanged += new EventHandler(spliter_SizeChanged);

            // Owned by this form, so it is shown in front of it. Bounds are converted to screen
            // coordinates because a top-level form is placed on the screen, not in this form's
            // client area.
            introForm = new IntroForm();
            introForm.Owner = this;
            introForm.BackColor = Color.White;
            introForm.Bounds = this.RectangleToScreen(contentRect);
            introForm.HandleDestroyed += new EventHandler(introForm_HandleDestroyed);
            introForm.Click += new EventHandler(introForm_Click);           
            introForm.Show();

            // The list is 200 pixels wide with a 4-pixel margin. In the 800x600 example it is
            // (6,30,200,564), and the content panel starts at 206 + 4 = 210 with width 796 - 200 -
            // 12 = 584, ending 4 pixels inside contentRect.
            featureList.Bounds = new Rectangle(contentRect.X + 4, contentRect.Y + 4, 200, contentRect.Height - 8);
            mainContentPanel.Bounds = new Rectangle(featureList.Right + 4, featureList.Top, contentRect.Width - featureList.Width - 12, featureList.Height);
            
            // The location is set only here, 8 pixels below the title; after this the SizeChanged
            // handler updates only the size, using the same formula.
            controlPanel.SizeChanged += new EventHandler(controlPanel_SizeChanged);

            sampleTabControl.Bounds = new Rectangle(8, controlPanelTitle.Bottom + 8, 
                controlPanel.ContentPanel.Width - 16, controlPanel.ContentPanel.Height - controlPanelTitle.Height - 16);
            
            featurePanel.Width = 250;
            helpPanel.Height = 150;

            // Wired once for the form's lifetime; switching features does not re-subscribe.
            TabControl_LoadEvents();
        }

        #region Methods

        /// <summary>
        /// Keeps an 8-pixel margin on each side and below the title. For a content panel of 500x400
        /// and a title 20 high, the size becomes 484x364.
        /// </summary>
        private void controlPanel_SizeChanged(object sender, EventArgs e)
        {
            sampleTabControl.Size = new Size(controlPanel.ContentPanel.Width - 16, 
                controlPanel.ContentPanel.Height - controlPanelTitle.Height - 16);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Width and height are reduced by 1 because DrawRectangle covers one pixel past the
            // rectangle's width and height, which would fall outside the client area.
            Rectangle r = this.ClientRectangle;
            r.Width -= 1;
            r.Height -= 1;
            e.Graphics.FillRectangle(Brushes.Black, this.ClientRectangle);          
            
            // The 2-pixel pen straddles the path, so shrinking by another pixel keeps the whole
            // border inside.
            r.Inflate(-1, -1);
            Pen p = new Pen(Color.Black, 2);
            e.Graphics.DrawRectangle(p, r);
            p.Dispose();

            // The brush rectangle is 2 pixels larger than the filled area, so the gradient does
            // not wrap around and show the end colour at the edges.
            Rectangle tmpRc = headerRect;
            tmpRc.Inflate(2, 2);
            LinearGradientBrush lgb = new LinearGradientBrush(tmpRc, Color.Black, Color.FromArgb(198, 13, 13), LinearGradientMode.Horizontal);
            e.Graphics.FillRectangle(lgb, headerRect);
            lgb.Dispose();

            e.Graphics.DrawLine(Pens.Black, headerRect.X, headerRect.Y + headerRect.Height - 1, 
                headerRect.X + headerRect.Width, headerRect.Y + headerRect.Height - 1);

            // Antialiasing is left on for the rest of this paint, including the title text.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Pen pen = new Pen(Color.White, 2.5f);
            // The cross is the two diagonals of closeButtonRect.
            if (this.closeButtonHovered)
            {
                pen.Color = Color.Black;
            }
            e.Graphics.DrawLine(pen, closeButtonRect.X, closeButtonRect.Y,
                closeButtonRect.X + closeButtonRect.Width, closeButtonRect.Y + closeButtonRect.Height);
            e.Graphics.DrawLine(pen, closeButtonRect.X, closeButtonRect.Y + closeButtonRect.Height,
                closeButtonRect.X + closeButtonRect.Width, closeButtonRect.Y);           

            // Reset to white first, because the hover check above may have left the pen black.
            pen.Color = Color.White;
            if (minButtonHovered)
            {
                pen.Color = Color.Black;
            }
            // The minimize glyph is a single line along the bottom edge of minButtonRect.
            e.Graphics.DrawLine(pen, minButtonRect.X, minButtonRect.Y + minButtonRect.Height,
                minButtonRect.X + minButtonRect.Width, minButtonRect.Y + minButtonRect.Height);
            pen.Dispose();
            
            // Example: a 400x300 image in a content rectangle of (2,26,796,572) is drawn at X = 2
            // + (796 - 400) / 2 = 200 and Y = 26 + (572 - 300) / 2 = 162. If the resource is not
            // found, nothing is drawn.
            if (introStep < 1)
            {
                Image tmpImg = GetBitmapFromResource("TABCONTROL_INTRO");
                if (tmpImg != null)
                {
                    e.Graphics.DrawImage(tmpImg, new Rectangle(contentRect.X + (contentRect.Width - tmpImg.Width) / 2, 
                        contentRect.Y + (contentRect.Height - tmpImg.Height) / 2, tmpImg.Width, tmpImg.Height));
                }
            }
            else if (introStep > 1)
            {
                // The title rectangle starts 3 pixels below the top of the header. When the icon
                // loads, the text moves right by the icon width plus 4 pixels.
                RectangleF tmpRect = headerRect;
                tmpRect.Y += 3;

                Image tmpImg = GetBitmapFromResource("TABCONTROL_ICON");
                if (tmpImg != null)
                {
                    e.Graphics.DrawImage(tmpImg, headerRect.X + 2, headerRect.Y + 3);
                    tmpRect.X += tmpImg.Width + 4;
                    tmpRect.Width -= tmpImg.Width + 4;
                }

                // A new font is created and disposed on each paint, so nothing is held between
                // paints.
                Font tmpFont = new Font("Tahoma", 10, FontStyle.Bold);
                e.Graphics.DrawString(this.Text, tmpFont, Brushes.White, tmpRect);
                tmpFont.Dispose();
            }
        }

        /// <summary>
        /// Returns an identity colour matrix whose alpha factor is alpha / 255, for use with
        /// ImageAttributes.SetColorMatrix. An alpha of 255 keeps the image opaque, 0 makes it
        /// invisible, and 128 scales alpha by about 0.502.
        /// </summary>
        public static ColorMatrix MakeTransparentImage(int alpha)
        {
            ColorMatrix cMatrix = new ColorMatrix();
            cMatrix.Matrix00 = 1.0f;
            cMatrix.Matrix11 = 1.0f;
            cMatrix.Matrix22 = 1.0f;
            cMatrix.Matrix33 = alpha / 255.0f;
            cMatrix.Matrix44 = 1.0f;
            return cMatrix;
        }

        /// <summary>
        /// Builds a closed rounded-rectangle outline clockwise, starting after the top-left corner:
        /// a straight edge and then a corner arc for each side. A positive correction grows the
        /// rectangle on all sides; zero or negative leaves it unchanged. A radius of 0 is raised to
        /// 1 so that every arc has a non-zero size. For (0,0,100,40) with radius 5, the top edge
        /// runs from 5 to 95 and the first arc sits in (90,0,10,10), starting at 270 degrees.
        /// </summary>
        private GraphicsPath GetDrawingPath(RectangleF rect, int cornerRadius, float correction)
        {
            GraphicsPath gPath = new GraphicsPath();
            if (correction > 0)
            {
                rect.Inflate(correction, correction);
            }

            if (cornerRadius == 0)
            {
                cornerRadius = 1;
            }

            int diam = 2 * cornerRadius;

            gPath.AddLine(rect.X + cornerRadius, rect.Y, rect.X + rect.Width - cornerRadius, rect.Y);
            gPath.AddArc(rect.X + rect.Width - diam, rect.Y, diam, diam, 270.0F, 90.0F);

            gPath.AddLine(rect.X + rect.Width, rect.Y + cornerRadius,
                          rect.X + rect.Width, rect.Y + rect.Height - cornerRadius);
            gPath.AddArc(rect.X + rect.Width - diam, rect.Y + rect.Height - diam,
                         diam, diam, 0.0F, 90.0F);

            gPath.AddLine(rect.X + rect.Width - cornerRadius, rect.Y + rect.Height,
                          rect.X + cornerRadius, rect.Y + rect.Height);
            gPath.AddArc(rect.X, rect.Y + rect.Height - diam, diam, diam, 90.0F, 90.0F);

            gPath.AddLine(rect.X, rect.Y + rect.Height - cornerRadius,
                          rect.X, rect.Y + cornerRadius);
            gPath.AddArc(rect.X, rect.Y, diam, diam, 180.0F, 90.0F);

            return gPath;
        }

        /// <summary>
        /// Fills the splitter with a top-to-bottom gradient, then draws a grip of 9 dot pairs
        /// across its centre.
        /// </summary>
        private void splitHorizontal_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rc = splitHorizontal.ClientRectangle;
            RectangleF tmpRc = rc;
            tmpRc.Inflate(1, 1);
            LinearGradientBrush lgb = new LinearGradientBrush(tmpRc, Color.FromArgb(64, 64, 64), Color.Black, LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(lgb, rc);
            lgb.Dispose();

            // Dots are drawn with default smoothing so the 2x2 squares stay sharp; the caller's
            // mode is restored afterwards.
            SmoothingMode prevSmoothingMode = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = SmoothingMode.Default;

            SolidBrush sBrush1 = new SolidBrush(Color.White);
            SolidBrush sBrush2 = new SolidBrush(Color.FromArgb(96, Color.White));

            // The grip is about 32 pixels wide and centred by integer division; the Y set here is
            // overwritten inside the loop.
            RectangleF pointRc = new RectangleF((rc.X + (rc.Width - 32) / 2), rc.Y + 2, 2, 2);

            // Each pass draws a faint dot at Y+3, then a white dot 1 pixel left at Y+2, then steps
            // 5 to the right, a net move of 4 per pair. For a width of 400, the faint dots land at
            // 184, 188, ... 216.
            for (int i = 0; i < 9; i++)
            {
                pointRc.Y = rc.Y + 3;
                e.Graphics.FillRectangle(sBrush2, pointRc);

                pointRc.X -= 1;
                pointRc.Y = rc.Y + 2;
                e.Graphics.FillRectangle(sBrush1, pointRc);

                pointRc.X += 5F;
            }

            e.Graphics.SmoothingMode = prevSmoothingMode;

            sBrush1.Dispose();
            sBrush2.Dispose();
        }

        /// <summary>
        /// The same grip turned sideways: a left-to-right gradient and 9 dot pairs stacked down the
        /// centre, each pair offset 1 pixel upward.
        /// </summary>
        private void splitVertical_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rc = splitVertical.ClientRectangle;
            RectangleF tmpRc = rc;
            tmpRc.Inflate(1, 1);
            LinearGradientBrush lgb = new LinearGradientBrush(tmpRc, Color.FromArgb(64, 64, 64), Color.Black, LinearGradientMode.Horizontal);
            e.Graphics.FillRectangle(lgb, rc);
            lgb.Dispose();

            SmoothingMode prevSmoothingMode = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = SmoothingMode.Default;

            SolidBrush sBrush1 = new SolidBrush(Color.White);
            SolidBrush sBrush2 = new SolidBrush(Color.FromArgb(96, Color.White));

            // Centred vertically by integer division of (height - 32); the X set here is
            // overwritten inside the loop.
            RectangleF pointRc = new RectangleF(rc.X + 2, rc.Y + (rc.Height - 32) / 2, 2, 2);

            for (int i = 0; i < 9; i++)
            {
                pointRc.X = rc.X + 3;
                e.Graphics.FillRectangle(sBrush2, pointRc);

                pointRc.X = rc.X + 2;
                pointRc.Y -= 1;
                e.Graphics.FillRectangle(sBrush1, pointRc);

                pointRc.Y += 5F;
            }

            e.Graphics.SmoothingMode = prevSmoothingMode;

            sBrush1.Dispose();
            sBrush2.Dispose();
        }

        /// <summary>
        /// Only NavigatorItemLite objects are handled. The panels are cleared and TabControl_Reset
        /// is called only when the tag differs from currentFeature, but the switch below runs on
        /// every selection.
        /// </summary>
        private void featureList_AfterSelect(object sender, ObjectEventArgs e)
        {
            if (e.Object is NavigatorItemLite)
            {
                string strData = (e.Object as NavigatorItemLite).TagString;
                bool changed = (currentFeature != strData);

                if (changed)
                {
                    // The old option controls and help pages are removed before currentFeature is
                    // updated, so GetControlByID finds nothing until the new feature adds
                    // controls.
                    featurePanel.ContentPanel.Controls.Clear();
                    currentFeature = strData;

                    featureHelp.ShowNavigationPanel = false;
                    featureHelp.Pages.Clear();

                    TabControl_Reset();
                }

                // For a known tag, the feature init runs before the help init. An unknown or null
                // tag matches no case and leaves the cleared panels empty.
                switch (strData)
                {
                    case "TABCONTROL_FEATURE_DRAGDROP":
                        TabControl_InitFeature_DragDrop();
                        TabControl_InitHelp_DragDrop();
                        break;

                    case "TABCONTROL_FEATURE_EFFECTS_FADING":
                        TabControl_InitFeature_Effects_Fading();
                        TabControl_InitHelp_Effects_Fading();
                        break;

                    case "TABCONTROL_FEATURE_EVENTS":
                        TabControl_InitFeature_Events();
                        TabControl_InitHelp_Events();
                        break;

                    case "TABCONTROL_FEATURE_RIGHT_TO_LEFT":
                        TabControl_InitFeature_RightToLeft();
                        TabControl_InitHelp_RightToLeft();
                        break;    

                    case "TABCONTROL_FEATURE_TAB_APPEARANCE":
                        TabControl_InitFeature_Tab_Appearance();
                        TabControl_InitHelp_Tab_Appearance();
                        break;

                    case "TABCONTROL_FEATURE_TAB_BUTTONS_APEARANCE":
                        TabControl_InitFeature_Tab_Buttons_Appearance();
                        TabControl_InitHelp_Tab_Buttons_Appearance();
                        break;

                    case "TABCONTROL_FEATURE_TAB_BUTTONS_BEHAVIOR":
                        TabControl_InitFeature_Tab_Buttons_Behavior();
                        TabControl_InitHelp_Tab_Buttons_Behavior();
                        break;

                    case "TABCONTROL_FEATURE_TAB_CONTENT_ORIENTATION":
                        TabControl_InitFeature_Tab_Content_Orientation();
                        TabControl_InitHelp_Tab_Content_Orientation();
                        break;

                    case "TABCONTROL_FEATURE_TAB_DISPLAY":
                        TabControl_InitFeature_Tab_Display();
                        TabControl_InitHelp_Tab_Display();
                        break;

                    case "TABCONTROL_FEATURE_TAB_HIERARCHY":
                        TabControl_InitFeature_Tab_Hierarchy();
                        TabControl_InitHelp_Tab_Hierarchy();
                        break;
                                                        
                    case "TABCONTROL_FEATURE_TAB_RICHCONTENT":
                        TabControl_InitFeature_Tab_RichContent();
                        TabControl_InitHelp_Tab_RichContent();
                        break;

                    case "TABCONTROL_FEATURE_TAB_SPACING":
                        TabControl_InitFeature_Tab_Spacing();
                        TabControl_InitHelp_Tab_Spacing();
                        break;

                    case "TABCONTROL_FEATURE_TAB_SHAPE":
                        TabControl_InitFeature_TabShape();
                        TabControl_InitHelp_TabShape();
                        break;

                    case "TABCONTROL_FEATURE_TAB_TOOLTIPS":
                        TabControl_InitFeature_Tooltips();
                        TabControl_InitHelp_Tooltips();
                        break;

                    case "TABCONTROL_FEATURE_TABSTRIP_APPEARANCE":
                        TabControl_InitFeature_TabStrip_Appearance();
                        TabControl_InitHelp_TabStrip_Appearance();
                        break;

                    case "TABCONTROL_FEATURE_TABSTRIP_BUTTONS":
                        TabControl_InitFeature_TabStrip_Buttons();
                        TabControl_InitHelp_TabStrip_Buttons();
                        break;

                    case "TABCONTROL_FEATURE_TABSTRIP_PLACEMENT":
                        TabControl_InitFeature_TabStrip_Placement();
                        TabControl_InitHelp_TabStrip_Placement();
                        break;

                    case "TABCONTROL_FEATURE_TOOLBAR_APPEARANCE":
                        TabControl_InitFeature_Toolbar_Appearance();
                        TabControl_InitHelp_Toolbar_Appearance();
                        break;

                    case "TABCONTROL_FEATURE_TOOLBAR_ITEMS":
                        TabControl_InitFeature_Toolbar_Items();
                        TabControl_InitHelp_Toolbar_Items();
                        break;

                    case "TABCONTROL_FEATURE_THEMES":
                        TabControl_InitFeature_Themes();
                        TabControl_InitHelp_Themes();
                        break;

                    case "TABCONTROL_FEATURE_WATERMARK":
                        TabControl_InitFeature_Watermark();
                        TabControl_InitHelp_Watermark();
                        break;
                }
            }
        }

        /// <summary>
        /// The glyphs are checked before drag setup. Since they do not overlap (758 to 770 and 778
        /// to 790 in the example), at most one of them acts.
        /// </summary>
        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (minButtonRect.Contains(e.Location))
            {
                WindowState = FormWindowState.Minimized;
            }
            else if (closeButtonRect.Contains(e.Location))
            {
                this.Close();
            }

            isWindowMoving = false;

            if (e.Button == MouseButtons.Left)
            {
                // A drag-size box is centred on the press point; for a press at (100,10) and a 4x4
                // drag size, it is (98,8,4,4). Moves that stay inside it do not move the window.
                dragRect = new Rectangle(new Point(e.X - SystemInformation.DragSize.Width / 2,
                    e.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
                // Kept in client coordinates. Because the window follows the pointer, the pointer
                // stays near this client point while dragging.
                startMovePos = e.Location;
                currentMovePos = e.Location;
            }
        }

        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            // Hover is worked out again on every move, and the header is invalidated each time so
            // the glyph colours follow the pointer.
            minButtonHovered = false;
            closeButtonHovered = false;

            if (minButtonRect.Contains(e.Location))
            {
                minButtonHovered = true;
            }
            else if (closeButtonRect.Contains(e.Location))
            {
                closeButtonHovered = true;
            }

            this.Invalidate(headerRect);
 
            if (e.Button == MouseButtons.Left)
            {
                if (!isWindowMoving)
                {
                    // The Empty check keeps a left-button move with no press on this form from
                    // starting a drag.
                    if (dragRect != Rectangle.Empty && !dragRect.Contains(e.Location))
                    {
                        isWindowMoving = true;
                    }
                }

                if (isWindowMoving)
                {
                    // startMovePos is not updated: after the form moves, the pointer's client
                    // position returns to the start point. For a start of (100,10) and a move to
                    // (110,15), the form shifts by (10,5).
                    currentMovePos = e.Location;
                    this.Location = new Point(
                        this.Location.X + currentMovePos.X - startMovePos.X,
                        this.Location.Y + currentMovePos.Y - startMovePos.Y);
                }
            }
        }

        /// <summary>
        /// The offset of the release point, if it moved since the last move, is applied, and all
        /// drag state is cleared so the next move without a press does not drag.
        /// </summary>
        private void MainForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (isWindowMoving)
            {
                this.Location = new Point(
                    this.Location.X + e.X - startMovePos.X,
                    this.Location.Y + e.Y - startMovePos.Y);
            }

            isWindowMoving = false;
            dragRect = Rectangle.Empty;
            startMovePos = Point.Empty;
            currentMovePos = Point.Empty;
        }

        /// <summary>
        /// The hover flags are cleared and the header is repainted without the highlight.
        /// </summary>
        private void MainForm_MouseLeave(object sender, EventArgs e)
        {
            this.closeButtonHovered = false;
            this.minButtonHovered = false;
            this.Invalidate(headerRect);
        }

        /// <summary>
        /// Only clicks in the content area start the intro; clicks on the header are left to the
        /// glyphs and to dragging.
        /// </summary>
        private void MainForm_Click(object sender, System.EventArgs e)
        {
            if (this.contentRect.Contains(this.PointToClient(Control.MousePosition)))
            {
                this.StartIntro();
            }
        }

        private void MainForm_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.contentRect.Contains(this.PointToClient(Control.MousePosition)))
            {
                this.StartIntro();
            }
        }

        /// <summary>
        /// Moves the intro overlay with the form during a drag, converting contentRect's corner to
        /// screen coordinates.
        /// </summary>
        private void MainForm_LocationChanged(object sender, System.EventArgs e)
        {
            if (this.introForm != null)
            {
                this.introForm.Location = this.PointToScreen(this.contentRect.Location);
            }
        }

        /// <summary>
        /// Invalidates the whole splitter, not just the newly exposed strip, so the grip is redrawn
        /// at its new centre.
        /// </summary>
        private void spliter_SizeChanged(object sender, System.EventArgs e)
        {
            Splitter spliter = (Splitter)sender;
            spliter.Invalidate();
        }

        #endregion

        #region TabControl Samples

        /// <summary>
        /// Each event gets one handler. Calling this a second time would attach every handler
        /// again, and each event would then be logged twice.
        /// </summary>
        private void TabControl_LoadEvents()
        {
            this.sampleTabControl.DoubleClick += new EventHandler(sampleTabControl_DoubleClick);
            this.sampleTabControl.PageAdded += new ObjectEventHandler(sampleTabControl_PageAdded);
            this.sampleTabControl.PageAdding += new ObjectCancelEventHandler(sampleTabControl_PageAdding);
            this.sampleTabControl.PageClosed += new ObjectEventHandler(sampleTabControl_PageClosed);
            this.sampleTabControl.PageClosing += new ObjectCancelEventHandler(sampleTabControl_PageClosing);
            this.sampleTabControl.PageRemoved += new ObjectEventHandler(sampleTabControl_PageRemoved);
            this.sampleTabControl.PageRemoving += new ObjectCancelEventHandler(sampleTabControl_PageRemoving);
            this.sampleTabControl.ScrollPosChanged += new EventHandler(sampleTabControl_ScrollPosChanged);
            this.sampleTabControl.SelectedPageChanged += new ObjectEventHandler(sampleTabControl_SelectedPageChanged);
            this.sampleTabControl.SelectedPageChanging += new ObjectCancelEventHandler(sampleTabControl_SelectedPageChanging);
            this.sampleTabControl.TabButtonAdded += new ObjectEventHandler(sampleTabControl_TabButtonAdded);
            this.sampleTabControl.TabButtonAdding += new ObjectCancelEventHandler(sampleTabControl_TabButtonAdding);
            this.sampleTabControl.TabButtonClicked += new ObjectClickEventHandler(sampleTabControl_TabButtonClicked);
            this.sampleTabControl.TabButtonClicking += new ObjectCancelClickEventHandler(sampleTabControl_TabButtonClicking);
            this.sampleTabControl.TabButtonRemoved += new ObjectEventHandler(sampleTabControl_TabButtonRemoved);
            this.sampleTabControl.TabButtonRemoving += new ObjectCancelEventHandler(sampleTabControl_TabButtonRemoving);
            this.sampleTabControl.TabMouseHover += new ObjectEventHandler(sampleTabControl_TabMouseHover);
            this.sampleTabControl.ToolItemAdded += new ObjectEventHandler(sampleTabControl_ToolItemAdded);
            this.sampleTabControl.ToolItemAdding += new ObjectCancelEventHandler(sampleTabControl_ToolItemAdding);
            this.sampleTabControl.ToolItemClicked += new ObjectClickEventHandler(sampleTabControl_ToolItemClicked);
            this.sampleTabControl.ToolItemClicking += new ObjectCancelClickEventHandler(sampleTabControl_ToolItemClicking);
            this.sampleTabControl.ToolItemRemoved += new ObjectEventHandler(sampleTabControl_ToolItemRemoved);
            this.sampleTabControl.ToolItemRemoving += new ObjectCancelEventHandler(sampleTabControl_ToolItemRemoving);
            this.sampleTabControl.ContentObjectClicked += new ObjectClickEventHandler(sampleTabControl_ContentObjectClicked);
        }

        /// <summary>
        /// Searches only the top-level controls of the feature panel, not their children, and
        /// returns the first whose string Tag equals ctrlID, or null if none does.
        /// </summary>
        private Control GetControlByID(string ctrlID)
        {
            foreach (Control c in featurePanel.ContentPanel.Controls)
            {
                if (c.Tag is string && (string)c.Tag == ctrlID)
                {
                    return c;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a value only for the tooltip TextBox. Any other ID gives null, even when a
        /// control with that tag exists.
        /// </summary>
        private object GetControlValue(string ctrlID)
        {
            foreach (Control c in featurePanel.ContentPanel.Controls)
            {
                if (c.Tag is string && (string)c.Tag == ctrlID)
                {
                    switch (ctrlID)
                    {
                        case "TABCONTROL_TEXT_TOOLTIP":
                            return (c as TextBox).Text;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Does nothing when the current feature has no control tagged as the event list. Otherwise
        /// it adds a row with the event name and the object's text, and selects that row.
        /// </summary>
        private void UpdateEventLog(string eventName, string objName)
        {
            Control listViewCtrl = GetControlByID("TABCONTROL_LISTVIEW_EVENTS");
            if (listViewCtrl != null && listViewCtrl is ListView)
            {
                ListView lv = (ListView)listViewCtrl;
                ListViewItem item = new ListViewItem(new string[] { eventName, objName });
                lv.Items.Add(item);
                item.Selected = true;
            }
        }

        /// <summary>
        /// Acts only in the hierarchy feature. It hit-tests the page under the cursor in tab
        /// control coordinates, toggles its Expanded state, and gives the TreeNode kept in the
        /// page's Tag the same state.
        /// </summary>
        private void sampleTabControl_DoubleClick(object sender, EventArgs e)
        {
            if (currentFeature == "TABCONTROL_FEATURE_TAB_HIERARCHY")
            {
                Point cursorPos = sampleTabControl.PointToClient(Control.MousePosition);
                TabPage page = sampleTabControl.GetPageAt(cursorPos);
                if (page != null)
                {
                    page.Expanded = !page.Expanded;
                    if (page.Tag != null && page.Tag is TreeNode)
                    {
                        if (page.Expanded)
                        {
                            (page.Tag as TreeNode).Expand();
                        }
                        else
                        {
                            (page.Tag as TreeNode).Collapse();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After logging, walks the feature panel's tagged controls and refills each known one from
        /// the newly selected page. Controls without a string Tag, or with another tag, are left as
        /// they are.
        /// </summary>
        private void sampleTabControl_SelectedPageChanged(object sender, ObjectEventArgs e)
        {
            if (e.Object is TabPage)
            {
                TabPage page = (TabPage)e.Object;

                UpdateEventLog("SelectedPageChanged", page.Text);

                string tmpTag = string.Empty;

                foreach (Control child in featurePanel.ContentPanel.Controls)
                {
                    if (child.Tag is string)
                    {
                        tmpTag = (string)child.Tag;

                        switch (tmpTag)
                        {
                            case "TABCONTROL_LABEL_PAGE":
                                (child as Label).Text = page.Text;
                                break;

                            case "TABCONTROL_TEXT_TOOLTIP":
                                (child as TextBox).Text = page.ToolTip;
                                break;

                            case "TABCONTROL_PROPGRID_WATERMARK":
                                (child as PropertyGrid).SelectedObject = page.WatermarkImage;
                                break;

                            // When the page has no rich content (null or empty), a prompt is shown
                            // instead of an empty box.
                            case "TABCONTROL_TEXT_TAB_RICHCONTENT_HTML":
                                if (string.IsNullOrEmpty(page.TabContent))
                                {
                                    (child as TextBox).Text = "For this page tab rich content is not yet determined. Click on one of three choices above, to see HTML generated content.";
                                }
                                else
                                {
                                    (child as TextBox).Text = page.TabContent;
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The Adding event can be cancelled, but this handler only logs, so the page is still
        /// added and PageAdded follows.
        /// </summary>
        private void sampleTabControl_PageAdding(object sender, ObjectCancelEventArgs e)
        {
            if (e.Object is TabPage)
            {
                TabPage p = (TabPage)e.Object;
                UpdateEventLog("PageAdding", p.Text);
            }
        }

        private void sampleTabControl_PageAdded(object sender, ObjectEventArgs e)
        {
            if (e.Object is TabPage)
            {
                TabPage p = (TabPage)e.Object;
                UpdateEventLog("PageAdded", p.Text);
            }
        }
        
        #endregion
    }
}
