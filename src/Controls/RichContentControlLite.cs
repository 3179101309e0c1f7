using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.IO;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Collections;
using LidorSystems.IntegralUI.Containers;
using LidorSystems.IntegralUI.Controls;
using LidorSystems.IntegralUI.Controls.Style;
using LidorSystems.IntegralUI.Drawing;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Lists.Style;
using LidorSystems.IntegralUI.Style;
using QuickStart.Controls.Collections;

namespace QuickStart.Controls
{
	/// <summary>
	/// Summary description for RichContentControlLite.
	/// </summary>
	[DefaultProperty("Pages")]
	internal class RichContentControlLite : ControlBase
	{
		#region fields #################################################################

		/// <summary>
		/// Padding applied to the content of the control.
		/// </summary>
		private Padding contentPadding = new Padding(2);

		private bool _scrollBarUseTheme = false;

		/// <summary>
		/// Rendering style for scroll bars.
		/// </summary>
		private VisualStyle _scrollBarVisualStyle = VisualStyle.Vista;

		/// <summary>
		/// Navigation panel control.
		/// </summary>
		private NumberedListControl _navigatorControl = null;

		/// <summary>
		/// Scrollable panel holding the content.
		/// </summary>
		private InnerPanel _contentPanel = null;

		/// <summary>
		/// Gets or sets the object collection used to store content objects parsed from XML.
		/// </summary>
		private ContentObjectCollection _contentObjects = null;

		/// <summary>
		/// Remembers the actual state of the control's navigator panel.
		/// </summary>
		private bool _showNavigationPanel = true;

		/// <summary>
		/// The color style of the navigator control in its actual state.
		/// </summary>
		private NumberedListControlColorStyle currentNavigatorColorStyle;

		protected ContentObject _contentStructure;

		private ImageList _imageList = null;

		private RichContentPageLiteCollection _pages = null;

		private RichContentPageLite _selectedPage = null;

		/// <summary>
		/// Size of control's client area.
		/// </summary>
		protected Size listSize = Size.Empty;

		/// <summary>
		/// Rectangle of the panel's client area.
		/// </summary>
		private Rectangle panelClientRect = Rectangle.Empty;

		/// <summary>
		/// Rectangle of the navigation panel.
		/// </summary>
		private Rectangle navigationPanelRect = Rectangle.Empty;

		/// <summary>
		/// Size of navigation panel.
		/// </summary>
		private Size navigationPanelSize = new Size(24, 24);

		private bool _scrollable = true;

		private bool isVScrollVisible = false;

		private bool _showVerticalScroll = true;

		private bool _wordWrap = true;

		protected bool scrollInProcess = false;

		/// <summary>
		/// Remembers the position of the vertical scrollbar.
		/// </summary>
		protected Point scrollPos = Point.Empty ;

		/// <summary>
		/// Scrolls the control vertically.
		/// </summary>
		protected LidorSystems.IntegralUI.Controls.ScrollBar vScroll;

		// Drawing styles for the scroll bars in different states.
		private ScrollBarStyle _disabledScrollBarStyle;
		private ScrollBarStyle _hoverScrollBarStyle;
		private ScrollBarStyle _normalScrollBarStyle;
		private ScrollBarStyle _selectedScrollBarStyle;
		#endregion

		#region events #################################################################

		/// <summary>
		/// Event raised after a new page is added to the control.
		/// </summary>
		public event ObjectEventHandler PageAdded;

		/// <summary>
		/// Event raised before a new page will be added to the control.
		/// </summary>
		public event ObjectCancelEventHandler PageAdding;

		/// <summary>
		/// Event raised after a page is removed from the control.
		/// </summary>
		public event ObjectEventHandler PageRemoved;

		/// <summary>
		/// Event raised before a page will be removed from the control.
		/// </summary>
		public event ObjectCancelEventHandler PageRemoving;

		/// <summary>
		/// Event raised after a new page is selected in the control.
		/// </summary>
		public event ObjectEventHandler SelectedPageChanged;

		/// <summary>
		/// Event raised before a new page is selected in the control.
		/// </summary>
		public event ObjectCancelEventHandler SelectedPageChanging;

		#endregion

		#region constructor & destructor ###############################################

		/// <summary>
		/// Default constructor.
		/// </summary>
		public RichContentControlLite()
		{
			Initialize();
		}

		/// <summary>
		/// Overloaded constructor.
		/// </summary>
		/// <param name="design"><c>true</c> if the control is created within a designer;
		/// otherwise <c>false</c></param>
		protected RichContentControlLite(bool design) : base(design)
		{
			Initialize();
		}

		#endregion

		#region methods #################################################################

		/// <summary>
		/// Initializes the control.
		/// </summary>
		private void Initialize()
		{
			// Initialize the color style for the navigator control.
			currentNavigatorColorStyle = new NumberedListControlColorStyle();

			// Initialize default styles for scroll bars in different states.
			DisabledScrollBarStyle = new ScrollBarStyle();
			HoverScrollBarStyle = new ScrollBarStyle();
			NormalScrollBarStyle = new ScrollBarStyle();
			SelectedScrollBarStyle = new ScrollBarStyle();

			vScroll = new LidorSystems.IntegralUI.Controls.ScrollBar();
			vScroll.Scroll += new EventHandler(vScroll_Scroll);
			vScroll.EndScroll += new EventHandler(OnEndScroll);
			vScroll.ValueChanged += new EventHandler(vScroll_ValueChanged);
			vScroll.VisibleChanged += new EventHandler(vScroll_VisibleChanged);
			Controls.Add(vScroll);
			
			// Create content object collection.
			_contentObjects = new ContentObjectCollection(this);

			// Create root content object, which stores content pages.
			_contentStructure = new ContentObject();
			
			// Create page collection used to store content pages.
			_pages = new RichContentPageLiteCollection(this);
			_pages.Adding += new ObjectCollectionCancelEventHandler(OnPageCollectionAdding);
			_pages.Added += new ObjectCollectionEventHandler(this.OnPageCollectionAdded);
			_pages.Cleared += new EventHandler(this.OnPageCollectionCleared);
			_pages.Removing += new ObjectCollectionCancelEventHandler(OnPageCollectionRemoving);
			_pages.Removed += new ObjectCollectionEventHandler(this.OnPageCollectionRemoved);

			// Create a scrollable placeholder for content objects.
			_contentPanel = new InnerPanel();
			_contentPanel.TabStop = false;
			Controls.Add(_contentPanel);

			// Subscribe to content panel events.
			LoadContentPanelEvents();
		}

		/// <summary>
		/// Processes changes of the navigator control.
		/// </summary>
		private void _navigatorControl_SelectedIndexChanged(object sender, ObjectEventArgs e)
		{
			int index = _navigatorControl.SelectedIndex;
			// Indexes outside the page range, including -1 for no selection, leave the selected
			// page unchanged.
			if(index >= 0 && index < Pages.Count)
			{
				SelectedPage = Pages[index];
			}
		}

		/// <summary>
		/// Called when the control itself or one of its contained components is being disposed.
		/// </summary>
		/// <param name="disposing">A val ue indicating whether the resources are being
		/// disposed explicitly or as a result of garbage collection. If <B>true</B>, managed resources
		/// should be disposed in addition to unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// Unsubscribe from scroll bar style events.
			if(_disabledScrollBarStyle != null)
				_disabledScrollBarStyle.StyleChanged -= new StyleEventHandler(this.OnScrollBarStyleChanged);
			if(_hoverScrollBarStyle != null)
				_hoverScrollBarStyle.StyleChanged -= new StyleEventHandler(this.OnScrollBarStyleChanged);
			if(_normalScrollBarStyle != null)
				_normalScrollBarStyle.StyleChanged -= new StyleEventHandler(this.OnScrollBarStyleChanged);
			if(_selectedScrollBarStyle != null)
				_selectedScrollBarStyle.StyleChanged -= new StyleEventHandler(this.OnScrollBarStyleChanged);

			// Unsubscribe from vertical scroll bar events.
			if(vScroll != null)
			{
				vScroll.Scroll -= new EventHandler(vScroll_Scroll);
				vScroll.EndScroll -= new EventHandler(OnEndScroll);
				vScroll.ValueChanged -= new EventHandler(vScroll_ValueChanged);
				vScroll.VisibleChanged -= new EventHandler(vScroll_VisibleChanged);
			}

			// Unsubscribe from pages events.
			if(_pages != null)
			{
				_pages.Adding -= new ObjectCollectionCancelEventHandler(OnPageCollectionAdding);
				_pages.Added -= new ObjectCollectionEventHandler(this.OnPageCollectionAdded);
				_pages.Cleared -= new EventHandler(this.OnPageCollectionCleared);
				_pages.Removing -= new ObjectCollectionCancelEventHandler(OnPageCollectionRemoving);
				_pages.Removed -= new ObjectCollectionEventHandler(this.OnPageCollectionRemoved);
			}

			base.Dispose(disposing);
		}
		
		#endregion

		#region properties ##############################################################

		/// <summary>
		/// Gets or sets the <see cref="ImageList"/> object containing the
		/// images for Control control. 
		/// </summary>
		/// <remarks>There is no need to set this value when the
		/// <code>ImageList</code> property is defined. Leave it default
		/// (<c>null</c>) to search for images within current project.
		/// </remarks>
		/// <value>The collection of images available to the control.</value>
		[DefaultValue(null), Category ("Appearance"),
		 Description("Defines the image list for contained objects in the control.")]
		public ImageList ImageList
		{
			get
			{
				return _imageList;
			}
			set
			{
				if(_imageList != value)
				{
					_imageList = value;
					UpdateLayout();
				}
			}
		}

		/// <summary>
		/// Gets or sets an enumeration that determines the renderer of the scrollbar.
		/// </summary>
		/// <value>An enumeration of type <see cref="VisualStyle"/> which determines
		/// the renderer of the scrollbar.</value>
		[DefaultValue(VisualStyle.Vista), Category("Appearance"),
		 Description("Gets or sets an enumeration that determines the renderer of the scrollbar.")]
		public VisualStyle ScrollBarVisualStyle
		{
			get
			{
				return _scrollBarVisualStyle;
			}
			set
			{
				_scrollBarVisualStyle = value;
				if(vScroll != null)
					vScroll.VisualStyle = value;
			}
		}

		/// <summary>
		/// Determines whether the scrollbar will render according to current
		/// system theme and color scheme.
		/// </summary>
		/// <value>Set to <c>true</code> to render according to current system theme and
		/// color scheme; otherwise <c>false</c>.</value>
		[DefaultValue(false), Category("Appearance"), 
		 Description("Determines whether the scrollbar will render according to current system theme and color scheme.")]
		public bool ScrollBarUseTheme
		{
			get
			{
				return _scrollBarUseTheme;
			}
			set
			{
				_scrollBarUseTheme = value;
				if(vScroll != null)
					vScroll.UseTheme = value;
			}
		}

		/// <summary>
		/// Determines whether navigation panel is visible or not.
		/// </summary>
		/// <value>Set to <c>true</c> to show navigation panel; otherwise <c>false</c>.</value>
		[DefaultValue(true), Category("Appearance"),
		 Description("Determines whether navigation panel is visible or not.")]
		public bool ShowNavigationPanel
		{
			get
			{
				return _showNavigationPanel;
			}
			set
			{
				if(_showNavigationPanel != value)
				{
					_showNavigationPanel = value;
					UpdateLayout();
				}
			}
		}

		/// <summary>
		/// Gets or sets an enumeration that determines the renderer of the control.
		/// </summary>
		/// <value>An enumeration of type <see cref="VisualStyle"/> which determines
		/// the renderer of the control.</value>
		[Description("Gets or sets an enumeration that determines the renderer of the control.")]
		public override VisualStyle VisualStyle
		{
			get
			{
				return base.VisualStyle;
			}
			set
			{
				if(base.VisualStyle != value)
				{
					if(NumberedListControl != null)
						NumberedListControl.VisualStyle = value;

					// This will indirectly update the current object style in the base class.
					base.VisualStyle = value;
				}
			}
		}

		/// <summary>
		/// Determines whether the control will render according to current
		/// system theme and color scheme.
		/// </summary>
		/// <value>Set to <c>true</code> to render according to current system theme and
		/// color scheme; otherwise <c>false</c>.</value>
		[Description("Determines whether the control will render according to current system theme and color scheme.")]
		public override bool UseTheme
		{
			get
			{
				return base.UseTheme;
			}
			set
			{
				if(NumberedListControl != null)
					NumberedListControl.UseTheme = value;

				// This will indirectly update the current object style in the base class.
				base.UseTheme = value;
			}
		}

		/// <summary>
		/// Gets the control's <see cref="InnerPanel"/> containing the content.
		/// </summary>
		/// <value>An object of type <see cref="InnerPanel"/> representing
		/// Control's inner usage panel.</value>
		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public InnerPanel ContentPanel
		{
			get
			{
				return _contentPanel;
			}
		}

		/// <summary>
		/// Gets the collection of content pages that are assigned to the control.
		/// </summary>
		/// <value>An object of type <see cref="RichContentPageLiteCollection"/> representing
		/// the collection of contained pages.</value>
		[Category("Behavior"), Description("Gets the collection of content pages that are assigned to the control."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RichContentPageLiteCollection Pages
		{
			get
			{
				return _pages;
			}
		}

		/// <summary>
		/// Gets or sets the currently selected page.
		/// </summary>
		/// <value>An object of type <see cref="RichContentPageLite"/> representing
		/// the control's selected page.</value>
		[Category("Behavior"),
		 Description("Gets or sets the currently selected page."),
		 DefaultValue(null),
		 Browsable(false)]
		public RichContentPageLite SelectedPage
		{
			get
			{
				return _selectedPage;
			}
			set
			{
				// The Changing event runs before anything changes. Cancelling it leaves the
				// selection, the navigator and the layout untouched.
				if(_selectedPage != value)
				{
					ObjectCancelEventArgs args = new ObjectCancelEventArgs(value);
					OnSelectedPageChanging(args);
					if(!args.Cancel)
					{
						_selectedPage = value;
						if(_selectedPage != null)
						{
							int selectedIndex = _selectedPage.Index;
							// The navigator is synced only when the page has a valid index within
							// the navigator's items. Setting the navigator index raises its
							// SelectedIndexChanged, which comes back here with the same page and
							// stops at the equality check.
							if(selectedIndex >= 0 && selectedIndex < NumberedListControl.Items.Count)
							{
								NumberedListControl.SelectedIndex = selectedIndex;
							}
						}
						UpdateLayout();
						OnSelectedPageChanged(new ObjectEventArgs(_selectedPage));
					}
				}
			}
		}

		/// <summary>
		/// Determines whether the content objects will be automatically divided in multiple lines.
		/// </summary>
		/// <value>Set to <c>true</c> to enable word wrapping in control's content; otherwise <c>false</c>. Default is <c>true</c>.</value>
		[Category("Behavior"), DefaultValue(true),
		 Description("Determines whether the content objects will be automatically divided in multiple lines.")]
		public bool WordWrap
		{
			get
			{
				return _wordWrap;
			}
			set
			{
				if(_wordWrap != value)
				{
					_wordWrap = value;
					UpdateLayout();
				}
			}
		}

		/// <summary>
		/// Determines how items are displayed in navigation panel.
		/// </summary>
		/// <value>An instance of <see cref="NumberedListControlDisplayMode"/> enumeration, determining
		/// how items are displayed in navigation panel.</value>
		[Category("Appearance"), DefaultValue(NumberedListControlDisplayMode.Manual),
		 Description("Determines how items are displayed in navigation panel.")]
		public NumberedListControlDisplayMode NavigatorDisplayMode
		{
			get
			{
				return NumberedListControl.DisplayMode;
			}
			set
			{
				NumberedListControl.DisplayMode = value;
			}
		}

		/// <summary>
		/// Gets or sets the fading effect used during hovering in navigation panel.
		/// </summary>
		/// <value>An enumeration of type <see cref="FadingEffect"/> which determines
		/// the custom fading effect used during hovering.</value>
		[Category("Appearance"), DefaultValue(FadingEffect.None),
		 Description("Gets or sets the fading effect used during hovering in navigation panel.")]
		public FadingEffect NavigatorFadingEffect
		{
			get
			{
				return NumberedListControl.FadingEffect;
			}
			set
			{
				NumberedListControl.FadingEffect = value;
			}
		}

		/// <summary>
		/// Gets or sets the speed of fading effect used during hovering in navigation panel.
		/// </summary>
		/// <value>An enumeration of type <see cref="FadingSpeed"/> which determines
		/// the custom fading speed used during hovering.</value>
		[Category("Appearance"), DefaultValue(FadingSpeed.Medium),
		 Description("Gets or sets the speed of fading effect used during hovering in navigation panel.")]
		public FadingSpeed NavigatorFadingSpeed
		{
			get
			{
				return NumberedListControl.FadingSpeed;
			}
			set
			{
				NumberedListControl.FadingSpeed = value;
			}
		}

		/// <summary>
		/// Gets or sets the spacing between items in navigation panel.
		/// </summary>
		/// <value>An <see cref="int"/> value determining
		/// the current spacing between items.</value>
		[Category("Appearance"), DefaultValue(5),
		 Description("Gets or sets the spacing between items in navigation panel.")]
		public int NavigatorItemSpacing
		{
			get
			{
				return NumberedListControl.ItemSpacing;
			}
			set
			{
				NumberedListControl.ItemSpacing = value;
			}
		}

		/// <summary>
		/// Determine whether navigation buttons are visible or not in navigation panel.
		/// </summary>
		/// <value>Set to <code>true</code> to show navigation buttons; otherwise <code>false</code> to hide buttons.</value>
		[Category("Appearance"), DefaultValue(true),
		 Description("Determine whether navigation buttons are visible or not in navigation panel.")]
		public bool ShowNavigationButtons
		{
			get
			{
				return NumberedListControl.ShowNavigationButtons;
			}
			set
			{
				NumberedListControl.ShowNavigationButtons = value;
			}
		}

		/// <summary>
		/// Determine whether separator line among items is visible or not in navigation panel.
		/// </summary>
		/// <value>Set to <code>true</code> to show separator line among items; otherwise <code>false</code> to hide def line.</value>
		[Category("Appearance"), DefaultValue(false),
		 Description("Determine whether separator line among items is visible or not in navigation panel.")]
		public bool ShowNavigatorItemSeparator
		{
			get
			{
				return NumberedListControl.ShowSeparator;
			}
			set
			{
				NumberedListControl.ShowSeparator = value;
			}
		}

		/// <summary>
		/// Gets the control's <see cref="NumberedListControl"/> navigator.
		/// </summary>
		/// <value>An object of type <see cref="NumberedListControl"/> representing the control's navigator.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		internal NumberedListControl NumberedListControl
		{
			get
			{
				// The navigator is created lazily on first access, and every navigator property
				// creates it. The default colours set here match SetNavigatorDefaultColorStyle.
				if(_navigatorControl == null)
				{
					_navigatorControl = new NumberedListControl();
					_navigatorControl.AllowThemeExtend = true;
					_navigatorControl.ColorStyle.BackColor = Color.Azure;
					_navigatorControl.ColorStyle.BorderColor = Color.FromArgb(206, 206, 206);
					_navigatorControl.FormatStyle.BorderVisibility = BorderVisibility.None;
					_navigatorControl.Size = navigationPanelSize;
					_navigatorControl.SelectedIndexChanged += new ObjectEventHandler(_navigatorControl_SelectedIndexChanged);
					_navigatorControl.TabStop = false;
					Controls.Add(_navigatorControl);
				}

				return _navigatorControl;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control displays scroll bars when they are needed.
		/// </summary>
		/// <value>Set to <c>true</c> to allow scrollin; otherwise set to <c>false</c>. Default is <c>true</c>.</value>
		[Category("Behavior"), Description("Gets or sets a value indicating whether the control displays scroll bars when they are needed."), DefaultValue(true)]
		public bool Scrollable
		{
			get
			{
				return _scrollable;
			}
			set
			{
				if(_scrollable != value)
				{
					_scrollable = value;
					UpdateLayout();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control displays vertical scroll bar when it is needed.
		/// </summary>
		/// <value>Set to <c>true</c> to allow vertical scrolling; otherwise set to <c>false</c>. Default is <c>true</c>.</value>
		[Category("Behavior"), Description("Gets or sets a value indicating whether the control displays vertical scroll bar when it is needed."), DefaultValue(true)]
		public bool ShowVerticalScroll
		{
			get
			{
				return _showVerticalScroll;
			}
			set
			{
				if(_showVerticalScroll != value)
				{
					_showVerticalScroll = value;
					UpdateLayout();
				}
			}
		}


		/// <summary>
		/// Gets or sets the drawing style of command buttons in navigation panel in disabled state.
		/// </summary>
		/// <value>An object of type <see cref="CommandButtonColorStyle"/> representing
		/// command button style in disabled state in navigation panel.</value>
		[Category("Navigator Style"), Description("Gets or sets the drawing style of command buttons in navigation panel in disabled state.")]
		public CommandButtonColorStyle DisabledNavigatorButtonStyle
		{
			get
			{
				return NumberedListControl.DisabledButtonStyle;
			}
			set
			{
				NumberedListControl.DisabledButtonStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the drawing style of command buttons in navigation panel in hover state.
		/// </summary>
		/// <value>An object of type <see cref="CommandButtonColorStyle"/> representing
		/// command button style in hover state in navigation panel.</value>
		[Category("Navigator Style"), Description("Gets or sets the drawing style of command buttons in navigation panel in hover state.")]
		public CommandButtonColorStyle HoverNavigatorButtonStyle
		{
			get
			{
				return NumberedListControl.HoverButtonStyle;
			}
			set
			{
				NumberedListControl.HoverButtonStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the drawing style of command buttons in navigation panel in normal state.
		/// </summary>
		/// <value>An object of type <see cref="CommandButtonColorStyle"/> representing
		/// command button style in normal state in navigation panel.</value>
		[Category("Navigator Style"), Description("Gets or sets the drawing style of command buttons in navigation panel in normal state.")]
		public CommandButtonColorStyle NormalNavigatorButtonStyle
		{
			get
			{
				return NumberedListControl.NormalButtonStyle;
			}
			set
			{
				NumberedListControl.NormalButtonStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the drawing style of command buttons in navigation panel in selected state.
		/// </summary>
		/// <value>An object of type <see cref="CommandButtonColorStyle"/> representing
		/// command button style in selected state in navigation panel.</value>
		[Category("Navigator Style"), Description("Gets or sets the drawing style of command buttons in navigation panel in selected state.")]
		public CommandButtonColorStyle SelectedNavigatorButtonStyle
		{
			get
			{
				return NumberedListControl.SelectedButtonStyle;
			}
			set
			{
				NumberedListControl.SelectedButtonStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the formatting style of command buttons in navigation panel.
		/// </summary>
		/// <value>An object of type <see cref="CommandButtonFormatStyle"/> representing
		/// command buttons' format style in navigation panel.</value>
		[Category("Navigator Style"), Description("Gets or sets the formatting style of command buttons in navigation panel.")]
		public CommandButtonFormatStyle NavigatorButtonFormatStyle
		{
			get
			{
				return NumberedListControl.ButtonFormatStyle;
			}
			set
			{
				NumberedListControl.ButtonFormatStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the drawing style of the navigation panel.
		/// </summary>
		/// <value>An object of type <see cref="NumberedListControlColorStyle"/> which
		/// represents style of the background and border of the navigation panel.</value>
		[Category("Navigator Style"), Description("Gets or sets the drawing style of the navigation panel.")]
		public NumberedListControlColorStyle NavigatorColorStyle
		{
			get
 			{
			  return NumberedListControl.ColorStyle;
 			}
 			set
 			{
				// A null style is ignored. Otherwise the change handler is moved from the old
				// style object to the new one, so edits to the old one no longer repaint this
				// control.
				if(value == null)
					return;

				if(NumberedListControl.ColorStyle != null)
					NumberedListControl.ColorStyle.StyleChanged -= new StyleEventHandler(OnNavigatorStyleChanged);
				NumberedListControl.ColorStyle = value;
				if(NumberedListControl.ColorStyle != null)
					NumberedListControl.ColorStyle.StyleChanged += new StyleEventHandler(OnNavigatorStyleChanged);
  		}
		}

		/// <summary>
		/// Gets or sets the format style of the navigation panel.
		/// </summary>
		/// <value>An object of type <see cref="NumberedListControlFormatStyle"/> which
		/// represents navigation panel style for corners, borders and padding.</value>
		[Category("Navigator Style"), Description("Gets or sets the format style of the navigation panel.")]
		public NumberedListControlFormatStyle NavigatorFormatStyle
		{
			get
 			{
			  return NumberedListControl.FormatStyle;
 			}
 			set
 			{
			  NumberedListControl.FormatStyle = value;
  		}
		}

		/// <summary>
		/// Gets or sets the drawing style of the disabled item in navigation panel.
		/// </summary>
		/// <value>An object of type <see cref="NumberedListControlItemColorStyle"/> representing
		/// the color style of disabled items in navigation panel.</value>
		[Category("Navigator Style"), Description("Gets or sets the drawing style of the disabled item in navigation panel.")]
		public NumberedListControlItemColorStyle DisabledNavigatorItemStyle
		{
			get
			{
				return NumberedListControl.DisabledItemStyle;
			}
			set
			{
				NumberedListControl.DisabledItemStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the drawing style of the hovered item in navigation panel.
		/// </summary>
		/// <value>An object of type <see cref="NumberedListControlItemColorStyle"/> representing
		/// the color style of hovered items in navigation panel.</value>
		[Category("Navigator Style"), Description("Gets or sets the drawing style of the hovered item in navigation panel.")]
		public NumberedListControlItemColorStyle HoverNavigatorItemStyle
		{
			get
			{
				return NumberedListControl.HoverItemStyle;
			}
			set
			{
				NumberedListControl.HoverItemStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the format style of the item in navigation panel.
		/// </summary>
		/// <value>An object of type <see cref="NumberedListControlItemFormatStyle"/> representing
		/// the format style of items in navigation panel.</value>
		[Category("Navigator Style"), Description("Gets or sets the format style of the item in navigation panel.")]
		public NumberedListControlItemFormatStyle NavigatorItemFormatStyle
		{
			get
			{
				return NumberedListControl.ItemFormatStyle;
			}
			set
			{
				NumberedListControl.ItemFormatStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the default drawing style of the item in navigation panel.
		/// </summary>
		/// <value>An object of type <see cref="NumberedListControlItemColorStyle"/> representing
		/// the color style of items in navigation panel.</value>
		[Category("Navigator Style"), Description("Gets or sets the default drawing style of the item in navigation panel.")]
		public NumberedListControlItemColorStyle NormalNavigatorItemStyle
		{
			get
			{
				return NumberedListControl.NormalItemStyle;
			}
			set
			{
				NumberedListControl.NormalItemStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the drawing style of selected item in navigation panel.
		/// </summary>
		/// <value>An object of type <see cref="NumberedListControlItemColorStyle"/> representing
		/// the color style of selected item in navigation panel.</value>
		[Category("Navigator Style"), Description("Gets or sets the drawing style of selected item in navigation panel.")]
		public NumberedListControlItemColorStyle SelectedNavigatorItemStyle
		{
			get
			{
				return NumberedListControl.SelectedItemStyle;
			}
			set
			{
				NumberedListControl.SelectedItemStyle = value;
			}
		}


		/// <summary>
		/// Gets or sets the drawing style of the scroll bars in disabled state.
		/// </summary>
		/// <value>An object of type <see cref="ScrollBarStyle"/> representing
		/// scroll bars' style in disabled state.</value>
		[Category("ScrollBar Style"), Description("Gets or sets the drawing style of the scroll bars in disabled state.")]
		public ScrollBarStyle DisabledScrollBarStyle
		{
			get
			{
				return _disabledScrollBarStyle;
			}
			set
			{
				SetScrollBarStyle(ref _disabledScrollBarStyle, value);
				if(vScroll != null)
					vScroll.DisabledStyle = _disabledScrollBarStyle;
			}
		}

		/// <summary>
		/// Gets or sets the drawing style of the scroll bars in hover state.
		/// </summary>
		/// <value>An object of type <see cref="ScrollBarStyle"/> representing
		/// scroll bars' style in hover state.</value>
		[Category("ScrollBar Style"), Description("Gets or sets the drawing style of the scroll bars in hover state.")]
		public ScrollBarStyle HoverScrollBarStyle
		{
			get
			{
				return _hoverScrollBarStyle;
			}
			set
			{
				SetScrollBarStyle(ref _hoverScrollBarStyle, value);
				if(vScroll != null)
					vScroll.HoverStyle = _hoverScrollBarStyle;
			}
		}

		/// <summary>
		/// Gets or sets the drawing style of the scroll bars in normal state.
		/// </summary>
		/// <value>An object of type <see cref="ScrollBarStyle"/> representing
		/// scroll bars' style in normal state.</value>
		[Category("ScrollBar Style"), Description("Gets or sets the drawing style of the scroll bars in normal state.")]
		public ScrollBarStyle NormalScrollBarStyle
		{
			get
			{
				return _normalScrollBarStyle;
			}
			set
			{
				SetScrollBarStyle(ref _normalScrollBarStyle, value);
				if(vScroll != null)
					vScroll.NormalStyle = _normalScrollBarStyle;
			}
		}

		/// <summary>
		/// Gets or sets the drawing style of the scroll bars in selected state.
		/// </summary>
		/// <value>An object of type <see cref="ScrollBarStyle"/> representing
		/// scroll bars' style in selected state.</value>
		[Category("ScrollBar Style"), Description("Gets or sets the drawing style of the scroll bars in selected state.")]
		public ScrollBarStyle SelectedScrollBarStyle
		{
			get
			{
				return _selectedScrollBarStyle;
			}
			set
			{
				SetScrollBarStyle(ref _selectedScrollBarStyle, value);
				if(vScroll != null)
					vScroll.SelectedStyle = _selectedScrollBarStyle;
			}
		}

		#endregion

		#region overridden members #####################################################

		/// <summary>
		/// Called when the control is redrawn.
		/// </summary>
		/// <param name="e">A <see cref="PaintEventArgs"/> that contains
		/// the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Painting is skipped entirely while paint is suspended. A nonzero allowPaint counter
			// means no background, navigator or border is drawn.
			if(this.allowPaint == 0)
			{
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
 				UpdateColorStyle();
				UpdateFormatStyle();
				DrawControlBackground(e.Graphics);
 				DrawNavigationPanel(e.Graphics);
				DrawControlBorder(e.Graphics);
 			}
		}

		/// <summary>
		/// Called when the control panel is redrawn.
		/// </summary>
		/// <param name="sender">Object that raised the event.</param>
		/// <param name="e">A <see cref="PaintEventArgs"/> that contains
		/// the event data.</param>
		protected void _contentPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(this.allowPaint == 0)
			{
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
 				if(SelectedPage != null && !String.IsNullOrEmpty(SelectedPage.Content))
 				{
 					// Content is drawn shifted up by the scroll offset. The scrollInProcess flag
 					// lets drawing treat the drag-in-progress case differently from a settled
 					// position.
 					DrawObjects(e.Graphics, panelClientRect, _contentObjects, new Point(0, -scrollPos.Y), scrollInProcess);
				}
			}
		}

		/// <summary>
		/// Draws the navigation panel, allowing the user to select
		/// a content page to be drawn.
		/// </summary>
		/// <param name="g">The drawing surface.</param>
		private void DrawNavigationPanel(Graphics g)
		{
			if(_showNavigationPanel)
			{
				// Update button and item styles.
				NumberedListControl.UpdateControlStyles();
				
				// Update the navigator's color related drawing styles.
				UpdateNavigatorColorStyle();
				
				// Set default border properties.
				BorderCornerShape cornerShape = (BorderCornerShape) currentFormatStyle.BorderCornerShape.Clone();
				cornerShape.TopLeft = CornerShape.Squared;
				cornerShape.TopRight = CornerShape.Squared;
				
				// Draw the navigation container.
				RectangleF panelRect = new RectangleF(displayRect.X,
					navigationPanelRect.Y,
					displayRect.Width,
					displayRect.Y + displayRect.Height - navigationPanelRect.Y - 1);
			
				RectangleF borderRect = panelRect;
				borderRect.Inflate(1,1);
			
				Brush backBrush = null;
			
				// Equal colours or a plain fill use a solid brush, so no gradient is built when it
				// would look the same.
				if(NavigatorColorStyle.BackColor == NavigatorColorStyle.BackFadeColor ||
					NavigatorColorStyle.FillStyle == FillStyle.Plain)
				{
					backBrush = new SolidBrush(NavigatorColorStyle.BackColor);
				}
				else
				{
					backBrush = new System.Drawing.Drawing2D.LinearGradientBrush(borderRect,
						NavigatorColorStyle.BackColor,
						NavigatorColorStyle.BackFadeColor,
						CommonMethods.GetGradientAngle(NavigatorColorStyle.FillStyle),
						false);
				}
			
				CommonMethods.DrawBackground(g, panelRect, backBrush, cornerShape,
					currentFormatStyle.BorderCornerRadius, null);
			
				// The brush is disposed after drawing. Either branch creates a new brush for each
				// paint.
				backBrush.Dispose();
				
				// Draw the seperator line between container and content.
				using(System.Drawing.Pen pen = new System.Drawing.Pen(this.NavigatorColorStyle.BorderColor))
					g.DrawLine(pen, 
						displayRect.X, navigationPanelRect.Y - 1, 
						displayRect.Width, navigationPanelRect.Y - 1);
			}
		}

		#endregion

		#region control panel event handlers ###########################################

		/// <summary>
		/// Subscribes to events of the content panel.
		/// </summary>
		private void LoadContentPanelEvents()
		{
			_contentPanel.Click += new System.EventHandler(this._contentPanel_Click);
			_contentPanel.DoubleClick += new System.EventHandler(this._contentPanel_DoubleClick);
			_contentPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this._contentPanel_DragDrop);
			_contentPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this._contentPanel_DragEnter);
			_contentPanel.DragLeave += new System.EventHandler(this._contentPanel_DragLeave);
			_contentPanel.DragOver += new System.Windows.Forms.DragEventHandler(this._contentPanel_DragOver);
			_contentPanel.Enter += new System.EventHandler(this._contentPanel_Enter);
			_contentPanel.GotFocus += new System.EventHandler(this._contentPanel_GotFocus);
			_contentPanel.KeyDown += new System.Windows.Forms.KeyEventHandler(this._contentPanel_KeyDown);
			_contentPanel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._contentPanel_KeyPress);
			_contentPanel.KeyUp += new System.Windows.Forms.KeyEventHandler(this._contentPanel_KeyUp);
			_contentPanel.Leave += new System.EventHandler(this._contentPanel_Leave);
			_contentPanel.MouseCaptureChanged += new System.EventHandler(this._contentPanel_MouseCaptureChanged);
			_contentPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this._contentPanel_MouseClick);
			_contentPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this._contentPanel_MouseDoubleClick);
			_contentPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this._contentPanel_MouseDown);
			_contentPanel.MouseEnter += new System.EventHandler(this._contentPanel_MouseEnter);
			_contentPanel.MouseHover += new System.EventHandler(this._contentPanel_MouseHover);
			_contentPanel.MouseLeave += new System.EventHandler(this._contentPanel_MouseLeave);
			_contentPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this._contentPanel_MouseMove);
			_contentPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this._contentPanel_MouseUp);
			_contentPanel.MouseWheel += new System.Windows.Forms.MouseEventHandler(this._contentPanel_MouseWheel);
			_contentPanel.Paint += new System.Windows.Forms.PaintEventHandler(this._contentPanel_Paint);
			_contentPanel.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this._contentPanel_QueryContinueDrag);
		}

		/// <summary>
		/// Unsubscribes from events of the content panel.
		/// </summary>
		private void UnloadContentPanelEvents()
		{
			_contentPanel.Click -= new System.EventHandler(this._contentPanel_Click);
			_contentPanel.DoubleClick -= new System.EventHandler(this._contentPanel_DoubleClick);
			_contentPanel.DragDrop -= new System.Windows.Forms.DragEventHandler(this._contentPanel_DragDrop);
			_contentPanel.DragEnter -= new System.Windows.Forms.DragEventHandler(this._contentPanel_DragEnter);
			_contentPanel.DragLeave -= new System.EventHandler(this._contentPanel_DragLeave);
			_contentPanel.DragOver -= new System.Windows.Forms.DragEventHandler(this._contentPanel_DragOver);
			_contentPanel.Enter -= new System.EventHandler(this._contentPanel_Enter);
			_contentPanel.GotFocus -= new System.EventHandler(this._contentPanel_GotFocus);
			_contentPanel.KeyDown -= new System.Windows.Forms.KeyEventHandler(this._contentPanel_KeyDown);
			_contentPanel.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this._contentPanel_KeyPress);
			_contentPanel.KeyUp -= new System.Windows.Forms.KeyEventHandler(this._contentPanel_KeyUp);
			_contentPanel.Leave -= new System.EventHandler(this._contentPanel_Leave);
			_contentPanel.MouseCaptureChanged -= new System.EventHandler(this._contentPanel_MouseCaptureChanged);
			_contentPanel.MouseClick -= new System.Windows.Forms.MouseEventHandler(this._contentPanel_MouseClick);
			_contentPanel.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(this._contentPanel_MouseDoubleClick);
			_contentPanel.MouseDown -= new System.Windows.Forms.MouseEventHandler(this._contentPanel_MouseDown);
			_contentPanel.MouseEnter -= new System.EventHandler(this._contentPanel_MouseEnter);
			_contentPanel.MouseHover -= new System.EventHandler(this._contentPanel_MouseHover);
			_contentPanel.MouseLeave -= new System.EventHandler(this._contentPanel_MouseLeave);
			_contentPanel.MouseMove -= new System.Windows.Forms.MouseEventHandler(this._contentPanel_MouseMove);
			_contentPanel.MouseUp -= new System.Windows.Forms.MouseEventHandler(this._contentPanel_MouseUp);
			_contentPanel.MouseWheel -= new System.Windows.Forms.MouseEventHandler(this._contentPanel_MouseWheel);
			_contentPanel.Paint -= new System.Windows.Forms.PaintEventHandler(this._contentPanel_Paint);
			_contentPanel.QueryContinueDrag -=  new System.Windows.Forms.QueryContinueDragEventHandler(this._contentPanel_QueryContinueDrag);
		}

		private void _contentPanel_Click(object sender, System.EventArgs e)
		{
			// The panel covers the content area, so each of its input events is forwarded as the
			// control's own event, letting subscribers and overrides see clicks on content.
			this.OnClick(e);
		}

		private void _contentPanel_DoubleClick(object sender, System.EventArgs e)
		{
			this.OnDoubleClick(e);
		}

		private void _contentPanel_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			this.OnDragDrop(e);
		}

		private void _contentPanel_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			this.OnDragEnter(e);
		}

		private void _contentPanel_DragLeave(object sender, System.EventArgs e)
		{
			this.OnDragLeave(e);
		}

		private void _contentPanel_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			this.OnDragOver(e);
		}

		private void _contentPanel_Enter(object sender, System.EventArgs e)
		{
			this.OnEnter(e);
		}

		private void _contentPanel_GotFocus(object sender, System.EventArgs e)
		{
			// Returning the focus, but only one side effect - doesn't focus on the inner control (object, which has got the
			// focus when clicking the control), but on the parent control.
			Focus();
		}

		private void _contentPanel_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.OnKeyDown(e);
		}

		private void _contentPanel_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			this.OnKeyPress(e);
		}

		private void _contentPanel_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.OnKeyUp(e);
		}

		private void _contentPanel_Leave(object sender, System.EventArgs e)
		{
			this.OnLeave(e);
		}

		private void _contentPanel_MouseCaptureChanged(object sender, System.EventArgs e)
		{
			this.OnMouseCaptureChanged(e);
		}

		private void _contentPanel_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseClick(e);
		}

		private void _contentPanel_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseDoubleClick(e);
		}

		private void _contentPanel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Forwarding to the overridden OnMouseDown gives content clicks object selection, with
			// positions in panel coordinates.
			OnMouseDown(e);
		}

		private void _contentPanel_MouseEnter(object sender, System.EventArgs e)
		{
			this.OnMouseEnter(e);
		}

		private void _contentPanel_MouseHover(object sender, System.EventArgs e)
		{
			this.OnMouseHover(e);
		}

		private void _contentPanel_MouseLeave(object sender, System.EventArgs e)
		{
			this.OnMouseLeave(e);
		}

		private void _contentPanel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			OnMouseMove(e);
		}

		private void _contentPanel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseUp(e);
		}

		private void _contentPanel_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseWheel(e);
		}

		private void _contentPanel_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
		{
			this.OnQueryContinueDrag(e);
		}

		/// <summary>
		/// Called when selecting another numbered list item programatically 
		/// in <see cref="NumberedListControl"/> of the <see cref="RichContentControlLite"/>.
		/// </summary>
		private void OnNumberedListControl_SelectedIndexChanged(object sender, ObjectEventArgs e)
		{
			// Only an integer index in the event data selects a page; any other payload is
			// ignored.
			if(!(e.Object is int))
				return;
			int index = (int) e.Object;
			if(index >= 0 && index < Pages.Count)
			{
				SelectedPage = Pages[index];
			}
		}

		#endregion

		#region page protected events ##################################################

		/// <summary>
		/// Raises the <see cref="PageAdding"/> event. This is raised before a new page
		/// is added to the control.
		/// </summary>
		/// <param name="e">An <see cref="ObjectCancelEventArgs"/> that contains the event data.</param>
		protected virtual void OnPageAdding(ObjectCancelEventArgs e)
		{
			if(PageAdding != null)
				PageAdding(this, e);
		}

		/// <summary>
		/// Raises the <see cref="PageAdded"/> event. This is raised after a new page
		/// is added to the control.
		/// </summary>
		/// <param name="e">An <see cref="ObjectEventArgs"/> that contains the event data.</param>
		protected virtual void OnPageAdded(ObjectEventArgs e)
		{
			if(PageAdded != null)
				PageAdded(this, e);
		}

		/// <summary>
		/// Raises the <see cref="PageRemoving"/> event. This is raised before a page
		/// is removed from the control.
		/// </summary>
		/// <param name="e">An <see cref="ObjectCancelEventArgs"/> that contains the event data.</param>
		protected virtual void OnPageRemoving(ObjectCancelEventArgs e)
		{
			if(PageRemoving != null)
				PageRemoving(this, e);
		}

		/// <summary>
		/// Raises the <see cref="PageRemoved"/> event. This is raised after page
		/// is removed from the control.
		/// </summary>
		/// <param name="e">An <see cref="ObjectEventArgs"/> that contains the event data.</param>
		protected virtual void OnPageRemoved(ObjectEventArgs e)
		{
			if(PageRemoved != null)
				PageRemoved(this, e);
		}

		/// <summary>
		/// Raises the <see cref="SelectedPageChanging"/> event. This is raised before the <see cref="SelectedPage"/>
		/// property is changed.
		/// </summary>
		/// <param name="e">An <see cref="ObjectCancelEventArgs"/> that contains the event data.</param>
		protected void OnSelectedPageChanging(ObjectCancelEventArgs e)
		{
			if(SelectedPageChanging != null)
				SelectedPageChanging(this, e);
		}

		/// <summary>
		/// Raises the <see cref="SelectedPageChanged"/> event. This is raised after the <see cref="SelectedPage"/>
		/// property is changed.
		/// </summary>
		/// <param name="e">An <see cref="ObjectEventArgs"/> that contains the event data.</param>
		protected void OnSelectedPageChanged(ObjectEventArgs e)
		{
			if(SelectedPageChanged != null)
				SelectedPageChanged(this, e);
		}

		#endregion

		#region page event handlers ####################################################

		/// <summary>
		/// Processes the page collection changes.
		/// </summary>
		private void OnPageCollectionAdding(object sender, ObjectCollectionCancelEventArgs e)
		{
			if(!(e.Value is RichContentPageLite)) 
			{
				e.Cancel = true;
				return;
			}
			RichContentPageLite newPage = e.Value as RichContentPageLite;			
			// A cancelled add returns before detaching the page, and the collection honours
			// e.Cancel.
			e.Cancel = PageChanging(newPage, "Adding");
			if(e.Cancel)
				return;
	
			// Temporarily remove the page from the sender.
			if(newPage.Parent != null)
				newPage.Parent.Pages.Remove(newPage);
		}
		private void OnPageCollectionAdded(object sender, ObjectCollectionEventArgs e)
		{
			if(!(e.Value is RichContentPageLite)) 
				return;
			RichContentPageLite newPage = e.Value as RichContentPageLite;
			// The owner is set only after the add succeeds, so Parent still points at the old
			// control during Adding.
			newPage._parent = this;
			PageChanged(newPage, "Added");
		}
		private void OnPageCollectionCleared(object sender, EventArgs e)
		{
			this.NumberedListControl.Items.Clear();
			// The field is written directly, so clearing the collection raises no
			// SelectedPageChanging or SelectedPageChanged events.
			this._selectedPage = null;
			this.UpdateLayout();
		}
		private void OnPageCollectionRemoving(object sender, ObjectCollectionCancelEventArgs e)
		{
			if(!(e.Value is RichContentPageLite)) 
			{
				e.Cancel = true;
				return;
			}
			e.Cancel = PageChanging((RichContentPageLite) e.Value, "Removing");
		}
		private void OnPageCollectionRemoved(object sender, ObjectCollectionEventArgs e)
		{
			if(!(e.Value is RichContentPageLite)) 
				return;
			PageChanged((RichContentPageLite) e.Value, "Removed");
		}
		internal bool PageChanging(RichContentPageLite page, string change)
		{
			ObjectCancelEventArgs args = new ObjectCancelEventArgs(page);
			// The change kind is matched by string; any other value raises no event and returns
			// false.
			switch(change)
			{
				case "Adding":
					OnPageAdding(args);
					break;
				case "Removing":
					OnPageRemoving(args);
					break;
			}
			return args.Cancel;
		}
		internal void PageChanged(RichContentPageLite page, string change)
		{
			ObjectEventArgs args = new ObjectEventArgs(page);
			switch(change)
			{
				case "Added":
					// Every added page becomes the selected page. Loading several pages ends with
					// the last one shown.
					this.SelectedPage = page;
					OnPageAdded(args);
					this.UpdateLayout();
					break;
				case "Removed":
					// After a removal, selection falls back to the first page even when the
					// removed page was not the selected one.
					if(Pages.Count > 0)
						this.SelectedPage = Pages[0];
					else
						this.SelectedPage = null;
					OnPageRemoved(args);
					this.UpdateLayout();
					break;
			}
			UpdateControlInDesigner();
		}

		#endregion

		#region scroll event handlers ##################################################

		/// <summary>
		/// Handles changes in the actual position of the scroll bar.
		/// </summary>
		protected void vScroll_Scroll(object sender, EventArgs e)
		{
			ProcessScroll();
		}

		/// <summary>
		/// Processes the visibility changes of the vertical scrollbar.
		/// </summary>
		/// <param name="sender">Object that raised the event.</param>
		/// <param name="e">Event data.</param>
		protected void vScroll_VisibleChanged(object sender, System.EventArgs e)
		{
			// If vertical scroll bar is being made visible or invisible,
			// we need to update the rectangle, which represents control's
			// content panel.
			isVScrollVisible = vScroll.Visible;

			// isVScrollVisible was just set from vScroll.Visible, so this test is true exactly
			// when the bar is visible. The width then shrinks by the bar width on every show event
			// and stays as it is on hide.
			if(vScroll.Visible || isVScrollVisible)
			{
				// clientRect is shared with UpdateLayout and UpdateVerticalScrollBar. Repeated
				// visibility toggles without a full layout subtract the width again each time the
				// bar appears.
				clientRect.Width -= vScroll.Width;
			}

			if(ContentPanel != null)
			{
				ContentPanel.Bounds = new Rectangle(clientRect.X, clientRect.Y, clientRect.Width, clientRect.Height - navigationPanelRect.Height - 2);
			}

			// Calculate new drawing area.
			panelClientRect = new Rectangle(0, 0, clientRect.Width, clientRect.Height);
			panelClientRect.X += contentPadding.Left;
			panelClientRect.Y += contentPadding.Top;
			panelClientRect.Width -= (contentPadding.Left + contentPadding.Right);
			panelClientRect.Height -= (contentPadding.Top + contentPadding.Bottom + navigationPanelRect.Height + 1);

			// Update content layout.
			UpdateContentLayout(UpdateAction.UpdateContentLayout);
		}

		/// <summary>
		/// Sets the position of the control's content.
		/// </summary>
		/// <param name="sender">Object that raised the event.</param>
		/// <param name="e">Event data.</param>
		protected void vScroll_ValueChanged(object sender, System.EventArgs e)
		{
			// Only Refresh is requested while the value changes, which moves the embedded controls
			// without re-parsing the XML on every step.
			scrollPos.Y = vScroll.Value;
			UpdateContentLayout(UpdateAction.Refresh);
			ContentPanel.Refresh();
		}
		
		/// <summary>
		/// Prepares for scrolling process, which will actually take place during ValueChange events.
		/// </summary>
		private void ProcessScroll()
		{
			// Scroll only marks that a thumb drag is under way. ValueChanged does the
			// repositioning, and EndScroll clears the flag and runs a full relayout.
			this.scrollInProcess = true;
		}

		/// <summary>
		/// exits the scroll process
		/// </summary>
		protected void OnEndScroll(object sender, System.EventArgs e)
		{
			this.scrollInProcess = false;
			UpdateContentLayout(UpdateAction.UpdateContentLayout);
			ContentPanel.Refresh();
		}

		#endregion

		#region protected methods ######################################################

		/// <summary>
		/// Gets a hover content object of the <see cref="ContentObject"/>.
		/// </summary>
		/// <returns>An instance of type <see cref="ContentObject"/>, representing
		/// a hover content object if mouse position matches content object area; otherwise <c>null</c>.</returns>
		private ContentObject GetContentObject(Point mousePos, bool includeScroll)
		{
			Point p = mousePos;

			if(includeScroll)
			{
				// Include scroll positions.
				p.X += scrollPos.X;
				// Mouse positions are panel coordinates; adding the scroll offset converts them to
				// the virtual coordinates that content bounds use.
				p.Y += scrollPos.Y;
			}

			// Only link, image and text objects can be hit. Embedded controls handle their own
			// mouse input, and the first match in collection order wins.
			foreach(ContentObject co in _contentObjects)
			{
				if(co.Type == ContentObjectType.Link ||
					co.Type == ContentObjectType.Image ||
					co.Type == ContentObjectType.Text)
				{
					if(co.Bounds.Contains(p))
						return co;
				}
			}

			return null;
		}

		/// <summary>
		/// Verifies whether a control is used in content page and 
		/// may be manually (not by ContentPanel) redrawn during scrolling.
		/// </summary>
		protected bool IsControlAlreadyShown(Control ctrl)
		{
			// These control types are the ones not re-added to the panel while a scroll drag is
			// under way.
			if( ctrl is LidorSystems.IntegralUI.Controls.CheckBox 
				|| ctrl is LidorSystems.IntegralUI.Controls.ComboBox 
				|| ctrl is LidorSystems.IntegralUI.Controls.DateTimePicker 
				|| ctrl is LidorSystems.IntegralUI.Controls.NumericUpDown 
				|| ctrl is LidorSystems.IntegralUI.Controls.ProgressBar
				|| ctrl is RatingControl
				|| ctrl is TextControl )
				return true;
			return false;
		}

		#endregion 

		#region override base methods ##################################################

		/// <summary>
		/// Forces the control to update layout.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnResize(System.EventArgs e)
		{
			// Layout runs before the base handler, so Resize subscribers already see the updated
			// bounds.
			UpdateLayout();
			base.OnResize (e);
		}

		/// <summary>
		/// Updates the layout of the contained components such as scrollbars.
		/// </summary>
		public override void UpdateLayout()
		{
			base.UpdateLayout();
			// The panel stays hidden while bounds and child controls are rebuilt, so partial
			// layouts are not painted. Show at the end always runs, so every path leaves it
			// visible.
			ContentPanel.Hide();

			// Layout runs only while updates are not suspended. The content panel is still hidden
			// and shown again either way, so a suspended update still flickers the panel and
			// invalidates the control.
			if(allowUpdate == 0)
			{
				// Update the bounds of the navigation panel and vertical scroll bar
				// automatically.
				UpdateNavigationPanelLayout();

				// Update content panel layout automatically.
				isVScrollVisible = false;

				// isVScrollVisible was reset just above, so only the bar's current Visible state
				// can narrow the client area here. The content layout below may set the flag again
				// for UpdateVerticalScrollBar.
				if(vScroll.Visible || isVScrollVisible)
				{
					clientRect.Width -= vScroll.Width;
				}

				if(ContentPanel != null)
				{
					ContentPanel.Bounds = new Rectangle(clientRect.X, clientRect.Y, clientRect.Width, clientRect.Height - navigationPanelRect.Height - 2);
				}

				// Calculate new drawing area.
				panelClientRect = new Rectangle(0, 0, clientRect.Width, clientRect.Height);
				panelClientRect.X += contentPadding.Left;
				panelClientRect.Y += contentPadding.Top;
				panelClientRect.Width -= (contentPadding.Left + contentPadding.Right);
				panelClientRect.Height -= (contentPadding.Top + contentPadding.Bottom + navigationPanelRect.Height + 1);
				
				// Update content layout.
				UpdateContentLayout(UpdateAction.UpdateContentLayout);

				// Update the vertical scroll bar
				// automatically.
				UpdateVerticalScrollBar();
			}
			ContentPanel.Show();
			base.Invalidate();
		}

		private void UpdateNavigationPanelLayout()
		{
			navigationPanelRect = Rectangle.Empty;

			if(_showNavigationPanel)
			{
				navigationPanelRect = clientRect;
				// The navigation strip is docked to the bottom of the client area at the
				// navigator's own height. When hidden, its rectangle stays empty, so the height
				// subtractions elsewhere become zero.
				navigationPanelRect.Y += clientRect.Height - NumberedListControl.Height;
				navigationPanelRect.Height = NumberedListControl.Height;

				NumberedListControl.Bounds = navigationPanelRect;
			}
			NumberedListControl.Visible = ShowNavigationPanel;
		}
		/// <summary>
		/// Updates the layout of the content in the selected page.
		/// </summary>
		private void UpdateContentLayout(LidorSystems.IntegralUI.UpdateAction updateFlag)
		{
			// Suppress control's painting during layout changes.
			this.ContentPanel.Hide();

			// Remove all contained controls.
			ContentPanel.Controls.Clear();

			// Update the layout of the content.
			if((updateFlag & LidorSystems.IntegralUI.UpdateAction.UpdateContentLayout) > 0)
			{
				// Use a variable to remember created view list bounds
				// to avoid unnecessary updates.
				Point orig = panelClientRect.Location;
				listSize = Size.Empty;

				// Remove all display objects.
				_contentObjects.Clear();

				// If we have content to process...
				if(SelectedPage != null && !String.IsNullOrEmpty(SelectedPage.Content))
				{
					// xmlStructure is set only for the duration of CalcLayout and cleared
					// afterwards. FormatXml clears its Objects, so it must not be null while
					// parsing.
					xmlStructure = _contentStructure;
					CalcLayout(new Rectangle(orig.X, orig.Y,
						panelClientRect.X + panelClientRect.Width - orig.X, 0),
						SelectedPage.Content, SelectedPage.Controls,
						_imageList != null ? _imageList : SelectedPage.ImageList,
						(this._wordWrap || SelectedPage.WordWrap));

					_contentObjects.Clear();

					// xmlObjects is copied before xmlStructure is released. The collection of
					// display objects is the only thing painting and hit testing read.
					foreach(ContentObject co in xmlObjects)
					{
						_contentObjects.Add(co);
					}

					xmlStructure = null;

					// Update the list size.
					listSize.Height = xmlContentSize.Height;

					// This flag is the only input that decides whether UpdateVerticalScrollBar
					// shows the bar. Content exactly as tall as the drawing area does not scroll.
					if(listSize.Height > panelClientRect.Height)
						isVScrollVisible = true;
				}
			}

			// Update controls in display objects.
			UpdateControlLayout();

			this.ContentPanel.Show();
		}

		/// <summary>
		/// Updates the layout of contained controls in contained objects.
		/// </summary>
		private void UpdateControlLayout()
		{
			// Set up control's bounds.
			Rectangle rc = Rectangle.Empty;
			// Get mouse position relative to the child panel.
			Point p = ContentPanel.PointToClient(Control.MousePosition);

			// Update layout for child controls.
			if(_contentObjects.Count > 0)
			{
				Control oCtrl = null;
				Point p1 = new Point(panelClientRect.X - displayRect.X, panelClientRect.Y - displayRect.Y);

				foreach(ContentObject disp in _contentObjects)
				{
					if(disp.Type == ContentObjectType.Control)
					{
						oCtrl = (Control) disp.Content;
						// Content bounds are in virtual coordinates. The offset of the drawing
						// area from the display rectangle and the scroll position are subtracted
						// to get panel-relative placement.
						rc = new Rectangle((int) disp.Bounds.X - p1.X - scrollPos.X,
							(int) disp.Bounds.Y - p1.Y - scrollPos.Y,
							oCtrl.Width, oCtrl.Height);
						oCtrl.Bounds = rc;
						oCtrl.Show();
						// While dragging the scroll thumb, controls of the listed kinds are only
						// moved and not re-added. Other controls are always added back, because
						// the panel's Controls were cleared by UpdateContentLayout.
						if(!(scrollInProcess && IsControlAlreadyShown(oCtrl)))
						{
							if(!ContentPanel.Controls.Contains(oCtrl))
								ContentPanel.Controls.Add(oCtrl);
						}
					}
				}
			}
		}

		/// <summary>
		/// Calculates the layout for XML object.
		/// </summary>
		protected void CalcLayout(Rectangle contentArea, string content, ImageList imgList, bool wrap)
		{
			CalcLayout(contentArea, content, (ObjectCollection) null, imgList, wrap);
		}

		/// <summary>
		/// Calculates the layout for XML object.
		/// </summary>
		protected void CalcLayout(Rectangle contentArea, string content, ObjectCollection ctrls, ImageList imgList, bool wrap)
		{
			if(!String.IsNullOrEmpty(content))
			{
				StringReader stringReader = new StringReader(content);
				System.Xml.XmlTextReader xmlReader = null;

				try
				{
					xmlReader = new System.Xml.XmlTextReader(stringReader);
					// A null resolver stops the reader from loading external entities or DTDs
					// referenced by the content string.
					xmlReader.XmlResolver = null;
					FormatXml(xmlReader, contentArea, ctrls, imgList, wrap);
				}
				catch
				{
					// catch any exceptions, please
				}
				finally
				{
					if(xmlReader != null)
					{
						xmlReader.Close();
					}
				}
			}
		}

		/// <summary>
		/// Parsers the given XML to split it in XML display objects and calculates
		/// the layout of the objects contained within.
		/// </summary>
		/// <param name="reader">An object used to parse the XML string.</param>
		/// <param name="ctrls">The collection of controls which may be used in the content.</param>
		/// <param name="imgList">The image list to use to retrieve referenced images.</param>
		/// <param name="wrap">Determines whether XML content will support word wrapping.</param>
		protected void FormatXml(System.Xml.XmlReader reader, Rectangle contentArea, ObjectCollection ctrls, ImageList imgList, bool wrap)
		{
			xmlContentArea = contentArea;
			xmlWordWrap = wrap;
			xmlStyles.Clear();
			xmlStructure.Objects.Clear();

			xmlObjStyle = new ContentObjectStyle();
			SetDefaultContentObjectStyle(xmlObjStyle);

			while(reader.Read())
			{
				switch(reader.NodeType)
				{
					case System.Xml.XmlNodeType.Element:
						switch(reader.Name.ToLower())
						{
							case "a":	// hyperlink element
								InsertHyperlinkElement(reader);
								break;
							case "br":
								InsertBreakElement();
								break;
							case "b":	// bold font element
							case "i":	// italic font element
							case "u":	// underline font element
							case "s":	// strikeout font element
							case "r":	// remove font style element
								InsertFontStyleElement(reader);
								break;
							case "control":
								InsertControlElement(reader, ctrls);
								break;
							// Div, p and nested table start elements are ignored inside a table,
							// so only tr and td build structure there. Tr and td outside a table
							// are ignored too.
							case "div":
								if(xmlCurrentTable != null)
									break;
								InsertDivElement(reader);
								break;
							case "font":
								InsertFontElement(reader);
								break;
							case "img":
								if(imgList != null)
									InsertImageElement(reader, imgList);
								else
									InsertImageElement(reader, _imageList);
								break;
							case "p":	// paragraph element
								if(xmlCurrentTable != null)
									break;
								InsertParagraphElement(reader);
								break;
							case "style":
								InsertStyleElement(reader);
								break;
							case "table":
								if(xmlCurrentTable != null)
									break;
								InsertTableElement(reader);
								break;
							case "tr":
								if(xmlCurrentTable == null)
									break;
								InsertTrElement(reader);
								break;
							case "td":
								if(xmlCurrentTable == null)
									break;
								InsertTdElement(reader);
								break;
						}
						break;
					case System.Xml.XmlNodeType.Text:
						if(reader.Value != String.Empty)
							InsertTextElement(reader.Value);
						break;
					case System.Xml.XmlNodeType.EndElement:
						switch(reader.Name.ToLower())
						{
							case "br":
								// This element doesn't need to be parsed.
								break;
							case "div":
							case "p":	// paragraph element normal
							case "font": // font element
							case "b":	// bold font element
							case "i":	// italic font element
							case "u":	// underline font element
							case "s":	// strikeout font element
							// These closing tags end a nesting level. The parent pointer moves up
							// one step and the style is restored from that parent, so formatting
							// does not leak past the closing tag.
							case "r":	// remove font style element
								// No font ID is used, so reset font ID to an empty string.
								xmlObjID = String.Empty;
								if(xmlCurrentParent != null)
									xmlCurrentParent = xmlCurrentParent.Parent;
								if(xmlCurrentParent != null)
									UpdateContentObjectStyle(xmlObjStyle, xmlCurrentParent.Style);
								break;
							case "style":
								// This element doesn't need to be parsed.
								break;
							case "table":
								// Table ended.
								xmlCurrentTable = null;
								if(xmlCurrentParent != null)
									xmlCurrentParent = xmlCurrentParent.Parent;
								if(xmlCurrentParent != null)
									UpdateContentObjectStyle(xmlObjStyle, xmlCurrentParent.Style);
								break;
							case "tr":
								// TR element ended.
								// Reset col index counter and go to a new row.
								xmlColIndex = 0;
								// Row and column counters advance on end tags, so a td counts as a
								// column only once it is closed.
								xmlRowIndex++;
								if(xmlCurrentParent != null)
									xmlCurrentParent = xmlCurrentParent.Parent;
								if(xmlCurrentParent != null)
									UpdateContentObjectStyle(xmlObjStyle, xmlCurrentParent.Style);
								break;
							case "td":
								// TD element ended.
								xmlColIndex++;
								if(xmlCurrentParent != null)
									xmlCurrentParent = xmlCurrentParent.Parent;
								if(xmlCurrentParent != null)
									UpdateContentObjectStyle(xmlObjStyle, xmlCurrentParent.Style);
								break;
							// Unknown closing tags restore the parent's style without moving up a
							// level, because their start tags pushed no level.
							default:
								// Go back up a level.
								if(xmlCurrentParent != null)
									UpdateContentObjectStyle(xmlObjStyle, xmlCurrentParent.Style);
								break;
						}
						break;
					case System.Xml.XmlNodeType.Attribute:
						break;
				}
			}

			// Remove all formatted content objects.
			this.xmlObjects.Clear();

			// Update and align the remaining content objects.
			UpdateContentObjectLayout(null, contentArea);
			UpdateContentAlignment();
		}

		/// <summary>
		/// Returns the current scroll position relative to the virtual client area.
		/// </summary>
		/// <returns>An instance of type <see cref="Point"/>, representing the current
		/// scroll position relative to the virtual client area.</returns>
		public Point GetScrollPos()
		{
			return scrollPos;
		}

		/// <summary>
		/// Recalculates the position of the vertical scrollbar.
		/// </summary>
		private void UpdateVerticalScrollBar()
		{
			if(this.allowUpdate == 0)
			{
				// Update the scrollbar only if it exists and can be displayed.
				if(Scrollable && ShowVerticalScroll)
				{
					// Update client rectangle to exclude content panel borders and paddings.
					clientRect = displayRect;

					// Exclude control's current borders and padding.
					if(currentFormatStyle.BorderCornerShape.IsAllSquared)
						clientRect.Inflate(-2, -2);
					else
						clientRect.Inflate(-currentFormatStyle.BorderCornerRadius / 2, -currentFormatStyle.BorderCornerRadius / 2);

					if(vScroll != null && vScroll.Visible)
					{
						clientRect.Width -= vScroll.Width;
					}

					if(ContentPanel != null)
					{
						ContentPanel.Bounds = new Rectangle(clientRect.X, clientRect.Y, clientRect.Width, clientRect.Height - navigationPanelRect.Height - 2);
					}

					// Calculate new drawing area.
					panelClientRect = new Rectangle(0, 0, clientRect.Width, clientRect.Height);
					panelClientRect.X += contentPadding.Left;
					panelClientRect.Y += contentPadding.Top;
					panelClientRect.Width -= (contentPadding.Left + contentPadding.Right);
					panelClientRect.Height -= (contentPadding.Top + contentPadding.Bottom + navigationPanelRect.Height + 1);

					// Update vertical scroll bar.
					Rectangle newRect = displayRect;
					// The bar spans only the content area above the navigation strip, plus its 2
					// pixel separator.
					newRect.Height -= (navigationPanelRect.Height + 2);
					if(currentFormatStyle.BorderCornerShape.IsAllSquared)
						newRect.Inflate(-2, -2);
					else
						newRect.Inflate(-currentFormatStyle.BorderCornerRadius / 2, -currentFormatStyle.BorderCornerRadius / 2);

					// The bar is not touched while the client area is empty or negative, for
					// example before the first real resize. This keeps Maximum and LargeChange
					// from going below zero.
					if(vScroll != null && clientRect.Width > 0 && clientRect.Height > 0)
					{
						if(isVScrollVisible)
						{
							if(Enabled)
								vScroll.Enabled = true;
							vScroll.Show();
							// Maximum is the overflow in pixels. For example, content 500 high in
							// a 300 high area gives 200. Value is the pixel offset that becomes
							// scrollPos.Y.
							vScroll.Maximum = listSize.Height - panelClientRect.Height;

							vScroll.SmallChange = 10;
							// LargeChange is one visible page. The else branch is reached only if
							// the flag survived while the content no longer overflows, and it
							// falls back to the 10 pixel small step.
							if(listSize.Height > panelClientRect.Height)
								vScroll.LargeChange = panelClientRect.Height;
							else
								vScroll.LargeChange = vScroll.SmallChange;
						}
						else
						{
							// Value is reset before hiding so that scrollPos follows through
							// ValueChanged and content does not stay offset once scrolling is
							// gone.
							vScroll.Value = 0;
							vScroll.Hide();
						}
						vScroll.Location = new Point(newRect.X + newRect.Width - vScroll.Width, newRect.Y);
						vScroll.Size = new Size(vScroll.Width, newRect.Height);
						vScroll.UpdateLayout();
					}
				}
				else if(vScroll != null)
				{
					// Scrolling is disabled, so hide the scroll bar.
					vScroll.Value = 0;
					vScroll.Hide();
				}
			}
		}

		/// <summary>
		/// Forces the inheriting object to process mouse down messages.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Verify whether control auto selecting is enabled.
			SelectControl();

			// Convert mouse position to client coordination system and 
			// verify whether cursor is over a hoverable link.
			Point p = new Point(e.X, e.Y);
			ProcessObjectSelection(p);

			base.OnMouseDown(e);
		}

		/// <summary>
		/// Forces the inheriting object to process mouse move messages.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Convert mouse position to client coordination system and 
			// verify whether cursor is over a hoverable link.
			Point p = new Point(e.X, e.Y);
			ProcessHoverObject(p);

			base.OnMouseMove(e);
		}

		/// <summary>
		/// Processes mouse move messages in correct cooridinates and selects display object,
		/// if mouse is over one.
		/// </summary>
		/// <returns>If mouse if not over a display object <c>false</c> is returned. Otherwise
		/// function returns <c>true</c>.</returns>
		private bool ProcessHoverObject(Point mousePos)
		{
			// Remember function return value.
			bool success = false;

			// Remember whether we should search for another hover object.
			bool hoverFound = false;

			// Find if we are currently above existing hover object.
			if(_hoverObject != null)
			{
				// Correct position of current hover object and verify
				// whether cursor is still above it.
				prevHoverObject = _hoverObject;

				RectangleF objBounds = _hoverObject.Bounds;
				// The hover bounds are shifted into view coordinates, which is the reverse of the
				// conversion in GetContentObject.
				objBounds.X -= scrollPos.X;
				objBounds.Y -= scrollPos.Y;
				if(!objBounds.Contains(mousePos))
				{
					hoverFound = true;
				}
			}

			// Find a new hover object if we should do so.
			if(_hoverObject == null || hoverFound == true)
			{
				prevHoverObject = _hoverObject;
				_hoverObject = GetContentObject(mousePos, true);
			}

			// A repaint happens only when the hovered object changes, so moving within one link
			// does not cause redraws.
			if(_hoverObject != prevHoverObject)
				Invalidate();

			// If we have a hover object...
			if(_hoverObject != null)
			{
				if(_hoverObject.Type == ContentObjectType.Link)
					Cursor = Cursors.Hand;
				else if(_hoverObject.Type == ContentObjectType.Image &&
					_hoverObject.IsHyperlinked)
				{
					Cursor = Cursors.Hand;
				}
				else
					Cursor = Cursors.Default;
			}
			else
				Cursor = Cursors.Default;

			return success;
		}

		/// <summary>
		/// Processes mouse click/down messages in correct cooridinates and selects display object,
		/// if mouse is over one.
		/// </summary>
		/// <returns>If mouse was not over a display object <c>false</c> is returned. Otherwise function
		/// returns <c>true</c>.</returns>
		private bool ProcessObjectSelection(Point mousePos)
		{
			// Remember function return value.
			bool success = false;

			// Verify left button down.
			if((MouseButtons & MouseButtons.Left) != MouseButtons.Left)
				return success;

			// Verify whether a page is selected and whether its content
			// may be drawn.
			if(SelectedPage != null && !String.IsNullOrEmpty(SelectedPage.Content))
			{
				ContentObject obj = GetContentObject(mousePos, true);
				if(obj != null)
				{
					// If mouse left button is down and content object is
					// visible, return success.
					success = true;

					// Link label control, if any content is being clicked.
					LinkLabel ctrl = null;

					// Fire the object selected event.
					object objContent = null;
					switch(obj.Type)
					{
						case ContentObjectType.Image:
							objContent = (Image) obj.Content;
							break;
						case ContentObjectType.Link:
							// Create a link label control.
							ctrl = new LinkLabel();
							ctrl.Text = (string) obj.Content;
							ctrl.Links.Add(0, ctrl.Text.Length, obj.Hyperlink);
							objContent = ctrl;
							break;
						case ContentObjectType.Text:
							objContent = (string) obj.Content;
							break;
					}

					// Raise the corresponding event if content was selected.
					if(objContent != null)
					{
						// Raise the corresponding event if content was selected.
						ObjectCancelClickEventArgs args = new ObjectCancelClickEventArgs(objContent, MouseButtons, mousePos, obj.Key);
						OnContentObjectClicking(args);
						// The Clicked event is raised only when no Clicking handler cancels. Both
						// events get separate argument objects with the same content and key.
						if(!args.Cancel)
							OnContentObjectClicked(new ObjectClickEventArgs(objContent, MouseButtons, mousePos, obj.Key));
					}
				}
			}

			return success;
		}

		#endregion

		#region methods for property serialization #####################################

		private bool ShouldSerializeDisabledNavigatorButtonStyle()
		{
			return DisabledNavigatorButtonStyle != null &&
				DisabledNavigatorButtonStyle.IsStyleChanged();
		}

		private void ResetDisabledNavigatorButtonStyle()
		{
			// Reset changes the navigator style in place, so only a repaint is needed. The format
			// styles call UpdateLayout instead, since they can change sizes.
			DisabledNavigatorButtonStyle.Reset();
			this.Invalidate();
		}

		private bool ShouldSerializeHoverNavigatorButtonStyle()
		{
			return HoverNavigatorButtonStyle != null &&
				HoverNavigatorButtonStyle.IsStyleChanged();
		}

		private void ResetHoverNavigatorButtonStyle()
		{
			HoverNavigatorButtonStyle.Reset();
			this.Invalidate();
		}

		private bool ShouldSerializeNavigatorButtonFormatStyle()
		{
			return NavigatorButtonFormatStyle != null &&
				NavigatorButtonFormatStyle.IsStyleChanged();
		}

		private void ResetNavigatorButtonFormatStyle()
		{
			NavigatorButtonFormatStyle.Reset();
			UpdateLayout();
		}

		private bool ShouldSerializeNormalNavigatorButtonStyle()
		{
			return NormalNavigatorButtonStyle != null &&
				NormalNavigatorButtonStyle.IsStyleChanged();
		}

		private void ResetNormalNavigatorButtonStyle()
		{
			NormalNavigatorButtonStyle.Reset();
			this.Invalidate();
		}

		private bool ShouldSerializeSelectedNavigatorButtonStyle()
		{
			return SelectedNavigatorButtonStyle != null &&
				SelectedNavigatorButtonStyle.IsStyleChanged();
		}

		private void ResetSelectedNavigatorButtonStyle()
		{
			SelectedNavigatorButtonStyle.Reset();
			this.Invalidate();
		}

		private bool ShouldSerializeNavigatorColorStyle()
		{
 			return NavigatorColorStyle != null &&
 				NavigatorColorStyle.IsStyleChanged();
  	}

  	private void ResetNavigatorColorStyle()
  	{
		NavigatorColorStyle.Reset();
		this.Invalidate();
  	}

  	private bool ShouldSerializeNavigatorFormatStyle()
  	{
  		return NavigatorFormatStyle != null &&
			NavigatorFormatStyle.IsStyleChanged();
		}

		private void ResetNavigatorFormatStyle()
		{
			NavigatorFormatStyle.Reset();
			this.UpdateLayout();
		}
	
		private bool ShouldSerializeDisabledNavigatorItemStyle()
		{
			return DisabledNavigatorItemStyle != null &&
				DisabledNavigatorItemStyle.IsStyleChanged();
		}

		private void ResetDisabledNavigatorItemStyle()
		{
			DisabledNavigatorItemStyle.Reset();
			this.Invalidate();
		}

		private bool ShouldSerializeNavigatorItemFormatStyle()
		{
			return NavigatorItemFormatStyle != null &&
				NavigatorItemFormatStyle.IsStyleChanged();
		}

		private void ResetNavigatorItemFormatStyle()
		{
			NavigatorItemFormatStyle.Reset();
			UpdateLayout();
		}

		private bool ShouldSerializeHoverNavigatorItemStyle()
		{
			return HoverNavigatorItemStyle != null &&
				HoverNavigatorItemStyle.IsStyleChanged();
		}

		private void ResetHoverNavigatorItemStyle()
		{
			HoverNavigatorItemStyle.Reset();
			this.Invalidate();
		}

		private bool ShouldSerializeNormalNavigatorItemStyle()
		{
			return NormalNavigatorItemStyle != null &&
				NormalNavigatorItemStyle.IsStyleChanged();
		}

		private void ResetNormalNavigatorItemStyle()
		{
			NormalNavigatorItemStyle.Reset();
			this.Invalidate();
		}

		private bool ShouldSerializeSelectedNavigatorItemStyle()
		{
			return SelectedNavigatorItemStyle != null &&
				SelectedNavigatorItemStyle.IsStyleChanged();
		}

		private void ResetSelectedNavigatorItemStyle()
		{
			SelectedNavigatorItemStyle.Reset();
			this.Invalidate();
		}

		private bool ShouldSerializeDisabledScrollBarStyle()
		{
			return _disabledScrollBarStyle != null &&
				_disabledScrollBarStyle.IsStyleChanged();
		}

		/// <summary>
		/// Resets disabled scroll bar style to its initial style.
		/// </summary>
		protected void ResetDisabledScrollBarStyle()
		{
			DisabledScrollBarStyle.Reset();
			UpdateLayout();
		}
		
		private bool ShouldSerializeHoverScrollBarStyle()
		{
			return _hoverScrollBarStyle != null &&
				_hoverScrollBarStyle.IsStyleChanged();
		}

		/// <summary>
		/// Resets hover scroll bar style to its initial style.
		/// </summary>
		protected void ResetHoverScrollBarStyle()
		{
			HoverScrollBarStyle.Reset();
			UpdateLayout();
		}

		private bool ShouldSerializeNormalScrollBarStyle()
		{
			return _normalScrollBarStyle != null &&
				_normalScrollBarStyle.IsStyleChanged();
		}

		/// <summary>
		/// Resets normal scroll bar style to its initial style.
		/// </summary>
		protected void ResetNormalScrollBarStyle()
		{
			NormalScrollBarStyle.Reset();
			UpdateLayout();
		}

		private bool ShouldSerializeSelectedScrollBarStyle()
		{
			return _selectedScrollBarStyle != null &&
				_selectedScrollBarStyle.IsStyleChanged();
		}

		/// <summary>
		/// Resets selected scroll bar style to its initial style.
		/// </summary>
		protected void ResetSelectedScrollBarStyle()
		{
			SelectedScrollBarStyle.Reset();
			UpdateLayout();
		}

		#endregion

		#region methods for color and format style management ##########################

		/// <summary>
		/// Updates the navigator style when the theme usage of the control changes.
		/// </summary>
		protected override void OnUseThemeChanged(object sender, EventArgs e)
		{
			base.OnUseThemeChanged(sender, e);
			UpdateNavigatorStyle();
		}

		/// <summary>
		/// Updates the navigator style when the visual style of the control changes.
		/// </summary>
		protected override void OnVisualStyleChanged(object sender, EventArgs e)
		{
			base.OnVisualStyleChanged(sender, e);
			UpdateNavigatorStyle();
		}

		/// <summary>
		/// Applies the colors matching the current visual style to the navigator control.
		/// </summary>
		private void UpdateNavigatorStyle()
		{
			if(NumberedListControl != null)
			{
				// The colours are written straight into the navigator's ColorStyle, so changing
				// the visual style or theme overwrites colours the user set.
				if(NumberedListControl.UseTheme)
				{
					switch(VisualStyle)
					{
						case VisualStyle.Classic:
							NumberedListControl.ColorStyle.BackColor = SystemColors.Control;
							NumberedListControl.ColorStyle.BorderColor = SystemColors.WindowFrame;
							return;
						case VisualStyle.OfficeXP:
							if(CommonMethods.xpThemeName == "")
							{
								NumberedListControl.ColorStyle.BackColor = Color.Azure;
								NumberedListControl.ColorStyle.BorderColor = Color.FromArgb(206, 206, 206);
								return;
							}

							switch(CommonMethods.xpColorName)
							{
								case "homestead" :
									NumberedListControl.ColorStyle.BackColor = Color.FromArgb(246, 236, 236);
									NumberedListControl.ColorStyle.BorderColor = Color.FromArgb(164, 185, 127);
									break;
								case "metallic" :
									NumberedListControl.ColorStyle.BackColor = Color.FromArgb(240, 241, 245);
									NumberedListControl.ColorStyle.BorderColor = Color.FromArgb(127, 157, 185);
									break;
								default:
									NumberedListControl.ColorStyle.BackColor = Color.FromArgb(239, 243, 255);
									NumberedListControl.ColorStyle.BorderColor = Color.FromArgb(127, 157, 185);
									break;
							}
							return;
						case VisualStyle.Vista:
							NumberedListControl.ColorStyle.BackColor = Color.FromArgb(241, 245, 251);
							NumberedListControl.ColorStyle.BorderColor = Color.FromArgb(226, 227, 234);
							return;
						default:
							return;
					}
				}

				NumberedListControl.ColorStyle.BackColor = Color.Azure;
				NumberedListControl.ColorStyle.BorderColor = Color.FromArgb(206, 206, 206);
			}
		}

		/// <summary>
		/// Redraws the control when the navigator style was changed.
		/// </summary>
		/// <param name="sender">Object that raised the event.</param>
		/// <param name="e">An instance of type <see cref="StyleEventArgs"/>,
		/// containing event data.</param>
		protected void OnNavigatorStyleChanged(object sender, StyleEventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// Updates the color style of the numbered list control.
		/// </summary>
		private void UpdateNavigatorColorStyle()
		{
			// Reset internal settings.
			currentNavigatorColorStyle.Reset();
			SetNavigatorDefaultColorStyle();

			// The active theme is read before the theme-specific setters, which depend on the XP
			// theme and colour names.
			if(UseTheme)
				CommonMethods.GetActiveTheme();

			if (UseTheme)
			{
				switch (VisualStyle)
				{
					case VisualStyle.Classic: SetNavigatorClassicColorStyle();
						break;
					case VisualStyle.OfficeXP: SetNavigatorXPColorStyle();
						break;
					case VisualStyle.Vista: SetNavigatorVistaColorStyle();
						break;
				}
			}

			if(!UseTheme)
			{
				if(!NavigatorColorStyle.BackColor.IsEmpty)
					this.currentNavigatorColorStyle.BackColor = NavigatorColorStyle.BackColor;
				if(!NavigatorColorStyle.BorderColor.IsEmpty)
					this.currentNavigatorColorStyle.BorderColor = NavigatorColorStyle.BorderColor;
			}
			else if (AllowThemeExtend)
			{
				this.currentNavigatorColorStyle.BackColor = NavigatorColorStyle.BackColor;
				this.currentNavigatorColorStyle.BorderColor = NavigatorColorStyle.BorderColor;
			}
		}

		/// <summary>
		/// Sets navigator default color style.
		/// </summary>
		private void SetNavigatorDefaultColorStyle()
		{
			this.currentNavigatorColorStyle.BackColor = Color.Azure;
			this.currentNavigatorColorStyle.BorderColor = Color.FromArgb(206, 206, 206);
		}

		/// <summary>
		/// Sets navigator Classic color style.
		/// </summary>
		private void SetNavigatorClassicColorStyle()
		{
			this.currentNavigatorColorStyle.BackColor = SystemColors.Control;
			this.currentNavigatorColorStyle.BorderColor = SystemColors.WindowFrame;
		}

		/// <summary>
		/// Sets navigator Office XP color style.
		/// </summary>
		private void SetNavigatorXPColorStyle()
		{
			if (CommonMethods.xpThemeName == "")
			{
				SetNavigatorDefaultColorStyle();
				return;
			}

			switch (CommonMethods.xpColorName)
			{
				case "homestead" :
					this.currentNavigatorColorStyle.BackColor = Color.FromArgb(246, 236, 236);
					this.currentNavigatorColorStyle.BorderColor =  Color.FromArgb(164, 185, 127);
					break;
				case "metallic" :
					this.currentNavigatorColorStyle.BackColor = Color.FromArgb(240, 241, 245);
					this.currentNavigatorColorStyle.BorderColor = Color.FromArgb(127, 157, 185);
					break;
				default:
					this.currentNavigatorColorStyle.BackColor = Color.FromArgb(239, 243, 255);
					this.currentNavigatorColorStyle.BorderColor = Color.FromArgb(127, 157, 185);
					break;
			}
		}

		/// <summary>
		/// Sets navigator Vista color style.
		/// </summary>
		private void SetNavigatorVistaColorStyle()
		{
			this.currentNavigatorColorStyle.BackColor = Color.FromArgb(241, 245, 251);
			this.currentNavigatorColorStyle.BorderColor = Color.FromArgb(226, 227, 234);
		}

		#endregion

		#region methods for scrollbar style management #################################

		/// <summary>
		/// Sets the desired (normal, hover, selected or disabled) style for the horizontal
		/// or vertical scroll bar.
		/// </summary>
		/// <param name="cStyle">A reference to the style to be changed.</param>
		/// <param name="newStyle">The new style.</param>
		protected void SetScrollBarStyle(ref ScrollBarStyle cStyle, ScrollBarStyle newStyle)
		{
			if(newStyle == null)
				return;

			// The handler is swapped only when the instance changes. Assigning the same style
			// again does not subscribe twice.
			if(cStyle != newStyle)
			{
				if(cStyle != null)
					cStyle.StyleChanged -= new StyleEventHandler(OnScrollBarStyleChanged);
				cStyle = newStyle;
				if(cStyle != null)
					cStyle.StyleChanged += new StyleEventHandler(OnScrollBarStyleChanged);
			}
		}

		/// <summary>
		/// Redraw the scroll bars when style was changed.
		/// </summary>
		/// <param name="sender">Object that raised the event.</param>
		/// <param name="e">An instance of type <see cref="StyleEventArgs"/>,
		/// containing event data.</param>
		private void OnScrollBarStyleChanged(object sender, StyleEventArgs e)
		{
			// Any change to one style reassigns all four, so the scroll bar picks up edits made in
			// place to a style object.
			if(vScroll != null)
			{
				vScroll.DisabledStyle = _disabledScrollBarStyle;
				vScroll.HoverStyle = _hoverScrollBarStyle;
				vScroll.NormalStyle = _normalScrollBarStyle;
				vScroll.SelectedStyle = _selectedScrollBarStyle;
			}
		}

		#endregion
	}
}
