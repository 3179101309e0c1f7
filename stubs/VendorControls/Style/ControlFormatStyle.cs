// Stand-in for the vendor control library: ControlFormatStyle (layout/format settings) and BorderCornerShape. Written from how src/ calls it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace LidorSystems.IntegralUI.Style
{
	/// <summary>
	/// The shape of the four corners of a border; all corners start Squared. It is mutated in place
	/// by its owners.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BorderCornerShape : ICloneable
	{
		private CornerShape _topLeft = CornerShape.Squared;
		private CornerShape _topRight = CornerShape.Squared;
		private CornerShape _bottomLeft = CornerShape.Squared;
		private CornerShape _bottomRight = CornerShape.Squared;

		internal event EventHandler Changed;

		public BorderCornerShape()
		{
		}

		[DefaultValue(CornerShape.Squared)]
		public CornerShape TopLeft
		{
			get { return _topLeft; }
			set { if (_topLeft != value) { _topLeft = value; OnChanged(); } }
		}

		[DefaultValue(CornerShape.Squared)]
		public CornerShape TopRight
		{
			get { return _topRight; }
			set { if (_topRight != value) { _topRight = value; OnChanged(); } }
		}

		[DefaultValue(CornerShape.Squared)]
		public CornerShape BottomLeft
		{
			get { return _bottomLeft; }
			set { if (_bottomLeft != value) { _bottomLeft = value; OnChanged(); } }
		}

		[DefaultValue(CornerShape.Squared)]
		public CornerShape BottomRight
		{
			get { return _bottomRight; }
			set { if (_bottomRight != value) { _bottomRight = value; OnChanged(); } }
		}

		[Browsable(false)]
		public bool IsAllSquared
		{
			get
			{
				return _topLeft == CornerShape.Squared && _topRight == CornerShape.Squared &&
					_bottomLeft == CornerShape.Squared && _bottomRight == CornerShape.Squared;
			}
		}

		/// <summary>
		/// True when any corner differs from the default (Squared).
		/// </summary>
		public bool IsBorderChanged()
		{
			return !IsAllSquared;
		}

		public void SetCornerShape(CornerShape topLeft, CornerShape topRight, CornerShape bottomLeft, CornerShape bottomRight)
		{
			if (_topLeft != topLeft || _topRight != topRight || _bottomLeft != bottomLeft || _bottomRight != bottomRight)
			{
				_topLeft = topLeft;
				_topRight = topRight;
				_bottomLeft = bottomLeft;
				_bottomRight = bottomRight;
				OnChanged();
			}
		}

		public object Clone()
		{
			BorderCornerShape shape = new BorderCornerShape();
			shape._topLeft = _topLeft;
			shape._topRight = _topRight;
			shape._bottomLeft = _bottomLeft;
			shape._bottomRight = _bottomRight;
			return shape;
		}

		/// <summary>
		/// Squares all corners without raising Changed.
		/// </summary>
		internal void ResetCorners()
		{
			_topLeft = _topRight = _bottomLeft = _bottomRight = CornerShape.Squared;
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Format settings. Defaults ("not set"): BorderCornerRadius 3, all corners Squared, Solid line,
	/// All sides visible, Control.DefaultFont, Padding 2, MiddleLeft, TextRendering 0. Setters raise
	/// StyleChanged when the value changes.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ControlFormatStyle : ICloneable
	{
		internal const int DefaultRadius = 3;
		internal const LineStyle DefaultLineStyle = LineStyle.Solid;
		internal const BorderVisibility DefaultVisibility = BorderVisibility.All;

		private int _borderCornerRadius = DefaultRadius;
		private BorderCornerShape _borderCornerShape;
		private LineStyle _borderLineStyle = DefaultLineStyle;
		private BorderVisibility _borderVisibility = DefaultVisibility;
		private Font _font = Control.DefaultFont;
		private Padding _padding = new Padding(2);
		private ContentAlignment _textAlign = ContentAlignment.MiddleLeft;
		private TextRenderingHint _textRendering = TextRenderingHint.SystemDefault;

		public event StyleEventHandler StyleChanged;

		public ControlFormatStyle()
		{
			_borderCornerShape = new BorderCornerShape();
			_borderCornerShape.Changed += OnCornerShapeChanged;
		}

		[DefaultValue(DefaultRadius)]
		public int BorderCornerRadius
		{
			get { return _borderCornerRadius; }
			set
			{
				if (value < 0)
					value = 0;
				if (_borderCornerRadius != value) { _borderCornerRadius = value; OnStyleChanged(new StyleEventArgs(this)); }
			}
		}

		/// <summary>
		/// Never null: assigning null is ignored.
		/// </summary>
		public BorderCornerShape BorderCornerShape
		{
			get { return _borderCornerShape; }
			set
			{
				if (value != null && value != _borderCornerShape)
				{
					_borderCornerShape.Changed -= OnCornerShapeChanged;
					_borderCornerShape = value;
					_borderCornerShape.Changed += OnCornerShapeChanged;
					OnStyleChanged(new StyleEventArgs(this));
				}
			}
		}

		[DefaultValue(DefaultLineStyle)]
		public LineStyle BorderLineStyle
		{
			get { return _borderLineStyle; }
			set { if (_borderLineStyle != value) { _borderLineStyle = value; OnStyleChanged(new StyleEventArgs(this)); } }
		}

		[DefaultValue(DefaultVisibility)]
		public BorderVisibility BorderVisibility
		{
			get { return _borderVisibility; }
			set { if (_borderVisibility != value) { _borderVisibility = value; OnStyleChanged(new StyleEventArgs(this)); } }
		}

		/// <summary>
		/// Null stands for Control.DefaultFont.
		/// </summary>
		public Font Font
		{
			get { return _font; }
			set
			{
				if (value == null)
					value = Control.DefaultFont;
				if (_font != value) { _font = value; OnStyleChanged(new StyleEventArgs(this)); }
			}
		}

		public Padding Padding
		{
			get { return _padding; }
			set { if (_padding != value) { _padding = value; OnStyleChanged(new StyleEventArgs(this)); } }
		}

		[DefaultValue(ContentAlignment.MiddleLeft)]
		public ContentAlignment TextAlign
		{
			get { return _textAlign; }
			set { if (_textAlign != value) { _textAlign = value; OnStyleChanged(new StyleEventArgs(this)); } }
		}

		[DefaultValue(TextRenderingHint.SystemDefault)]
		public TextRenderingHint TextRendering
		{
			get { return _textRendering; }
			set { if (_textRendering != value) { _textRendering = value; OnStyleChanged(new StyleEventArgs(this)); } }
		}

		/// <summary>
		/// A copy of the same type with the same values (its own corner shape) and no StyleChanged
		/// handlers.
		/// </summary>
		public virtual object Clone()
		{
			ControlFormatStyle style = (ControlFormatStyle)MemberwiseClone();
			style.StyleChanged = null;
			style._borderCornerShape = (BorderCornerShape)_borderCornerShape.Clone();
			style._borderCornerShape.Changed += style.OnCornerShapeChanged;
			return style;
		}

		public virtual bool IsStyleChanged()
		{
			return IsBaseChanged();
		}

		/// <summary>
		/// Restores the defaults. Raises one StyleChanged if anything differed.
		/// </summary>
		public virtual void Reset()
		{
			bool changed = IsBaseChanged();

			_borderCornerRadius = DefaultRadius;
			_borderCornerShape.ResetCorners();
			_borderLineStyle = DefaultLineStyle;
			_borderVisibility = DefaultVisibility;
			_font = Control.DefaultFont;
			_padding = new Padding(2);
			_textAlign = ContentAlignment.MiddleLeft;
			_textRendering = TextRenderingHint.SystemDefault;

			if (changed)
				OnStyleChanged(new StyleEventArgs(this));
		}

		protected void OnStyleChanged(StyleEventArgs e)
		{
			if (StyleChanged != null)
				StyleChanged(this, e);
		}

		private void OnCornerShapeChanged(object sender, EventArgs e)
		{
			OnStyleChanged(new StyleEventArgs(this));
		}

		private bool IsBaseChanged()
		{
			return _borderCornerRadius != DefaultRadius || _borderCornerShape.IsBorderChanged() ||
				_borderLineStyle != DefaultLineStyle || _borderVisibility != DefaultVisibility ||
				_font != Control.DefaultFont || _padding != new Padding(2) ||
				_textAlign != ContentAlignment.MiddleLeft || _textRendering != TextRenderingHint.SystemDefault;
		}

		private bool ShouldSerializeFont()
		{
			return _font != Control.DefaultFont;
		}

		private bool ShouldSerializePadding()
		{
			return _padding != new Padding(2);
		}

		private bool ShouldSerializeBorderCornerShape()
		{
			return _borderCornerShape.IsBorderChanged();
		}
	}
}
