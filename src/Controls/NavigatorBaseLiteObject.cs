/*
 * Abstract base component for an object shown inside a NavigatorBaseLite parent. It holds the
 * object's text, images, enabled, visible and selection state, plus layout rectangles that the
 * parent writes through the internal setters. Setters that change appearance call UpdateParent,
 * which asks ParentBase to redo its layout, and then raise their change event. A fade runs on a
 * timer: StartFading takes a first step at once, and each tick steps FadeValue up until 255, then
 * repaints the object's bounds, resets FadeValue to -1 and stops the timer.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Style;

namespace QuickStart.Controls
{
	public abstract class NavigatorBaseLiteObject : Component, ICloneable
	{
		// Events
		public event UpdateEventHandler EnabledChanged;
		/// <summary>
		/// SelectedImage and SelectedImageIndex raise ImageChanging and ImageChanged, and a handler
		/// can veto the change through the cancel arguments. The Image and ImageIndex setters raise
		/// neither event.
		/// </summary>
		public event ObjectCancelEventHandler ImageChanging;
		public event ObjectEventHandler ImageChanged;
		public event StyleEventHandler StyleChanged;
		public event UpdateEventHandler TextChanged;
		public event UpdateEventHandler VisibleChanged;

		// Fields
		private Image _image;
		/// <summary>
		/// Constructors that get no index pass -1, which is also this field's default.
		/// </summary>
		private int _imageIndex = -1;
		private Image _selectedImage;
		private int _selectedImageIndex = -1;
		protected string _text = string.Empty;
		private bool _canSelect = true;
		private ContextMenuStrip _contextMenu;
		protected bool _enabled = true;
		protected bool _focused;
		protected int _index = -1;
		protected string _key = string.Empty;
		protected bool _selected;
		protected ObjectState _state = ObjectState.Normal;
		protected object _tag;
		protected string _tagString = string.Empty;
		protected bool _visible = true;
		private NavigatorBaseLite _parentBase;

		// Animation
		private int _fadeIncrement = 25;
		/// <summary>
		/// Stays in the range -1 to 255 through the FadeValue setter. It is -1 whenever no fade is
		/// running: at start, after a fade finishes and after EndFading.
		/// </summary>
		private int _fadeValue = -1;
		private System.Windows.Forms.Timer fadeTimer;

		// Layout
		protected Rectangle _bounds = Rectangle.Empty;
		protected RectangleF _contentRect = RectangleF.Empty;
		protected RectangleF _imageRect = RectangleF.Empty;
		protected RectangleF _textRect = RectangleF.Empty;
		protected SizeF _textSize = SizeF.Empty;

		// Components
		private System.ComponentModel.IContainer components;



		/// <summary>
		/// Each constructor goes through Initialize, so the fade timer exists before any property
		/// setter runs.
		/// </summary>
		public NavigatorBaseLiteObject()
		{
			Initialize(string.Empty, -1, -1);
		}


		public NavigatorBaseLiteObject(IContainer container)
		{
			// A null container throws here. A container that receives this component will dispose
			// it along with itself.
			container.Add(this);
			Initialize(string.Empty, -1, -1);
		}


		public NavigatorBaseLiteObject(string text)
		{
			Initialize(text, -1, -1);
		}


		public NavigatorBaseLiteObject(string text, int imageIndex, int selImageIndex)
		{
			Initialize(text, imageIndex, selImageIndex);
		}


		// Methods - Private
		private void Initialize(string text, int imageIndex, int selImageIndex)
		{
			// This must run first because it creates fadeTimer, which StartFading and EndFading
			// use.
			InitializeComponent();
			Text = text;
			ImageIndex = imageIndex;
			SelectedImageIndex = selImageIndex;
		}


		// Properties - Public
		[Editor("LidorSystems.IntegralUI.Design.CommonImageEditor, LidorSystems.IntegralUI.Design, Version=3.1.0.0, Culture=neutral, PublicKeyToken=6d05f7546ca39490", typeof(UITypeEditor))]
		[Category("Appearance")]
		[DefaultValue((string) null)]
		[Description("Gets or sets the image displayed in the object space.")]
		public Image Image
		{
			get
			{
				return _image;
			}
			set
			{
				if (_image != value)
				{
					_image = value;
					UpdateParent();
				}
			}
		}


		[Description("Gets or sets the image list index value of the image displayed in the object space.")]
		[Category("Appearance")]
		[DefaultValue(-1)]
		public int ImageIndex
		{
			get
			{
				return _imageIndex;
			}
			set
			{
				if (_imageIndex != value)
				{
					_imageIndex = value;
					UpdateParent();
				}
			}
		}


		[Editor("LidorSystems.IntegralUI.Design.CommonImageEditor, LidorSystems.IntegralUI.Design, Version=3.1.0.0, Culture=neutral, PublicKeyToken=6d05f7546ca39490", typeof(UITypeEditor))]
		[Description("Gets or sets the image displayed when the object is in selected state.")]
		[DefaultValue((string) null)]
		[Category("Appearance")]
		public Image SelectedImage
		{
			get
			{
				return _selectedImage;
			}
			set
			{
				if (_selectedImage != value)
				{
					// The arguments carry the old image, so a canceling handler can see the value
					// being replaced. ImageChanged below carries the new one.
					ObjectCancelEventArgs e = new ObjectCancelEventArgs(_selectedImage);
					OnImageChanging(e);
					if (!e.Cancel)
					{
						_selectedImage = value;
						// The property name passes through to UpdateParent(string). The base
						// version ignores it and only asks the parent for a layout update.
						UpdateParent("SelectedImage");
						OnImageChanged(new ObjectEventArgs(_selectedImage));
					}
				}
			}
		}


		[DefaultValue(-1)]
		[Category("Appearance")]
		[Description("Gets or sets the image list index value of the image that is displayed when the object is in the selected state.")]
		public int SelectedImageIndex
		{
			get
			{
				return _selectedImageIndex;
			}
			set
			{
				if (_selectedImageIndex != value)
				{
					// This setter follows the same veto path as SelectedImage, but the arguments
					// hold the old index rather than an image.
					ObjectCancelEventArgs e = new ObjectCancelEventArgs(_selectedImageIndex);
					OnImageChanging(e);
					if (!e.Cancel)
					{
						_selectedImageIndex = value;
						UpdateParent();
						OnImageChanged(new ObjectEventArgs(_selectedImageIndex));
					}
				}
			}
		}


		[Category("Appearance")]
		[DefaultValue("")]
		[Description("Gets or sets the object title.")]
		public virtual string Text
		{
			get
			{
				return _text;
			}
			set
			{
				if (_text != value)
				{
					_text = value;
					// The layout update runs before TextChanged, so handlers that read layout
					// values see the new text already laid out.
					UpdateParent();
					OnTextChanged(new UpdateEventArgs(value, ActionType.View));
				}
			}
		}


		[DefaultValue(true)]
		[Category("Behavior")]
		[Description("Determines whether the object can be selected.")]
		public virtual bool CanSelect
		{
			get
			{
				return _canSelect;
			}
			set
			{
				if (_canSelect != value)
				{
					// This only stores the flag. Nothing in this class reads it.
					_canSelect = value;
				}
			}
		}


		[DefaultValue((string) null)]
		[Description("Gets or sets the shortcut menu associated with this object.")]
		[Category("Behavior")]
		public ContextMenuStrip ContextMenu
		{
			get
			{
				return _contextMenu;
			}
			set
			{
				_contextMenu = value;
			}
		}


		[Category("Behavior")]
		[Description("Gets or sets a value indicating whether the object can respond to user interaction.")]
		[DefaultValue(true)]
		public virtual bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				if (_enabled != value)
				{
					_enabled = value;
					UpdateParent();
					OnEnabledChanged(new UpdateEventArgs(value, ActionType.Operation));
				}
			}
		}


		[Browsable(false)]
		[Category("Behavior")]
		[Description("Gets a value indicating whether the object has the keyboard focus.")]
		public virtual bool Focused
		{
			// The base class always reports false. Derived classes may override this.
			get
			{
				return false;
			}
		}


		[Category("Behavior")]
		[Description("Gets the position of the object in a collection.")]
		[Browsable(false)]
		public virtual int Index
		{
			get
			{
				// The base class always reports -1 rather than a real position. Derived classes
				// may override this.
				return -1;
			}
		}


		[DefaultValue("")]
		[Description("Gets or sets a string that uniquely identifies object in a collection.")]
		[Category("Behavior")]
		public string Key
		{
			get
			{
				return _key;
			}
			set
			{
				_key = value;
			}
		}


		[Category("Behavior")]
		[Browsable(false)]
		[Description("Gets a value indicating the current state of the object.")]
		public virtual ObjectState State
		{
			get
			{
				// The base class always reports Normal. Derived classes may override this.
				return ObjectState.Normal;
			}
		}


		[DefaultValue((string) null)]
		[Category("Behavior")]
		[Description("Gets or sets the object that contains data about the object.")]
		[Browsable(false)]
		public object Tag
		{
			get
			{
				return _tag;
			}
			set
			{
				_tag = value;
			}
		}


		[Description("Gets or sets the tag string of the object.")]
		[Category("Behavior")]
		[DefaultValue("")]
		public string TagString
		{
			get
			{
				return _tagString;
			}
			set
			{
				_tagString = value;
			}
		}


		[Category("Behavior")]
		[DefaultValue(false)]
		[Description("Gets or sets a value indicating whether the object is selected.")]
		public virtual bool Selected
		{
			get
			{
				return _selected;
			}
			set
			{
				if (_selected != value)
				{
					_selected = value;
				}
			}
		}


		[Description("Gets or sets a value indicating whether the object is displayed.")]
		[DefaultValue(true)]
		[Category("Behavior")]
		public virtual bool Visible
		{
			get
			{
				return _visible;
			}
			set
			{
				if (_visible != value)
				{
					_visible = value;
					UpdateParent();
					OnVisibleChanged(new UpdateEventArgs(value, ActionType.View));
				}
			}
		}


		protected int FadeValue
		{
			get
			{
				return _fadeValue;
			}
			set
			{
				// The setter clamps out-of-range values instead of rejecting them. For example,
				// ProcessFading can push 249 + 25 = 274, which is stored as 255.
				if (value < -1)
				{
					value = -1;
				}
				else if (value > 0xff)
				{
					value = 0xff;
				}
				_fadeValue = value;
			}
		}

		protected NavigatorBaseLite ParentBase
		{
			get
			{
				return _parentBase;
			}
			set
			{
				_parentBase = value;
			}
		}


		[Description("Gets the object's bounds.")]
		[Browsable(false)]
		public Rectangle Bounds
		{
			get
			{
				// The parent's layout code writes this through SetBounds. RepaintParent(true) uses
				// it as the area to invalidate.
				return _bounds;
			}
		}


		[Browsable(false)]
		public RectangleF ContentRect
		{
			get
			{
				return _contentRect;
			}
		}


		[Browsable(false)]
		[Description("Gets the bounds of the object image.")]
		public RectangleF ImageRect
		{
			get
			{
				return _imageRect;
			}
		}


		[Description("Gets the bounds of the object text.")]
		[Browsable(false)]
		public RectangleF TextRect
		{
			get
			{
				return _textRect;
			}
		}


		[Browsable(false)]
		public SizeF TextSize
		{
			get
			{
				return _textSize;
			}
		}



		// Methods - Protected
		protected void OnEnabledChanged(UpdateEventArgs e)
		{
			if (EnabledChanged != null)
			{
				EnabledChanged(this, e);
			}
		}


		protected virtual void OnImageChanging(ObjectCancelEventArgs e)
		{
			if (ImageChanging != null)
			{
				ImageChanging(this, e);
			}
		}


		protected virtual void OnImageChanged(ObjectEventArgs e)
		{
			if (ImageChanged != null)
			{
				ImageChanged(this, e);
			}
		}


		/// <summary>
		/// The signature fits a StyleEventHandler, so this method can subscribe directly to a
		/// style's change event. Link and Dependency actions can change sizes, so they trigger a
		/// full layout update; any other action only repaints the parent. The event is forwarded to
		/// this object's own StyleChanged subscribers either way.
		/// </summary>
		protected void OnStyleChanged(object sender, StyleEventArgs e)
		{
			if (ParentBase != null)
			{
				switch (e.Action)
				{
					case StyleAction.Link:
					case StyleAction.Dependency:
						ParentBase.UpdateLayout();
						break;

					default:
						ParentBase.Invalidate();
						break;
				}
			}
			if (StyleChanged != null)
			{
				StyleChanged(this, e);
			}
		}


		protected void OnTextChanged(UpdateEventArgs e)
		{
			if (TextChanged != null)
			{
				TextChanged(this, e);
			}
		}


		protected void OnVisibleChanged(UpdateEventArgs e)
		{
			if (VisibleChanged != null)
			{
				VisibleChanged(this, e);
			}
		}


		/// <summary>
		/// Maps a speed to the step added to FadeValue on each tick: Slowest 25, Slow 50, Fast 100,
		/// Fastest 125, and 75 for any other value. With a step of 25, a fade from -1 takes 11
		/// repainting steps (24, 49 … 249, then 274 clamped to 255), plus a final bounds repaint.
		/// </summary>
		protected void SetFadeIncValue(FadingSpeed value)
		{
			switch (value)
			{
				case FadingSpeed.Slowest:
					_fadeIncrement = 0x19;
					return;

				case FadingSpeed.Slow:
					_fadeIncrement = 50;
					return;

				case FadingSpeed.Fast:
					_fadeIncrement = 100;
					return;

				case FadingSpeed.Fastest:
					_fadeIncrement = 0x7d;
					return;
			}
			_fadeIncrement = 0x4b;
		}


		/// <summary>
		/// Chooses the step from a value in 32-wide bands. For example, 224–254 gives 40, 192–223
		/// gives 35, and 200 falls in that band, giving 35. Values below 32, 255 and anything above
		/// 255 fall through to 5.
		/// </summary>
		protected void SetFadeIncValue(int value)
		{
			if ((value >= 0xe0) && (value < 0xff))
			{
				_fadeIncrement = 40;
			}
			else if ((value >= 0xc0) && (value < 0xe0))
			{
				_fadeIncrement = 0x23;
			}
			else if ((value >= 160) && (value < 0xc0))
			{
				_fadeIncrement = 30;
			}
			else if ((value >= 0x80) && (value < 160))
			{
				_fadeIncrement = 0x19;
			}
			else if ((value >= 0x60) && (value < 0x80))
			{
				_fadeIncrement = 20;
			}
			else if ((value >= 0x40) && (value < 0x60))
			{
				_fadeIncrement = 15;
			}
			else if ((value >= 0x20) && (value < 0x40))
			{
				_fadeIncrement = 10;
			}
			else
			{
				_fadeIncrement = 5;
			}
		}


		/// <summary>
		/// Runs once when a fade starts and once per timer tick. Below 255 it repaints the whole
		/// parent and then advances the value. At 255 or more it repaints only this object's
		/// bounds, sets the value back to -1 and stops the timer, ending the fade.
		/// </summary>
		private void ProcessFading()
		{
			if (FadeValue < 0xff)
			{
				RepaintParent(false);
				FadeValue += _fadeIncrement;
			}
			else
			{
				FadeValue = 0xff;
				RepaintParent(true);
				FadeValue = -1;
				fadeTimer.Stop();
				fadeTimer.Enabled = false;
			}
		}


		/// <summary>
		/// If the timer is already running, this does nothing, so repeated calls don't restart or
		/// speed up a fade. FadeValue is not reset here; a fade starts from -1 only if the previous
		/// one finished or EndFading was called.
		/// </summary>
		protected void StartFading()
		{
			fadeType = 1;
			if (!fadeTimer.Enabled)
			{
				fadeTimer.Start();
				fadeTimer.Enabled = true;
				// Takes the first step immediately instead of waiting for the first tick.
				ProcessFading();
			}
		}



		protected void EndFading()
		{
			// Stops the fade at once without the final bounds repaint that ProcessFading does.
			FadeValue = -1;
			fadeTimer.Stop();
			fadeTimer.Enabled = false;
		}



		public int GetFadeValue()
		{
			return FadeValue;
		}


		public void SetFadeIncrementValue(FadingSpeed value)
		{
			SetFadeIncValue(value);
		}


		public void SetFadeIncrementValue(int value)
		{
			SetFadeIncValue(value);
		}


		public void StartFadingEffect()
		{
			StartFading();
		}


		public void EndFadingEffect()
		{
			EndFading();
		}


		/// <summary>
		/// Writes the field directly, so no override of the virtual Selected setter runs.
		/// </summary>
		internal void ChangeSelection(bool value)
		{
			_selected = value;
		}


		/// <summary>
		/// Clears every layout rectangle and the text size until the parent's layout code sets them
		/// again.
		/// </summary>
		internal void ResetLayout()
		{
			_bounds = Rectangle.Empty;
			_contentRect = RectangleF.Empty;
			_imageRect = RectangleF.Empty;
			_textRect = RectangleF.Empty;
			_textSize = SizeF.Empty;
		}


		internal void SetBounds(Rectangle rect)
		{
			_bounds = rect;
		}


		internal void SetContentRect(RectangleF rect)
		{
			_contentRect = rect;
		}


		internal void SetImageRect(RectangleF rect)
		{
			_imageRect = rect;
		}


		internal void SetTextRect(RectangleF rect)
		{
			_textRect = rect;
		}


		internal void SetTextSize(SizeF sz)
		{
			_textSize = sz;
		}


		public virtual void RepaintParent()
		{
			RepaintParent(false);
		}


		/// <summary>
		/// Does nothing while the object has no ParentBase. Passing true invalidates only Bounds
		/// instead of the whole parent.
		/// </summary>
		public virtual void RepaintParent(bool onlyObjectBounds)
		{
			if (ParentBase != null)
			{
				if (onlyObjectBounds)
				{
					ParentBase.Invalidate(Bounds);
				}
				else
				{
					ParentBase.Invalidate();
				}
			}
		}


		public virtual void UpdateParent()
		{
			UpdateParent(string.Empty);
		}


		/// <summary>
		/// The property argument is a hook for overrides. Here every change leads to the same
		/// parent layout update, and nothing happens without a ParentBase.
		/// </summary>
		protected virtual void UpdateParent(string property)
		{
			if (ParentBase != null)
			{
				ParentBase.UpdateLayout();
			}
		}


		public virtual object Clone()
		{
			// The base class always returns null. Derived classes may override this.
			return null;
		}


		// Properties - Private
		private int fadeType { get; set; }


		// Components
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				// Disposing the container also disposes fadeTimer, which InitializeComponent
				// created inside it.
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Creates the components container and the fade timer owned by it, and wires the timer's
		/// Tick to ProcessFading through fadeTimer_Tick. The timer keeps its default interval and
		/// is started only by StartFading.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.fadeTimer = new System.Windows.Forms.Timer(this.components);
			this.fadeTimer.Tick += new System.EventHandler(this.fadeTimer_Tick);
		}


		/// <summary>
		/// Each tick of a running fade advances it by one step.
		/// </summary>
		private void fadeTimer_Tick(object sender, EventArgs e)
		{
			ProcessFading();
		}
	}
}
