// Stand-in for the vendor control library: the button, scroll bar and numbered-list style classes. Written from how src/ calls it.
using System;
using System.ComponentModel;
using System.Drawing;
using LidorSystems.IntegralUI.Style;

namespace LidorSystems.IntegralUI.Controls.Style
{
	/// <summary>
	/// Colours of a button: the control colours plus the arrow/glyph colour and a front image.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ButtonColorStyle : ControlColorStyle
	{
		private Color _foreColor = Color.Empty;
		private Image _frontImage = null;

		public ButtonColorStyle()
		{
		}

		[DefaultValue(typeof(Color), "")]
		public Color ForeColor
		{
			get { return _foreColor; }
			set { if (_foreColor != value) { _foreColor = value; OnStyleChanged(new StyleEventArgs(this)); } }
		}

		[DefaultValue(null)]
		public Image FrontImage
		{
			get { return _frontImage; }
			set { if (_frontImage != value) { _frontImage = value; OnStyleChanged(new StyleEventArgs(this)); } }
		}

		public override bool IsStyleChanged()
		{
			return base.IsStyleChanged() || !_foreColor.IsEmpty || _frontImage != null;
		}

		public override void Reset()
		{
			base.Reset();
			_foreColor = Color.Empty;
			_frontImage = null;
		}
	}

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ButtonFormatStyle : ControlFormatStyle
	{
		public ButtonFormatStyle()
		{
		}
	}

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CommandButtonColorStyle : ControlColorStyle
	{
		internal CommandButtonColorStyle()
		{
		}
	}

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CommandButtonFormatStyle : ControlFormatStyle
	{
		internal CommandButtonFormatStyle()
		{
		}
	}

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ScrollBarStyle : ControlColorStyle
	{
		public ScrollBarStyle()
		{
		}
	}
}

namespace LidorSystems.IntegralUI.Lists.Style
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NumberedListControlColorStyle : ControlColorStyle
	{
		public NumberedListControlColorStyle()
		{
		}
	}

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NumberedListControlFormatStyle : ControlFormatStyle
	{
		public NumberedListControlFormatStyle()
		{
		}
	}

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NumberedListControlItemColorStyle : ControlColorStyle
	{
		internal NumberedListControlItemColorStyle()
		{
		}
	}

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NumberedListControlItemFormatStyle : ControlFormatStyle
	{
		internal NumberedListControlItemFormatStyle()
		{
		}
	}
}
