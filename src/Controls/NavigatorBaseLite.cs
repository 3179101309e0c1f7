/*
 * Abstract base for a list-style navigator control that hosts a ContentPanel child and presents
 * that panel's input as the control's own. The panel's mouse, key, drag and focus events are
 * forwarded to the control's matching On* methods, and the coordinates for drag and most mouse
 * events are rebased into the panel's client space. The internal CallOn* methods do the same job
 * for senders handed in from elsewhere in the assembly. Items live in CurrentList, and the
 * Get*Object helpers walk it in order, optionally skipping entries that fail the enabled and
 * item-type checks. Selection and focus changes are raised through paired before and after events,
 * and layout is rerun on each resize through the virtual UpdateLayout.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Collections;

#endregion

namespace QuickStart.Controls
{
    public abstract class NavigatorBaseLite : ControlBase
    {
        #region Class Implementation

        /// <summary>
        /// Measured size of the list content, kept for derived classes to fill in.
        /// </summary>
        protected SizeF listSize = SizeF.Empty;
        /// <summary>
        /// Client area of the content panel, kept for derived layout code.
        /// </summary>
        protected Rectangle panelClientRect = Rectangle.Empty;
        /// <summary>
        /// Current scroll offset; ResetScrollPos sets it back to (0,0).
        /// </summary>
        protected Point scrollPos = Point.Empty;

        #region Constuctors

        /// <summary>
        /// Both constructors run the same Initialize, so the panel and the list exist whichever
        /// base constructor is used.
        /// </summary>
        public NavigatorBaseLite()
        {
            Initialize();
        }
        /// <summary>
        /// Passes the design flag to the base constructor before the shared setup runs.
        /// </summary>
        protected
        NavigatorBaseLite(bool design) : base(design)
        {
            Initialize();
        }

        /// <summary>
        /// Builds the hosted panel and the item list; runs once per instance from either
        /// constructor.
        /// </summary>
        private void Initialize()
        {
            // The panel gets TabStop false, so tabbing lands on this control and not on the panel
            // inside it.
            _contentPanel = new ContentPanel();
            _contentPanel.TabStop = false;
            // The panel is added to Controls before its events are hooked, and the hooks then
            // route its input back to this control.
            Controls.Add(_contentPanel);
            LoadContentPanelEvents();
            // The list is created with this control as its owner, and CurrentList hands out this
            // single instance for the control's lifetime.
            _currentList = new ObjectCollection(this);
        }

        /// <summary>
        /// Unhooks every panel handler that LoadContentPanelEvents attached, then lets the base
        /// class finish disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            UnloadContentPanelEvents();
            base.Dispose(disposing);
        }

        #endregion

        #region Collection Objects

        /// <summary>
        /// Hidden from the property grid and skipped by designer serialization, so the list is only
        /// filled at run time, normally by UpdateCurrentList overrides.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Behavior")]
        public ObjectCollection CurrentList
        {
            // Returns the same collection each time; callers can change its contents but cannot
            // replace it.
            get
            {
                return _currentList;
            }
        }

        #endregion

        #region Design Service

        /// <summary>
        /// Exposes the base DesignOnly flag to derived classes.
        /// </summary>
        protected bool IsDesignOnly()
        {
            return base.DesignOnly;
        }

        /// <summary>
        /// Same value as IsDesignOnly, but reachable from other types in this assembly.
        /// </summary>
        internal bool InternalIsDesignOnly()
        {
            return base.DesignOnly;
        }

        /// <summary>
        /// True when the control is hosted by a designer or is flagged as design-only, so code
        /// guarded by it skips run-time behaviour in both cases.
        /// </summary>
        protected bool IsDesignMode
        {
            get
            {
                return DesignMode || DesignOnly;
            }
        }
        /// <summary>
        /// Gives classes in the same assembly the IsDesignMode value.
        /// </summary>
        internal bool InternalIsDesignMode
        {
            get
            {
                return IsDesignMode;
            }
        }

        #endregion

        #region Design Service Events

        /// <summary>
        /// Subscribes one handler per panel event so that input on the panel surfaces as this
        /// control's events. Each line must be matched in UnloadContentPanelEvents, or the panel
        /// keeps a delegate that points back at this control.
        /// </summary>
        private void LoadContentPanelEvents()
        {
            _contentPanel.Click += _contentPanel_Click;
            _contentPanel.DoubleClick += _contentPanel_DoubleClick;
            _contentPanel.DragDrop += _contentPanel_DragDrop;
            _contentPanel.DragEnter += _contentPanel_DragEnter;
            _contentPanel.DragLeave += _contentPanel_DragLeave;
            _contentPanel.DragOver += _contentPanel_DragOver;
            _contentPanel.Enter += _contentPanel_Enter;
            _contentPanel.GotFocus += _contentPanel_GotFocus;
            _contentPanel.KeyDown += _contentPanel_KeyDown;
            _contentPanel.KeyPress += _contentPanel_KeyPress;
            _contentPanel.KeyUp += _contentPanel_KeyUp;
            _contentPanel.Leave += _contentPanel_Leave;
            _contentPanel.MouseCaptureChanged += _contentPanel_MouseCaptureChanged;
            _contentPanel.MouseClick += _contentPanel_MouseClick;
            _contentPanel.MouseDoubleClick += _contentPanel_MouseDoubleClick;
            _contentPanel.MouseDown += _contentPanel_MouseDown;
            _contentPanel.MouseEnter += _contentPanel_MouseEnter;
            _contentPanel.MouseHover += _contentPanel_MouseHover;
            _contentPanel.MouseLeave += _contentPanel_MouseLeave;
            _contentPanel.MouseMove += _contentPanel_MouseMove;
            _contentPanel.MouseUp += _contentPanel_MouseUp;
            _contentPanel.MouseWheel += _contentPanel_MouseWheel;
            _contentPanel.Paint += _contentPanel_Paint;
            _contentPanel.QueryContinueDrag += _contentPanel_QueryContinueDrag;
        }

        /// <summary>
        /// The exact mirror of LoadContentPanelEvents; an event added there must also be removed
        /// here.
        /// </summary>
        private void UnloadContentPanelEvents()
        {
            _contentPanel.Click -= _contentPanel_Click;
            _contentPanel.DoubleClick -= _contentPanel_DoubleClick;
            _contentPanel.DragDrop -= _contentPanel_DragDrop;
            _contentPanel.DragEnter -= _contentPanel_DragEnter;
            _contentPanel.DragLeave -= _contentPanel_DragLeave;
            _contentPanel.DragOver -= _contentPanel_DragOver;
            _contentPanel.Enter -= _contentPanel_Enter;
            _contentPanel.GotFocus -= _contentPanel_GotFocus;
            _contentPanel.KeyDown -= _contentPanel_KeyDown;
            _contentPanel.KeyPress -= _contentPanel_KeyPress;
            _contentPanel.KeyUp -= _contentPanel_KeyUp;
            _contentPanel.Leave -= _contentPanel_Leave;
            _contentPanel.MouseCaptureChanged -= _contentPanel_MouseCaptureChanged;
            _contentPanel.MouseClick -= _contentPanel_MouseClick;
            _contentPanel.MouseDoubleClick -= _contentPanel_MouseDoubleClick;
            _contentPanel.MouseDown -= _contentPanel_MouseDown;
            _contentPanel.MouseEnter -= _contentPanel_MouseEnter;
            _contentPanel.MouseHover -= _contentPanel_MouseHover;
            _contentPanel.MouseLeave -= _contentPanel_MouseLeave;
            _contentPanel.MouseMove -= _contentPanel_MouseMove;
            _contentPanel.MouseUp -= _contentPanel_MouseUp;
            _contentPanel.MouseWheel -= _contentPanel_MouseWheel;
            _contentPanel.Paint -= _contentPanel_Paint;
            _contentPanel.QueryContinueDrag -= _contentPanel_QueryContinueDrag;
        }

        private void _contentPanel_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }
        private void _contentPanel_DoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }
        /// <summary>
        /// Converts the drop point from the sender's client space to screen space and then into the
        /// panel's client space, and raises DragDrop with new args carrying that point. When the
        /// sender is the panel itself, the point comes out unchanged.
        /// </summary>
        private void _contentPanel_DragDrop(object sender, DragEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            DragEventArgs ee = new DragEventArgs(e.Data, e.KeyState, p.X, p.Y, e.AllowedEffect, e.Effect);
            OnDragDrop(ee);
        }
        private void _contentPanel_DragEnter(object sender, DragEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            DragEventArgs ee = new DragEventArgs(e.Data, e.KeyState, p.X, p.Y, e.AllowedEffect, e.Effect);
            OnDragEnter(ee);
        }
        private void _contentPanel_DragLeave(object sender, EventArgs e)
        {
            OnDragLeave(e);
        }
        /// <summary>
        /// Rebuilds the drag args with the panel-relative point and keeps the data, key state and
        /// effects from the original event.
        /// </summary>
        private void _contentPanel_DragOver(object sender, DragEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            DragEventArgs ee = new DragEventArgs(e.Data, e.KeyState, p.X, p.Y, e.AllowedEffect, e.Effect);
            OnDragOver(ee);
        }
        private void _contentPanel_Enter(object sender, EventArgs e)
        {
            OnEnter(e);
        }
        /// <summary>
        /// Passes focus from the panel to the control itself, so the control stays the focused
        /// element and its key handling runs.
        /// </summary>
        private void _contentPanel_GotFocus(object sender, EventArgs e)
        {
            Focus();
        }
        private void _contentPanel_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }
        private void _contentPanel_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }
        private void _contentPanel_KeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(e);
        }
        private void _contentPanel_Leave(object sender, EventArgs e)
        {
            OnLeave(e);
        }
        private void _contentPanel_MouseCaptureChanged(object sender, EventArgs e)
        {
            OnMouseCaptureChanged(e);
        }
        /// <summary>
        /// Rebuilds the mouse args with the same button, click count and wheel delta but with a
        /// point relative to the panel; for example, (5,5) in a child placed at (10,20) inside the
        /// panel becomes (15,25).
        /// </summary>
        private void _contentPanel_MouseClick(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            MouseEventArgs ee = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            OnMouseClick(ee);
        }
        private void _contentPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            MouseEventArgs ee = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            OnMouseDoubleClick(ee);
        }
        /// <summary>
        /// Raises MouseDown with the args received from the panel; the rebased args built here are
        /// not the ones passed on.
        /// </summary>
        private void _contentPanel_MouseDown(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            MouseEventArgs ee = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            OnMouseDown(e);
        }
        private void _contentPanel_MouseEnter(object sender, EventArgs e)
        {
            OnMouseEnter(e);
        }
        private void _contentPanel_MouseHover(object sender, EventArgs e)
        {
            OnMouseHover(e);
        }
        private void _contentPanel_MouseLeave(object sender, EventArgs e)
        {
            OnMouseLeave(e);
        }
        private void _contentPanel_MouseMove(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            MouseEventArgs ee = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            OnMouseMove(ee);
        }
        private void _contentPanel_MouseUp(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            MouseEventArgs ee = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            OnMouseUp(ee);
        }
        /// <summary>
        /// Keeps the wheel Delta from the original event, so derived scrolling code sees the real
        /// wheel amount.
        /// </summary>
        private void _contentPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            MouseEventArgs ee = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            OnMouseWheel(ee);
        }
        /// <summary>
        /// Empty by default; derived classes override it to draw the list onto the panel.
        /// </summary>
        protected virtual void _contentPanel_Paint(object sender, PaintEventArgs e)
        {
        }
        private void _contentPanel_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            OnQueryContinueDrag(e);
        }

        /// <summary>
        /// The CallOn* methods let other types in this assembly raise this control's events from
        /// their own handlers. The sender must be a Control, because the mouse and drag variants
        /// cast it in order to map points into the panel's client space.
        /// </summary>
        internal void CallOnClick(object sender, EventArgs e)
        {
            OnClick(e);
        }
        internal void CallOnDoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }
        /// <summary>
        /// Maps the sender-relative drop point through screen coordinates into panel coordinates
        /// before raising DragDrop.
        /// </summary>
        internal void CallOnDragDrop(object sender, DragEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            DragEventArgs ee = new DragEventArgs(e.Data, e.KeyState, p.X, p.Y, e.AllowedEffect, e.Effect);
            OnDragDrop(ee);
        }
        internal void CallOnDragEnter(object sender, DragEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            DragEventArgs ee = new DragEventArgs(e.Data, e.KeyState, p.X, p.Y, e.AllowedEffect, e.Effect);
            OnDragEnter(ee);
        }
        internal void CallOnDragLeave(object sender, EventArgs e)
        {
            OnDragLeave(e);
        }
        internal void CallOnDragOver(object sender, DragEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            DragEventArgs ee = new DragEventArgs(e.Data, e.KeyState, p.X, p.Y, e.AllowedEffect, e.Effect);
            OnDragOver(ee);
        }
        internal void CallOnEnter(object sender, EventArgs e)
        {
            OnEnter(e);
        }
        internal void CallOnKeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }
        internal void CallOnKeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }
        internal void CallOnKeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(e);
        }
        internal void CallOnLeave(object sender, EventArgs e)
        {
            OnLeave(e);
        }
        internal void CallOnMouseCaptureChanged(object sender, EventArgs e)
        {
            OnMouseCaptureChanged(e);
        }
        internal void CallOnMouseClick(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            MouseEventArgs ee = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            OnMouseClick(ee);
        }
        internal void CallOnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            MouseEventArgs ee = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            OnMouseDoubleClick(ee);
        }
        /// <summary>
        /// Unlike the panel's own MouseDown handler, this path passes the rebased args on.
        /// </summary>
        internal void CallOnMouseDown(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            MouseEventArgs ee = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            OnMouseDown(ee);
        }
        internal void CallOnMouseEnter(object sender, EventArgs e)
        {
            OnMouseEnter(e);
        }
        internal void CallOnMouseHover(object sender, EventArgs e)
        {
            OnMouseHover(e);
        }
        internal void CallOnMouseLeave(object sender, EventArgs e)
        {
            OnMouseLeave(e);
        }
        internal void CallOnMouseMove(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            MouseEventArgs ee = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            OnMouseMove(ee);
        }
        internal void CallOnMouseUp(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            MouseEventArgs ee = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            OnMouseUp(ee);
        }
        internal void CallOnMouseWheel(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            Point p = _contentPanel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
            MouseEventArgs ee = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            OnMouseWheel(ee);
        }
        internal void CallOnQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            OnQueryContinueDrag(e);
        }

        #endregion

        #region Events

        /// <summary>
        /// Backing delegates for the four custom events; each starts null until a handler is added.
        /// </summary>
        private ObjectEventHandler m_AfterSelect;
        private ObjectCancelEventHandler m_BeforeSelect;
        private ObjectEventHandler m_FocusedObjectChanged;
        private ObjectCancelEventHandler m_FocusedObjectChanging;

        /// <summary>
        /// The add and remove accessors are marked Synchronized, so they lock on this instance and
        /// concurrent subscriptions cannot lose each other's delegates through Delegate.Combine or
        /// Remove.
        /// </summary>
        public event ObjectEventHandler AfterSelect
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                m_AfterSelect = (ObjectEventHandler)Delegate.Combine(m_AfterSelect, value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                m_AfterSelect = (ObjectEventHandler)Delegate.Remove(m_AfterSelect, value);
            }
        }
        public event ObjectCancelEventHandler BeforeSelect
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                m_BeforeSelect = (ObjectCancelEventHandler)Delegate.Combine(m_BeforeSelect, value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                m_BeforeSelect = (ObjectCancelEventHandler)Delegate.Remove(m_BeforeSelect, value);
            }
        }
        public event ObjectEventHandler FocusedObjectChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                m_FocusedObjectChanged = (ObjectEventHandler)Delegate.Combine(m_FocusedObjectChanged, value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                m_FocusedObjectChanged = (ObjectEventHandler)Delegate.Remove(m_FocusedObjectChanged, value);
            }
        }
        public event ObjectCancelEventHandler FocusedObjectChanging
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                m_FocusedObjectChanging = (ObjectCancelEventHandler)Delegate.Combine(m_FocusedObjectChanging, value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                m_FocusedObjectChanging = (ObjectCancelEventHandler)Delegate.Remove(m_FocusedObjectChanging, value);
            }
        }

        /// <summary>
        /// Raised before a selection is applied. The args object is passed straight to the
        /// handlers, so the caller can read back whatever they set on it once this returns.
        /// </summary>
        protected virtual void OnBeforeSelect(ObjectCancelEventArgs e)
        {
            if (m_BeforeSelect != null)
            {
                m_BeforeSelect(this, e);
            };
        }
        /// <summary>
        /// Raised after a selection has taken effect; does nothing when there are no subscribers.
        /// </summary>
        protected virtual void OnAfterSelect(ObjectEventArgs e)
        {
            if (m_AfterSelect != null)
            {
                m_AfterSelect(this, e);
            };
        }
        /// <summary>
        /// Not virtual, unlike the selection raisers, so derived classes cannot change how
        /// focus-change events are raised.
        /// </summary>
        protected void OnFocusedObjectChanging(ObjectCancelEventArgs e)
        {
            if (m_FocusedObjectChanging != null)
            {
                m_FocusedObjectChanging(this, e);
            };
        }
        protected void OnFocusedObjectChanged(ObjectEventArgs e)
        {
            if (m_FocusedObjectChanged != null)
            {
                m_FocusedObjectChanged(this, e);
            };
        }

        #endregion

        #region Controls

        /// <summary>
        /// The hosted child that receives all input and painting; created in Initialize.
        /// </summary>
        protected ContentPanel _contentPanel;

        #endregion

        #region Objects

        private ObjectCollection _currentList;
        /// <summary>
        /// Item that currently has keyboard focus, or null.
        /// </summary>
        protected object _focusedObject = null;
        /// <summary>
        /// Item under the mouse pointer; GetHoverObject hides it while a drag is running.
        /// </summary>
        protected object _hoverObject = null;
        protected object _selectedObject = null;

        protected int currentItemCount = 0;
        protected object firstVisibleObject = null;
        /// <summary>
        /// Starts at -1, which lies outside any valid list index.
        /// </summary>
        protected int prevCurrentIndex = -1;
        protected object prevHoverObject = null;
        protected int visibleItemCount = 0;

        #endregion

        #region Scroll Bars

        protected bool isHScrollVisible = false;
        protected bool isVScrollVisible = false;

        #endregion

        #region Object Changes

        /// <summary>
        /// Null-tolerant wrapper; with a null item nothing happens.
        /// </summary>
        protected void ChangeObjectSelection(NavigatorBaseLiteObject obj, bool value)
        {
            if (obj != null)
            {
                obj.ChangeSelection(value);
            }
        }

        #endregion

        #region Object Mouse Layout Over

        /// <summary>
        /// Reports no hover item while a drag is starting or a drag-over is in progress, so hover
        /// feedback does not compete with drag feedback; otherwise it returns the stored hover
        /// item.
        /// </summary>
        public virtual object GetHoverObject()
        {
            if (draggingStarted || dragOverInProcess)
            {
                return null;
            }
            return _hoverObject;
        }

        #endregion

        #region Objects

        /// <summary>
        /// Picks the image that matches the item's selection state and does not fall back to the
        /// other one. A selected item with no SelectedImage yields null even if Image is set, and a
        /// null item also yields null.
        /// </summary>
        protected Image GetObjectImage(NavigatorBaseLiteObject obj)
        {
            if (obj != null)
            {
                if (obj.Selected)
                {
                    if (obj.SelectedImage != null)
                    {
                        return obj.SelectedImage;
                    }
                }
                else
                {
                    if (obj.Image != null)
                    {
                        return obj.Image;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Shortcut for the item just before obj, with no filtering.
        /// </summary>
        protected object GetPrevObject(object obj)
        {
            return GetPrevObject(obj, 1, false, false);
        }
        /// <summary>
        /// Starts at obj's index minus step and, when either flag is set, scans backwards from
        /// there for the first entry that passes IsObjectEnabled and, if it is a NavigatorItemLite,
        /// has ItemType Item. Both flags switch on the same combined filter. Example: in [A,
        /// B(disabled), C], GetPrevObject(C, 1, true, false) starts at index 1, skips B and returns
        /// A. It returns null when obj is null or not in the list, when the start index falls
        /// outside the list (step 2 from index 1 gives -1), or when no earlier entry passes.
        /// </summary>
        protected object GetPrevObject(object obj, int step, bool onlyEnabled, bool skipSeparators)
        {
            if (obj != null && CurrentList.Contains(obj))
            {
                int pos = CurrentList.IndexOf(obj) - step;
                if (pos >= 0 && pos < CurrentList.Count)
                {
                    if (!(onlyEnabled || skipSeparators))
                    {
                        return CurrentList[pos];
                    }
                    else
                    {
                        // Only the start index is range-checked; the scan itself may go below it
                        // all the way to index 0.
                        for (int i = pos; i >= 0; i--)
                        {
                            // IsObjectEnabled is false for anything that is not a
                            // NavigatorBaseLiteObject, so the filtered path can only return such
                            // objects.
                            if (IsObjectEnabled(CurrentList[i]) == true)
                            {
                                if (CurrentList[i] is NavigatorItemLite)
                                {
                                    if (((NavigatorItemLite)CurrentList[i]).ItemType ==
                                    NavigatorItemLiteType.Item)
                                    {
                                        return CurrentList[i];
                                    }
                                }
                                else
                                {
                                    return CurrentList[i];
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Shortcut for the item just after obj, with no filtering.
        /// </summary>
        protected object GetNextObject(object obj)
        {
            return GetNextObject(obj, 1, false, false);
        }
        /// <summary>
        /// Mirrors GetPrevObject going forwards: it starts at obj's index plus step and scans
        /// towards the end of the list under the same combined filter. It has no Contains check, so
        /// the start position comes straight from IndexOf. Example: in [A, B(disabled), C],
        /// GetNextObject(A, 1, false, true) starts at B, skips it and returns C.
        /// </summary>
        protected object GetNextObject(object obj, int step, bool onlyEnabled, bool skipSeparators)
        {
            if (obj != null)
            {
                int pos = CurrentList.IndexOf(obj) + step;
                if (pos >= 0 && pos < CurrentList.Count)
                {
                    if (!(onlyEnabled || skipSeparators))
                    {
                        return CurrentList[pos];
                    }
                    else
                    {
                        for (int i = pos; i < CurrentList.Count; i++)
                        {
                            if (IsObjectEnabled(CurrentList[i]) == true)
                            {
                                if (CurrentList[i] is NavigatorItemLite)
                                {
                                    if (((NavigatorItemLite)CurrentList[i]).ItemType ==
                                        NavigatorItemLiteType.Item)
                                    {
                                        return CurrentList[i];
                                    }
                                }
                                else
                                {
                                    return CurrentList[i];
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns index 0 outright when neither flag is set; otherwise it returns the first entry
        /// that passes the enabled and item-type filter. An empty list gives null.
        /// </summary>
        protected object GetFirstObject(bool onlyEnabled, bool skipSeparators)
        {
            if (CurrentList.Count > 0)
            {
                if (!(onlyEnabled || skipSeparators))
                {
                    return CurrentList[0];
                }
                else
                {
                    for (int i = 0; i < CurrentList.Count; i++)
                    {
                        if (IsObjectEnabled(CurrentList[i]) == true)
                        {
                            if (CurrentList[i] is NavigatorItemLite)
                            {
                                if (((NavigatorItemLite)CurrentList[i]).ItemType ==
                                    NavigatorItemLiteType.Item)
                                {
                                    return CurrentList[i];
                                }
                            }
                            else
                            {
                                return CurrentList[i];
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Scans from the end of the list under the same rules as GetFirstObject and returns the
        /// last entry that qualifies, or null.
        /// </summary>
        protected object GetLastObject(bool onlyEnabled, bool skipSeparators)
        {
            if (CurrentList.Count > 0)
            {
                if (!(onlyEnabled || skipSeparators))
                {
                    return CurrentList[CurrentList.Count - 1];
                }
                else
                {
                    for (int i = CurrentList.Count - 1; i >= 0; i--)
                    {
                        if (IsObjectEnabled(CurrentList[i]) == true)
                        {
                            if (CurrentList[i] is NavigatorItemLite)
                            {
                                if (((NavigatorItemLite)CurrentList[i]).ItemType ==
                                    NavigatorItemLiteType.Item)
                                {
                                    return CurrentList[i];
                                }
                            }
                            else
                            {
                                return CurrentList[i];
                            }
                        }
                    }
                }
            }
            return null;
        }

        #endregion

        #region Objects Virtuals

        /// <summary>
        /// Lets other types in the assembly check the same two drag flags that GetHoverObject
        /// consults.
        /// </summary>
        internal bool IsDragDropInProcess()
        {
            return (draggingStarted || dragOverInProcess);
        }

        /// <summary>
        /// Objects that are not NavigatorBaseLiteObject count as disabled; derived classes may
        /// override this to widen the rule, and the Get*Object scans then follow suit.
        /// </summary>
        protected virtual bool IsObjectEnabled(object obj)
        {
            return ((obj != null) &&
                    (obj is NavigatorBaseLiteObject) &&
                    ((NavigatorBaseLiteObject)obj).Enabled);
        }
        /// <summary>
        /// False for null and for anything that is not a NavigatorBaseLiteObject; otherwise it
        /// returns the item's CanSelect value.
        /// </summary>
        protected virtual bool IsObjectSelectable(object obj)
        {
            return ((obj != null) &&
                    (obj is NavigatorBaseLiteObject) &&
                    ((NavigatorBaseLiteObject)obj).CanSelect);
        }
        /// <summary>
        /// False for null and for anything that is not a NavigatorBaseLiteObject; otherwise it
        /// returns the item's Visible value.
        /// </summary>
        protected virtual bool IsObjectVisible(object obj)
        {
            return ((obj != null) &&
                    (obj is NavigatorBaseLiteObject) &&
                    ((NavigatorBaseLiteObject)obj).Visible);
        }

        protected void ResetScrollPos()
        {
            scrollPos = Point.Empty;
        }

        /// <summary>
        /// A NavigatorBaseLiteObject is selected as a component, null selects the control itself,
        /// and any other non-null object is ignored.
        /// </summary>
        protected virtual void SelectObject(object obj)
        {
            if (obj != null)
            {
                if (obj is NavigatorBaseLiteObject)
                {
                    SelectComponent((NavigatorBaseLiteObject)obj);
                };
            }
            else
            {
                SelectControl();
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// Layout is rebuilt before the base raises Resize, so Resize subscribers already see the
        /// new layout.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            UpdateLayout(UpdateAction.All, false);
            base.OnResize(e);
        }

        /// <summary>
        /// The base version only empties the list; overrides are expected to refill it.
        /// </summary>
        protected virtual void UpdateCurrentList()
        {
            CurrentList.Clear();
        }
        protected virtual void UpdateCurrentView()
        {
        }
        /// <summary>
        /// The base version ignores both arguments and runs the parameterless UpdateLayout; derived
        /// classes override it to act on the update flag.
        /// </summary>
        protected virtual void UpdateLayout(UpdateAction updateFlag, bool keepActive)
        {
            UpdateLayout();
        }

        #endregion

        #region Objects Bounds

        /// <summary>
        /// Returns Rectangle.Empty for anything that is not a NavigatorBaseLiteObject, null
        /// included.
        /// </summary>
        protected Rectangle GetObjectBounds(object obj)
        {
            return (obj is NavigatorBaseLiteObject) ?
                    ((NavigatorBaseLiteObject)obj).Bounds : Rectangle.Empty;
        }
        /// <summary>
        /// Non-NavigatorBaseLiteObject values are ignored silently.
        /// </summary>
        protected void SetObjectBounds(object obj, Rectangle rect)
        {
            if (obj is NavigatorBaseLiteObject)
            {
                ((NavigatorBaseLiteObject)obj).SetBounds(rect);
            }
        }
        /// <summary>
        /// These setters give derived classes access to the item layout setters; unlike
        /// SetObjectBounds, they take a typed argument and do not check for null.
        /// </summary>
        protected void SetObjectContentRect(NavigatorBaseLiteObject obj, RectangleF rect)
        {
            obj.SetContentRect(rect);
        }
        protected void SetObjectHeaderRect(NavigatorGroupLite group, RectangleF rect)
        {
            group.SetHeaderRect(rect);
        }
        protected void SetObjectImageRect(NavigatorBaseLiteObject obj, RectangleF rect)
        {
            obj.SetImageRect(rect);
        }
        protected void SetObjectTextRect(NavigatorBaseLiteObject obj, RectangleF rect)
        {
            obj.SetTextRect(rect);
        }
        protected void SetObjectTextSize(NavigatorBaseLiteObject obj, SizeF sz)
        {
            obj.SetTextSize(sz);
        }
        /// <summary>
        /// Clears the stored layout of a NavigatorBaseLiteObject; other values are ignored.
        /// </summary>
        protected void ResetObjectLayout(object obj)
        {
            if (obj is NavigatorBaseLiteObject)
            {
                ((NavigatorBaseLiteObject)obj).ResetLayout();
            };
        }
        #endregion

        #endregion
    }
}
