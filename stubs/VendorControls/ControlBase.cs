// Stand-in for the vendor control library: ControlBase, the base control with styles, themes, layout and painting (the rich-content part is in ControlBase.RichContent.cs). Written from how src/ calls it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Drawing;
using LidorSystems.IntegralUI.Style;

namespace LidorSystems.IntegralUI
{
	/// <summary>
	/// A double-buffered, user-painted control. UpdateLayout computes displayRect (the client area)
	/// and clientRect (inside border and padding) on every call; derived controls call it first
	/// and then shrink clientRect for their own parts. Painting takes the current colour and
	/// format styles from the theme (UseTheme/VisualStyle) merged with the user's ColorStyle and
	/// FormatStyle.
	/// </summary>
	public partial class ControlBase : Control, ISupportInitialize
	{
		#region Fields

		/// <summary>
		/// Non-zero suppresses painting.
		/// </summary>
		protected int allowPaint = 0;

		/// <summary>
		/// Suspension counter of SuspendUpdate/ResumeUpdate; derived layout code does nothing while
		/// it is non-zero.
		/// </summary>
		protected int allowUpdate = 0;

		protected Rectangle clientRect = Rectangle.Empty;
		protected Rectangle displayRect = Rectangle.Empty;

		protected ControlColorStyle currentColorStyle;
		protected ControlFormatStyle currentFormatStyle;

		protected bool draggingStarted = false;
		protected bool dragOverInProcess = false;
		protected bool suppressCallBack = false;

		/// <summary>
		/// Built-in theme images; index 1 is the Vista background.
		/// </summary>
		protected ImageList imgItem;

		private ControlColorStyle _colorStyle;
		private ControlFormatStyle _formatStyle;
		private bool _designOnly = false;
		private bool _useTheme = false;
		private bool _allowThemeExtend = false;
		private VisualStyle _visualStyle = VisualStyle.Vista;
		private FadingEffect _fadingEffect = FadingEffect.None;
		private FadingSpeed _fadingSpeed = FadingSpeed.Normal;

		private static Dictionary<string, Image> themeImages = new Dictionary<string, Image>();

		#endregion

		#region Constructors

		public ControlBase() : this(false)
		{
		}

		/// <summary>
		/// Nothing here may call a virtual member: derived fields do not exist yet.
		/// </summary>
		protected ControlBase(bool design)
		{
			_designOnly = design;

			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);

			currentColorStyle = new ControlColorStyle();
			currentFormatStyle = new ControlFormatStyle();

			_colorStyle = new ControlColorStyle();
			_colorStyle.StyleChanged += OnStyleChanged;
			_formatStyle = new ControlFormatStyle();
			_formatStyle.StyleChanged += OnStyleChanged;

			imgItem = new ImageList();
			imgItem.ColorDepth = ColorDepth.Depth32Bit;
			imgItem.ImageSize = new Size(16, 16);
			imgItem.Images.Add(CreateGradientImage(16, 16, Color.White, Color.White));
			imgItem.Images.Add(CreateGradientImage(16, 16, Color.FromArgb(242, 242, 242), Color.White));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_colorStyle != null)
					_colorStyle.StyleChanged -= OnStyleChanged;
				if (_formatStyle != null)
					_formatStyle.StyleChanged -= OnStyleChanged;
				if (imgItem != null)
				{
					imgItem.Dispose();
					imgItem = null;
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Properties

		[Category("Appearance"), DefaultValue(false)]
		public bool AllowThemeExtend
		{
			get { return _allowThemeExtend; }
			set
			{
				if (_allowThemeExtend != value)
				{
					_allowThemeExtend = value;
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		public ControlColorStyle ColorStyle
		{
			get { return _colorStyle; }
			set
			{
				if (value != null && value != _colorStyle)
				{
					_colorStyle.StyleChanged -= OnStyleChanged;
					_colorStyle = value;
					_colorStyle.StyleChanged += OnStyleChanged;
					OnStyleChanged(_colorStyle, new StyleEventArgs(_colorStyle));
				}
			}
		}

		[Category("Appearance")]
		public ControlFormatStyle FormatStyle
		{
			get { return _formatStyle; }
			set
			{
				if (value != null && value != _formatStyle)
				{
					_formatStyle.StyleChanged -= OnStyleChanged;
					_formatStyle = value;
					_formatStyle.StyleChanged += OnStyleChanged;
					OnStyleChanged(_formatStyle, new StyleEventArgs(_formatStyle));
				}
			}
		}

		[Category("Appearance"), DefaultValue(FadingEffect.None)]
		public FadingEffect FadingEffect
		{
			get { return _fadingEffect; }
			set
			{
				if (_fadingEffect != value)
				{
					_fadingEffect = value;
					Invalidate();
				}
			}
		}

		[Category("Appearance"), DefaultValue(FadingSpeed.Normal)]
		public FadingSpeed FadingSpeed
		{
			get { return _fadingSpeed; }
			set
			{
				if (_fadingSpeed != value)
				{
					_fadingSpeed = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Whether the control paints with the colours of VisualStyle instead of its defaults.
		/// </summary>
		[Category("Appearance"), DefaultValue(false)]
		public virtual bool UseTheme
		{
			get { return _useTheme; }
			set
			{
				if (_useTheme != value)
				{
					_useTheme = value;
					OnUseThemeChanged(this, EventArgs.Empty);
				}
			}
		}

		[Category("Appearance"), DefaultValue(VisualStyle.Vista)]
		public virtual VisualStyle VisualStyle
		{
			get { return _visualStyle; }
			set
			{
				if (_visualStyle != value)
				{
					_visualStyle = value;
					OnVisualStyleChanged(this, EventArgs.Empty);
				}
			}
		}

		protected LineStyle DefaultBorderLineStyle
		{
			get { return ControlFormatStyle.DefaultLineStyle; }
		}

		protected BorderVisibility DefaultBorderVisibility
		{
			get { return ControlFormatStyle.DefaultVisibility; }
		}

		/// <summary>
		/// True for instances created as design-only; those may focus and select disabled objects.
		/// </summary>
		protected bool DesignOnly
		{
			get { return _designOnly; }
		}

		#endregion

		#region Layout

		/// <summary>
		/// Computes displayRect and clientRect from the client area, the border and the padding of
		/// the current format style.
		/// </summary>
		public virtual void UpdateLayout()
		{
			UpdateFormatStyle();

			displayRect = ClientRectangle;
			clientRect = displayRect;

			int border = currentFormatStyle.BorderVisibility != BorderVisibility.None ? 1 : 0;
			Padding padding = currentFormatStyle.Padding;

			clientRect.X += border + padding.Left;
			clientRect.Y += border + padding.Top;
			clientRect.Width -= 2 * border + padding.Horizontal;
			clientRect.Height -= 2 * border + padding.Vertical;
			if (clientRect.Width < 0)
				clientRect.Width = 0;
			if (clientRect.Height < 0)
				clientRect.Height = 0;
		}

		protected void SuspendUpdate()
		{
			allowUpdate++;
		}

		/// <summary>
		/// Ends one SuspendUpdate; the last one runs a layout pass and repaints.
		/// </summary>
		public void ResumeUpdate()
		{
			if (allowUpdate > 0)
				allowUpdate--;
			if (allowUpdate == 0)
			{
				UpdateLayout();
				Invalidate();
			}
		}

		void ISupportInitialize.BeginInit()
		{
			SuspendUpdate();
		}

		void ISupportInitialize.EndInit()
		{
			if (allowUpdate > 0)
				allowUpdate--;
			UpdateLayout();
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			UpdateLayout();
			base.OnResize(e);
		}

		/// <summary>
		/// The hosted child controls (content panels, buttons) show what this control draws, so an
		/// invalidated area is passed on to the children under it.
		/// </summary>
		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			base.OnInvalidated(e);

			foreach (Control child in Controls)
			{
				if (child.Visible && child.Bounds.IntersectsWith(e.InvalidRect))
				{
					Rectangle rect = e.InvalidRect;
					rect.Offset(-child.Left, -child.Top);
					child.Invalidate(rect);
				}
			}
		}

		#endregion

		#region Styles

		/// <summary>
		/// Handler of the StyleChanged events of the control's style objects: relayout and repaint.
		/// </summary>
		protected void OnStyleChanged(object sender, StyleEventArgs e)
		{
			UpdateLayout();
			Invalidate();
		}

		protected virtual void OnUseThemeChanged(object sender, EventArgs e)
		{
			UpdateLayout();
			Invalidate();
		}

		protected virtual void OnVisualStyleChanged(object sender, EventArgs e)
		{
			UpdateLayout();
			Invalidate();
		}

		/// <summary>
		/// Fills currentColorStyle from the theme (or the defaults), then lays the set values of
		/// ColorStyle over it unless a theme is on that does not allow extension.
		/// </summary>
		protected void UpdateColorStyle()
		{
			currentColorStyle.Reset();

			if (UseTheme)
			{
				switch (VisualStyle)
				{
					case VisualStyle.Classic:
						SetClassicColorStyle();
						break;
					case VisualStyle.XP:
						SetXPColorStyle();
						break;
					case VisualStyle.Vista:
						SetVistaColorStyle();
						break;
					default:
						SetDefaultColorStyle();
						break;
				}
			}
			else
				SetDefaultColorStyle();

			if (!UseTheme || AllowThemeExtend)
				SetColorStyle(currentColorStyle, _colorStyle);
		}

		/// <summary>
		/// Fills currentFormatStyle with the defaults and the set values of FormatStyle.
		/// </summary>
		protected void UpdateFormatStyle()
		{
			currentFormatStyle.Reset();
			SetFormatStyle(currentFormatStyle, _formatStyle);
		}

		protected virtual void SetDefaultColorStyle()
		{
			SetBaseColors();
		}

		protected virtual void SetClassicColorStyle()
		{
			currentColorStyle.BackColor = SystemColors.Control;
			currentColorStyle.BackFadeColor = SystemColors.Control;
			currentColorStyle.BorderColor = SystemColors.ControlDark;
			currentColorStyle.FocusFrameColor = SystemColors.ControlText;
			currentColorStyle.TextColor = SystemColors.ControlText;
		}

		/// <summary>
		/// No XP theme is ever active here (CommonMethods.xpThemeName is ""), so XP takes the default colours.
		/// </summary>
		protected virtual void SetXPColorStyle()
		{
			SetBaseColors();
		}

		protected virtual void SetVistaColorStyle()
		{
			currentColorStyle.BackColor = Color.White;
			currentColorStyle.BackFadeColor = Color.FromArgb(242, 242, 242);
			currentColorStyle.BorderColor = Color.FromArgb(137, 140, 149);
			currentColorStyle.FocusFrameColor = Color.FromArgb(60, 127, 177);
			currentColorStyle.TextColor = Color.Black;
		}

		/// <summary>
		/// Copies the set values of source (non-empty colours, images, a FillStyle other than
		/// None, a non-zero Transparency, a TransparencyLevel other than None) onto target.
		/// </summary>
		protected void SetColorStyle(ControlColorStyle target, ControlColorStyle source)
		{
			if (target == null || source == null)
				return;

			if (!source.BackColor.IsEmpty)
				target.BackColor = source.BackColor;
			if (!source.BackFadeColor.IsEmpty)
				target.BackFadeColor = source.BackFadeColor;
			if (source.BackImage != null)
				target.BackImage = source.BackImage;
			if (!source.BorderColor.IsEmpty)
				target.BorderColor = source.BorderColor;
			if (source.FillStyle != FillStyle.None)
				target.FillStyle = source.FillStyle;
			if (!source.FocusFrameColor.IsEmpty)
				target.FocusFrameColor = source.FocusFrameColor;
			if (!source.TextColor.IsEmpty)
				target.TextColor = source.TextColor;
			if (!source.TextShadowColor.IsEmpty)
				target.TextShadowColor = source.TextShadowColor;
			if (source.Transparency != 0)
				target.Transparency = source.Transparency;
			if (source.TransparencyLevel != TransparencyLevel.None)
				target.TransparencyLevel = source.TransparencyLevel;
		}

		/// <summary>
		/// Copies the values of source that differ from the defaults onto target.
		/// </summary>
		protected void SetFormatStyle(ControlFormatStyle target, ControlFormatStyle source)
		{
			if (target == null || source == null)
				return;

			if (source.BorderCornerRadius != ControlFormatStyle.DefaultRadius)
				target.BorderCornerRadius = source.BorderCornerRadius;
			if (source.BorderCornerShape.IsBorderChanged())
			{
				BorderCornerShape shape = source.BorderCornerShape;
				target.BorderCornerShape.SetCornerShape(shape.TopLeft, shape.TopRight, shape.BottomLeft, shape.BottomRight);
			}
			if (source.BorderLineStyle != ControlFormatStyle.DefaultLineStyle)
				target.BorderLineStyle = source.BorderLineStyle;
			if (source.BorderVisibility != ControlFormatStyle.DefaultVisibility)
				target.BorderVisibility = source.BorderVisibility;
			if (source.Font != null && source.Font != Control.DefaultFont)
				target.Font = source.Font;
			if (source.Padding != new Padding(2))
				target.Padding = source.Padding;
			if (source.TextAlign != ContentAlignment.MiddleLeft)
				target.TextAlign = source.TextAlign;
			if (source.TextRendering != 0)
				target.TextRendering = source.TextRendering;
		}

		private void SetBaseColors()
		{
			currentColorStyle.BackColor = Color.White;
			currentColorStyle.BackFadeColor = Color.White;
			currentColorStyle.BorderColor = Color.FromArgb(127, 157, 185);
			currentColorStyle.FocusFrameColor = Color.Black;
			currentColorStyle.TextColor = SystemColors.ControlText;
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			if (allowPaint == 0)
			{
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				UpdateColorStyle();
				UpdateFormatStyle();
				DrawControlBackground(e.Graphics);
				DrawControlBorder(e.Graphics);
			}
			base.OnPaint(e);
		}

		/// <summary>
		/// Fills the shaped display area with the current back image, or the BackColor to
		/// BackFadeColor fill.
		/// </summary>
		protected void DrawControlBackground(Graphics g)
		{
			Rectangle rect = GetDrawingRect();
			if (rect.Width <= 0 || rect.Height <= 0)
				return;

			if (currentColorStyle.BackImage != null)
			{
				CommonMethods.DrawBackground(g, rect, currentColorStyle.BackImage, currentFormatStyle.BorderCornerShape,
					currentFormatStyle.BorderCornerRadius, CommonMethods.GetAlphaValue(currentColorStyle.Transparency), null);
				return;
			}

			Rectangle brushRect = rect;
			brushRect.Inflate(1, 1);
			using (Brush brush = CommonMethods.GetDrawingBrush(brushRect, currentColorStyle.BackColor, currentColorStyle.BackFadeColor, currentColorStyle.FillStyle))
			{
				CommonMethods.DrawBackground(g, rect, brush, currentFormatStyle.BorderCornerShape, currentFormatStyle.BorderCornerRadius, null);
			}
		}

		protected void DrawControlBorder(Graphics g)
		{
			Rectangle rect = GetDrawingRect();
			if (rect.Width <= 0 || rect.Height <= 0)
				return;

			CommonMethods.DrawBorder(g, rect, currentFormatStyle.BorderCornerShape, currentFormatStyle.BorderVisibility,
				currentFormatStyle.BorderLineStyle, currentFormatStyle.BorderCornerRadius, currentColorStyle.BorderColor, null);
		}

		/// <summary>
		/// The display area less one pixel right and bottom, so a one-pixel border stays inside.
		/// </summary>
		private Rectangle GetDrawingRect()
		{
			Rectangle rect = displayRect.IsEmpty ? ClientRectangle : displayRect;
			rect.Width -= 1;
			rect.Height -= 1;
			return rect;
		}

		/// <summary>
		/// Size of one line of text in font; vertical swaps width and height.
		/// </summary>
		protected static SizeF GetTextSize(Graphics g, Rectangle rect, string text, Font font, bool vertical)
		{
			if (g == null || string.IsNullOrEmpty(text))
				return SizeF.Empty;
			if (font == null)
				font = Control.DefaultFont;

			SizeF size;
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			{
				size = g.MeasureString(text, font, PointF.Empty, format);
			}
			size = new SizeF((float)Math.Ceiling(size.Width) + 1, (float)Math.Ceiling(size.Height));
			return vertical ? new SizeF(size.Height, size.Width) : size;
		}

		#endregion

		#region Resources

		/// <summary>
		/// The built-in theme images by name (GROUP_VISTA_NORMAL/HOVER/SELECTED, ItemVistaHovered,
		/// ItemVistaSelected) as plain generated gradients; null for other names.
		/// </summary>
		protected Image GetResource(string name)
		{
			if (name == null)
				return null;

			lock (themeImages)
			{
				Image image;
				if (!themeImages.TryGetValue(name, out image))
				{
					switch (name)
					{
						case "GROUP_VISTA_NORMAL":
							image = CreateGradientImage(24, 24, Color.FromArgb(242, 242, 242), Color.FromArgb(207, 207, 207));
							break;
						case "GROUP_VISTA_HOVER":
							image = CreateGradientImage(24, 24, Color.FromArgb(234, 246, 253), Color.FromArgb(167, 217, 245));
							break;
						case "GROUP_VISTA_SELECTED":
							image = CreateGradientImage(24, 24, Color.FromArgb(234, 246, 253), Color.FromArgb(102, 185, 220));
							break;
						case "ItemVistaHovered":
							image = CreateGradientImage(24, 24, Color.FromArgb(250, 253, 254), Color.FromArgb(232, 245, 253));
							break;
						case "ItemVistaSelected":
							image = CreateGradientImage(24, 24, Color.FromArgb(241, 250, 254), Color.FromArgb(213, 239, 252));
							break;
						default:
							return null;
					}
					themeImages[name] = image;
				}
				return image;
			}
		}

		private static Bitmap CreateGradientImage(int width, int height, Color top, Color bottom)
		{
			Bitmap bmp = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bmp))
			using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, width, height), top, bottom, 90f))
			{
				g.FillRectangle(brush, 0, 0, width, height);
			}
			return bmp;
		}

		#endregion

		#region Design time and drag state

		/// <summary>
		/// Selects component in the designer; does nothing at run time.
		/// </summary>
		protected void SelectComponent(object component)
		{
			if (component == null || Site == null || !Site.DesignMode)
				return;

			ISelectionService service = GetService(typeof(ISelectionService)) as ISelectionService;
			if (service != null)
				service.SetSelectedComponents(new object[] { component });
		}

		/// <summary>
		/// Selects this control in the designer; does nothing at run time.
		/// </summary>
		protected void SelectControl()
		{
			SelectComponent(this);
		}

		/// <summary>
		/// Tells the designer that this control changed; does nothing at run time.
		/// </summary>
		protected void UpdateControlInDesigner()
		{
			if (Site == null || !Site.DesignMode)
				return;

			IComponentChangeService service = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (service != null)
				service.OnComponentChanged(this, null, null, null);
		}

		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			dragOverInProcess = true;
			base.OnDragEnter(drgevent);
		}

		protected override void OnDragLeave(EventArgs e)
		{
			dragOverInProcess = false;
			base.OnDragLeave(e);
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			dragOverInProcess = false;
			draggingStarted = false;
			base.OnDragDrop(drgevent);
		}

		#endregion
	}
}
