// Stand-in for the vendor control library: ControlColorStyle, the colour settings of a control or object. Written from how src/ calls it.
using System;
using System.ComponentModel;
using System.Drawing;

namespace LidorSystems.IntegralUI.Style
{
	/// <summary>
	/// Colour settings. Color.Empty, a null image, FillStyle.None, TransparencyLevel.None and a
	/// Transparency of 0 mean "not set"; merge code copies only set values. Setters raise
	/// StyleChanged when the value changes.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ControlColorStyle : ICloneable
	{
		private Color _backColor = Color.Empty;
		private Color _backFadeColor = Color.Empty;
		private Image _backImage = null;
		private Color _borderColor = Color.Empty;
		private FillStyle _fillStyle = FillStyle.None;
		private Color _focusFrameColor = Color.Empty;
		private Color _textColor = Color.Empty;
		private Color _textShadowColor = Color.Empty;
		private int _transparency = 0;
		private TransparencyLevel _transparencyLevel = TransparencyLevel.None;

		public event StyleEventHandler StyleChanged;

		public ControlColorStyle()
		{
		}

		[DefaultValue(typeof(Color), "")]
		public Color BackColor
		{
			get { return _backColor; }
			set { if (_backColor != value) { _backColor = value; OnStyleChanged(new StyleEventArgs(this)); } }
		}

		[DefaultValue(typeof(Color), "")]
		public Color BackFadeColor
		{
			get { return _backFadeColor; }
			set { if (_backFadeColor != value) { _backFadeColor = value; OnStyleChanged(new StyleEventArgs(this)); } }
		}

		[DefaultValue(null)]
		public Image BackImage
		{
			get { return _backImage; }
			set { if (_backImage != value) { _backImage = value; OnStyleChanged(new StyleEventArgs(this)); } }
		}

		[DefaultValue(typeof(Color), "")]
		public Color BorderColor
		{
			get { return _borderColor; }
			set { if (_borderColor != value) { _borderColor = value; OnStyleChanged(new StyleEventArgs(this)); } }
		}

		[DefaultValue(FillStyle.None)]
		public FillStyle FillStyle
		{
			get { return _fillStyle; }
			set { if (_fillStyle != value) { _fillStyle = value; OnStyleChanged(new StyleEventArgs(this)); } }
		}

		[DefaultValue(typeof(Color), "")]
		public Color FocusFrameColor
		{
			get { return _focusFrameColor; }
			set { if (_focusFrameColor != value) { _focusFrameColor = value; OnStyleChanged(new StyleEventArgs(this)); } }
		}

		[DefaultValue(typeof(Color), "")]
		public Color TextColor
		{
			get { return _textColor; }
			set { if (_textColor != value) { _textColor = value; OnStyleChanged(new StyleEventArgs(this)); } }
		}

		[DefaultValue(typeof(Color), "")]
		public Color TextShadowColor
		{
			get { return _textShadowColor; }
			set { if (_textShadowColor != value) { _textShadowColor = value; OnStyleChanged(new StyleEventArgs(this)); } }
		}

		/// <summary>
		/// Transparency in percent (0 = opaque, "not set"; 100 = invisible).
		/// </summary>
		[DefaultValue(0)]
		public int Transparency
		{
			get { return _transparency; }
			set
			{
				if (value < 0)
					value = 0;
				if (value > 100)
					value = 100;
				if (_transparency != value) { _transparency = value; OnStyleChanged(new StyleEventArgs(this)); }
			}
		}

		[DefaultValue(TransparencyLevel.None)]
		public TransparencyLevel TransparencyLevel
		{
			get { return _transparencyLevel; }
			set { if (_transparencyLevel != value) { _transparencyLevel = value; OnStyleChanged(new StyleEventArgs(this)); } }
		}

		/// <summary>
		/// A copy of the same type with the same values and no StyleChanged handlers.
		/// </summary>
		public virtual object Clone()
		{
			ControlColorStyle style = (ControlColorStyle)MemberwiseClone();
			style.StyleChanged = null;
			return style;
		}

		public virtual bool IsStyleChanged()
		{
			return IsBaseChanged();
		}

		/// <summary>
		/// Clears every value back to "not set". Raises one StyleChanged if anything was set.
		/// </summary>
		public virtual void Reset()
		{
			bool changed = IsBaseChanged();

			_backColor = Color.Empty;
			_backFadeColor = Color.Empty;
			_backImage = null;
			_borderColor = Color.Empty;
			_fillStyle = FillStyle.None;
			_focusFrameColor = Color.Empty;
			_textColor = Color.Empty;
			_textShadowColor = Color.Empty;
			_transparency = 0;
			_transparencyLevel = TransparencyLevel.None;

			if (changed)
				OnStyleChanged(new StyleEventArgs(this));
		}

		protected void OnStyleChanged(StyleEventArgs e)
		{
			if (StyleChanged != null)
				StyleChanged(this, e);
		}

		private bool IsBaseChanged()
		{
			return !_backColor.IsEmpty || !_backFadeColor.IsEmpty || _backImage != null || !_borderColor.IsEmpty ||
				_fillStyle != FillStyle.None || !_focusFrameColor.IsEmpty || !_textColor.IsEmpty || !_textShadowColor.IsEmpty ||
				_transparency != 0 || _transparencyLevel != TransparencyLevel.None;
		}
	}
}
