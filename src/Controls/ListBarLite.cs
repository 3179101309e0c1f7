/*
 * A navigation bar control that lays out collapsible groups of items along a vertical or
 * horizontal axis, with two hidden scroll buttons and a timer for scrolling overflowing content.
 * Both constructors run Initialize, which subscribes to the group collection's change events,
 * builds the scroll buttons, style objects and timer. Layout-affecting property setters store the
 * new value and call UpdateLayout only when the value changes. Focus changes go through a
 * cancelable changing/changed pair and then update SelectedObject. Dispose undoes the event
 * subscriptions made here and on the style objects before the base control is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Controls;
using LidorSystems.IntegralUI.Controls.Style;
using LidorSystems.IntegralUI.Style;
using QuickStart.Controls.Collections;
using QuickStart.Controls.Style;

namespace QuickStart.Controls
{
  [DefaultProperty("Groups")]
  public partial class ListBarLite : NavigatorBaseLite
  {
    public event ObjectEventHandler AfterCollapse;

    public event ObjectEventHandler AfterExpand;

    public event ObjectCancelEventHandler BeforeCollapse;

    public event ObjectCancelEventHandler BeforeExpand;

    public event ObjectEventHandler GroupAdded;

    public event ObjectCancelEventHandler GroupAdding;

    public event ObjectEventHandler GroupRemoved;

    public event ObjectCancelEventHandler GroupRemoving;

    public event ObjectEventHandler GroupSelectionChanged;

    public event ObjectEventHandler ItemAdded;

    public event ObjectCancelEventHandler ItemAdding;

    public event ObjectEventHandler ItemRemoved;

    public event ObjectCancelEventHandler ItemRemoving;

    public event ObjectEventHandler ItemSelectionChanged;

    #region Consts

    private const Int32 scrollButtonPadding = 2;

    #endregion

    #region Fields

    private Int32 _groupSpacing = 1;

    private ImageList _groupImageList;

    private ImageList _itemImageList;

    private Int32 _itemSpacing = 1;

    private Orientation _orientation = Orientation.Vertical;

    private NavigatorExpandMode _expandMode = NavigatorExpandMode.Multi;

    protected Rectangle groupContentRect = Rectangle.Empty;

    protected Size groupImgSize = Size.Empty;

    protected Size itemImgSize = Size.Empty;

    private RectangleF selGroupContentRect = RectangleF.Empty;

    private SizeF selGroupContentSize = SizeF.Empty;

    private ListGroupLite _focusedGroup;

    private ListBarItemLite _focusedItem;

    private ListGroupLiteCollection _groups;

    private ListGroupLite _selectedGroup;

    private ListBarItemLite _selectedItem;

    protected Object firstVisibleItem;

    internal bool hoverStop;

    private Int32 scrollButtonSize = 12;

    private LidorSystems.IntegralUI.Controls.Button scrollButtonTopLeft;

    private LidorSystems.IntegralUI.Controls.Button scrollButtonBottomRight;

    private Point _currentScrollPos = Point.Empty;

    private Int32 scrollMinValue;

    private Int32 scrollMaxValue;

    private Single scrollStep;

    private Boolean _scrollable = true;

    private Boolean _showScroll = true;

    private Boolean increaseScrollPos = true;

    protected NavigatorGroupLiteColorStyle _disabledGroupStyle;

    protected NavigatorGroupLiteColorStyle _focusedGroupStyle;

    protected NavigatorGroupLiteColorStyle _hoverGroupStyle;

    protected NavigatorGroupLiteFormatStyle _groupFormatStyle;

    protected NavigatorGroupLiteColorStyle _normalGroupStyle;

    protected NavigatorGroupLiteColorStyle _selectedGroupStyle;

    protected NavigatorGroupLiteFormatStyle currentGroupFormatStyle;

    protected NavigatorGroupLiteFormatStyle currentGroupParentFormatStyle;

    protected NavigatorItemLiteColorStyle _disabledItemStyle;

    protected NavigatorItemLiteColorStyle _focusedObjectStyle;

    protected NavigatorItemLiteColorStyle _hoverItemStyle;

    protected NavigatorItemLiteFormatStyle _itemFormatStyle;

    protected NavigatorItemLiteColorStyle _normalItemStyle;

    protected NavigatorItemLiteColorStyle _selectedItemStyle;

    protected ButtonColorStyle _disabledScrollButtonStyle;

    protected ButtonColorStyle _hoverScrollButtonStyle;

    protected ButtonColorStyle _normalScrollButtonStyle;

    protected ButtonFormatStyle _scrollButtonFormatStyle;

    protected ButtonColorStyle _selectedScrollButtonStyle;

    protected NavigatorGroupLiteColorStyle currentGroupColorStyle;

    protected NavigatorItemLiteColorStyle currentItemColorStyle;

    protected NavigatorItemLiteFormatStyle currentItemFormatStyle;

    protected NavigatorItemLiteFormatStyle currentItemParentFormatStyle;

    protected ButtonColorStyle currentScrollButtonColorStyle;

    protected ButtonFormatStyle currentScrollButtonFormatStyle;

    protected Timer scrollTimer;

    protected Int32 scrollTimerValue = 10;

    #endregion

    #region Constructors and Destructor

    public ListBarLite()
    {
      Initialize();
    }

    /// <summary>
    /// Used by the base class's design-mode construction path; it runs the same Initialize as the
    /// public constructor, so both end up with identical collections, buttons, styles and timer.
    /// </summary>
    protected ListBarLite(Boolean design)
      : base(design)
    {
      Initialize();
    }

    /// <summary>
    /// Order matters only in that the groups collection must exist before any caller reaches
    /// Groups; every field touched here is created fresh, so calling this twice would leave the
    /// first set of objects still subscribed.
    /// </summary>
    private void Initialize()
    {
      _groups = new ListGroupLiteCollection(this);
      _groups.Adding += OnGroupCollectionAdding;
      _groups.Added += OnGroupCollectionAdded;
      _groups.Clearing += OnGroupCollectionClearing;
      _groups.Cleared += OnGroupCollectionCleared;
      _groups.Removing += OnGroupCollectionRemoving;
      _groups.Removed += OnGroupCollectionRemoved;

      // Both scroll buttons share the same mouse and paint handlers, but only the top-left one
      // also subscribes to Click. Each starts hidden and is added to Controls so it is parented
      // and disposed with this control.
      scrollButtonTopLeft = new LidorSystems.IntegralUI.Controls.Button();
      scrollButtonTopLeft.Click += OnScrollButton_Click;
      scrollButtonTopLeft.MouseDown += OnScrollButton_MouseDown;
      scrollButtonTopLeft.MouseUp += OnScrollButton_MouseUp;
      scrollButtonTopLeft.MouseEnter += OnScrollButton_MouseEnter;
      scrollButtonTopLeft.MouseMove += OnScrollButton_MouseMove;
      scrollButtonTopLeft.MouseLeave += OnScrollButton_MouseLeave;
      scrollButtonTopLeft.Paint += OnScrollButtont_Paint;
      scrollButtonTopLeft.Hide();
      Controls.Add(scrollButtonTopLeft);

      scrollButtonBottomRight = new LidorSystems.IntegralUI.Controls.Button();
      scrollButtonBottomRight.MouseDown += OnScrollButton_MouseDown;
      scrollButtonBottomRight.MouseUp += OnScrollButton_MouseUp;
      scrollButtonBottomRight.MouseEnter += OnScrollButton_MouseEnter;
      scrollButtonBottomRight.MouseMove += OnScrollButton_MouseMove;
      scrollButtonBottomRight.MouseLeave += OnScrollButton_MouseLeave;
      scrollButtonBottomRight.Paint += OnScrollButtont_Paint;
      scrollButtonBottomRight.Hide();
      Controls.Add(scrollButtonBottomRight);

      // The current* style objects are assigned to fields directly, while the
      // Disabled/Focused/Hover/Normal/Selected and format styles go through their public property
      // setters.
      currentGroupParentFormatStyle = new NavigatorGroupLiteFormatStyle();
      currentGroupColorStyle = new NavigatorGroupLiteColorStyle();
      currentGroupFormatStyle = new NavigatorGroupLiteFormatStyle();
      DisabledGroupStyle = new NavigatorGroupLiteColorStyle();
      FocusedGroupStyle = new NavigatorGroupLiteColorStyle();
      HoverGroupStyle = new NavigatorGroupLiteColorStyle();
      GroupFormatStyle = new NavigatorGroupLiteFormatStyle();
      NormalGroupStyle = new NavigatorGroupLiteColorStyle();
      SelectedGroupStyle = new NavigatorGroupLiteColorStyle();

      currentItemParentFormatStyle = new NavigatorItemLiteFormatStyle();
      currentItemColorStyle = new NavigatorItemLiteColorStyle();
      currentItemFormatStyle = new NavigatorItemLiteFormatStyle();
      DisabledItemStyle = new NavigatorItemLiteColorStyle();
      FocusedItemStyle = new NavigatorItemLiteColorStyle();
      HoverItemStyle = new NavigatorItemLiteColorStyle();
      ItemFormatStyle = new NavigatorItemLiteFormatStyle();
      NormalItemStyle = new NavigatorItemLiteColorStyle();
      SelectedItemStyle = new NavigatorItemLiteColorStyle();

      currentScrollButtonColorStyle = new ButtonColorStyle();
      currentScrollButtonFormatStyle = new ButtonFormatStyle();
      DisabledScrollButtonStyle = new ButtonColorStyle();
      HoverScrollButtonStyle = new ButtonColorStyle();
      NormalScrollButtonStyle = new ButtonColorStyle();
      ScrollButtonFormatStyle = new ButtonFormatStyle();
      SelectedScrollButtonStyle = new ButtonColorStyle();

      // Created disabled with a 100 ms interval; it only ticks once something sets Enabled or
      // calls Start, and Dispose stops it and detaches scrollTimer_Tick.
      scrollTimer = new Timer();
      scrollTimer.Tick += scrollTimer_Tick;
      scrollTimer.Interval = 100;
      scrollTimer.Enabled = false;
    }

    #endregion

    #region Public properties

    [DefaultValue(null)]
    [Description("Defines the image list for groups.")]
    [Category("Appearance")]
    public ImageList GroupImageList
    {
      get
      {
        return (_groupImageList);
      }
      set
      {
        // Assigning the same list again does nothing; a different list, including null, triggers a
        // relayout because image sizes affect group height.
        if (_groupImageList != value)
        {
          _groupImageList = value;
          UpdateLayout();
        }
      }
    }

    [Category("Appearance")]
    [Description("Gets or sets the spacing between groups.")]
    [DefaultValue(1)]
    public Int32 GroupSpacing
    {
      get
      {
        return (_groupSpacing);
      }
      set
      {
        // Values outside 0 to 255 are silently ignored rather than clamped: setting 300 leaves the
        // previous spacing and skips UpdateLayout.
        if (_groupSpacing != value && value >= 0 && value <= 255)
        {
          _groupSpacing = value;
          UpdateLayout();
        }
      }
    }

    [Description("Defines the image list for group items.")]
    [Category("Appearance")]
    [DefaultValue(null)]
    public ImageList ItemImageList
    {
      get
      {
        return (_itemImageList);
      }
      set
      {
        if (_itemImageList != value)
        {
          _itemImageList = value;
          UpdateLayout();
        }
      }
    }

    [Category("Appearance")]
    [Description("Gets or sets the spacing between items.")]
    [DefaultValue(1)]
    public Int32 ItemSpacing
    {
      get
      {
        return (_itemSpacing);
      }
      set
      {
        // Same 0 to 255 rule as GroupSpacing; a rejected value keeps the old spacing and does not
        // relayout.
        if (_itemSpacing != value && value >= 0 && value <= 255)
        {
          _itemSpacing = value;
          UpdateLayout();
        }
      }
    }

    [Category("Appearance")]
    [DefaultValue(Orientation.Vertical)]
    [Description("Determinies how groups are arranged in the control.")]
    public Orientation Orientation
    {
      get
      {
        return (_orientation);
      }
      set
      {
        if (_orientation != value)
        {
          // The scroll position is reset while the old orientation is still in effect, so the
          // range check in CurrentScrollPos runs against the old axis; the reset to Point.Empty
          // only takes if 0 lies between scrollMinValue and scrollMaxValue.
          CurrentScrollPos = Point.Empty;
          _orientation = value;
          UpdateLayout();
        }
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public ContentPanel ContentPanel
    {
      get
      {
        // Returns the panel held in the inherited _contentPanel field; Content serialization lets
        // the designer persist the panel's contents even though the property is read-only.
        return (_contentPanel);
      }
    }

    /// <summary>
    /// Holds a position on one axis only; the other coordinate is always forced to 0, and the
    /// result is mirrored into the inherited scrollPos field.
    /// </summary>
    protected Point CurrentScrollPos
    {
      get
      {
        return (_currentScrollPos);
      }
      set
      {
        // Values outside scrollMinValue..scrollMaxValue are dropped, not clamped. With a vertical
        // layout, min 0 and max 100, assigning (5, 40) stores (0, 40); assigning (0, 150) keeps
        // (0, 40) but still copies it to scrollPos.
        switch (Orientation)
        {
          case Orientation.Horizontal:
            if (value.X >= scrollMinValue && value.X <= scrollMaxValue)
              _currentScrollPos = new Point(value.X, 0);
            break;
          default:
            if (value.Y >= scrollMinValue && value.Y <= scrollMaxValue)
              _currentScrollPos = new Point(0, value.Y);
            break;
        }
        scrollPos = _currentScrollPos;
      }
    }

    [DefaultValue(NavigatorExpandMode.Multi)]
    [Category("Behavior")]
    [Description("Determines how many groups can expand.")]
    public NavigatorExpandMode ExpandMode
    {
      get
      {
        return (_expandMode);
      }
      set
      {
        if (_expandMode != value)
        {
          // As with Orientation, the scroll position is cleared before the mode changes because
          // expanding one or many groups changes the content length and thus the valid range.
          CurrentScrollPos = Point.Empty;
          _expandMode = value;
          UpdateLayout();
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("Behavior")]
    [Description("Gets the collection of groups that are assigned to the control.")]
    public ListGroupLiteCollection Groups
    {
      get
      {
        return (_groups);
      }
    }

    [Category("Behavior")]
    [Description("Gets or sets a value indicating whether the control displays scroll buttons when they are needed.")]
    [DefaultValue(true)]
    public Boolean Scrollable
    {
      get
      {
        return (_scrollable);
      }
      set
      {
        // Turning scrolling on or off changes whether scroll buttons take space, so layout is
        // recalculated on every change.
        if (_scrollable != value)
        {
          _scrollable = value;
          UpdateLayout();
        }
      }
    }

    [Category("Behavior")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ListGroupLite FocusedGroup
    {
      get
      {
        // The getter recomputes the cached _focusedGroup from the shared _focusedObject on each
        // read, returning null when focus sits on an item, or on a group that is hidden, or
        // disabled outside design mode.
        if (_focusedObject is ListGroupLite && IsObjectVisible(_focusedObject) && (IsObjectEnabled(_focusedObject) || IsDesignOnly()))
          _focusedGroup = (ListGroupLite)_focusedObject;
        else
          _focusedGroup = null;
        return (_focusedGroup);
      }
      set
      {
        // Compares against the cached field, not the getter, so the check uses whatever the last
        // read or write left in _focusedGroup.
        if (_focusedGroup != value)
        {
          // Null is always accepted, clearing focus; a non-null group must be visible and either
          // enabled or in design mode, otherwise the assignment is ignored without raising events.
          if (value == null || (value != null && IsObjectVisible(value) && (IsObjectEnabled(value) || IsDesignOnly())))
          {
            // Handlers of the changing event can set Cancel to veto the change; when they do, no
            // focus fields change and no changed event is raised.
            ObjectCancelEventArgs e = new ObjectCancelEventArgs(value);
            OnFocusedObjectChanging(e);
            if (!e.Cancel)
            {
              _focusedGroup = value;
              // A group and an item cannot both hold focus, so the item focus is cleared and
              // _focusedObject, shared with the base class, now points at the group.
              _focusedItem = null;
              _focusedObject = value;
              OnFocusedObjectChanged(new ObjectEventArgs(_focusedObject));
              // Focusing a group also makes it the selected object, so SelectedObject's own logic
              // runs after the changed event.
              SelectedObject = _focusedObject;
            }
          }
        }
      }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Detaches every handler Initialize attached to the groups collection and scroll buttons, plus
    /// OnStyleChanged on the non-null style objects, so those objects hold no references back to
    /// this control.
    /// </summary>
    protected override void Dispose(Boolean disposing)
    {
      if (_groups != null)
      {
        _groups.Adding -= OnGroupCollectionAdding;
        _groups.Added -= OnGroupCollectionAdded;
        _groups.Clearing -= OnGroupCollectionClearing;
        _groups.Cleared -= OnGroupCollectionCleared;
        _groups.Removing -= OnGroupCollectionRemoving;
        _groups.Removed -= OnGroupCollectionRemoved;
      }
      if (scrollButtonTopLeft != null)
      {
        scrollButtonTopLeft.MouseDown -= OnScrollButton_MouseDown;
        scrollButtonTopLeft.MouseUp -= OnScrollButton_MouseUp;
        scrollButtonTopLeft.MouseEnter -= OnScrollButton_MouseEnter;
        scrollButtonTopLeft.MouseMove -= OnScrollButton_MouseMove;
        scrollButtonTopLeft.MouseLeave -= OnScrollButton_MouseLeave;
        scrollButtonTopLeft.Paint -= OnScrollButtont_Paint;
      }
      if (scrollButtonBottomRight != null)
      {
        scrollButtonBottomRight.MouseDown -= OnScrollButton_MouseDown;
        scrollButtonBottomRight.MouseUp -= OnScrollButton_MouseUp;
        scrollButtonBottomRight.MouseEnter -= OnScrollButton_MouseEnter;
        scrollButtonBottomRight.MouseMove -= OnScrollButton_MouseMove;
        scrollButtonBottomRight.MouseLeave -= OnScrollButton_MouseLeave;
        scrollButtonBottomRight.Paint -= OnScrollButtont_Paint;
      }
      if (_disabledGroupStyle != null)
        _disabledGroupStyle.StyleChanged -= OnStyleChanged;
      if (_hoverGroupStyle != null)
        _hoverGroupStyle.StyleChanged -= OnStyleChanged;
      if (_normalGroupStyle != null)
        _normalGroupStyle.StyleChanged -= OnStyleChanged;
      if (_selectedGroupStyle != null)
        _selectedGroupStyle.StyleChanged -= OnStyleChanged;
      if (_groupFormatStyle != null)
        _groupFormatStyle.StyleChanged -= OnStyleChanged;
      if (_disabledItemStyle != null)
        _disabledItemStyle.StyleChanged -= OnStyleChanged;
      if (_hoverItemStyle != null)
        _hoverItemStyle.StyleChanged -= OnStyleChanged;
      if (_normalItemStyle != null)
        _normalItemStyle.StyleChanged -= OnStyleChanged;
      if (_selectedItemStyle != null)
        _selectedItemStyle.StyleChanged -= OnStyleChanged;
      if (_itemFormatStyle != null)
        _itemFormatStyle.StyleChanged -= OnStyleChanged;
      if (_disabledScrollButtonStyle != null)
        _disabledScrollButtonStyle.StyleChanged -= OnStyleChanged;
      if (_hoverScrollButtonStyle != null)
        _hoverScrollButtonStyle.StyleChanged -= OnStyleChanged;
      if (_normalScrollButtonStyle != null)
        _normalScrollButtonStyle.StyleChanged -= OnStyleChanged;
      if (_selectedScrollButtonStyle != null)
        _selectedScrollButtonStyle.StyleChanged -= OnStyleChanged;
      if (_scrollButtonFormatStyle != null)
        _scrollButtonFormatStyle.StyleChanged -= OnStyleChanged;
      // The timer is stopped and its Tick handler removed on every call, but the timer itself is
      // only disposed when disposing is true, matching the managed-resource rule of the dispose
      // pattern.
      if (scrollTimer != null)
      {
        if (scrollTimer.Enabled)
        {
          scrollTimer.Enabled = false;
          scrollTimer.Stop();
        }
        scrollTimer.Tick -= scrollTimer_Tick;
        if (disposing)
          scrollTimer.Dispose();
      }
      // Called last so the base class, which owns Controls including both scroll buttons, tears
      // down after this control's own subscriptions are gone.
      base.Dispose(disposing);
    }

    #endregion
  }
}
