/*
 * Extends the base color style with separator and underline colors for navigator items. Both
 * colors default to Color.Empty, and their setters raise StyleChanged only on a real change.
 * Clone, IsStyleChanged, Reset and the ShouldSerialize/Reset pairs all treat Empty as the default.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Style;
using LidorSystems.IntegralUI.Containers;

namespace QuickStart.Controls.Style
{
	/// <summary>
	/// Represents the color styles of the NavigatorItemLite control.
	/// </summary>
	[TypeConverterAttribute(typeof(NavigatorItemLiteColorStyleConverter))]
	public class NavigatorItemLiteColorStyle : ControlColorStyle
	{
		#region Fields
		private Color _separatorColor = Color.Empty;
		private Color _underlineColor = Color.Empty;
		#endregion

		#region Constructors
		public NavigatorItemLiteColorStyle()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the color of the item's separator.
		/// </summary>
		public Color SeparatorColor
		{
			get {return _separatorColor;}
			set
			{
				if (_separatorColor != value)
				{
					_separatorColor = value;
					OnStyleChanged(new StyleEventArgs(this));
				}
			}
		}

		/// <summary>
		/// Gets or sets the color of the item's underline.
		/// </summary>
		public Color UnderlineColor
		{
			get {return _underlineColor;}
			set
			{
				if (_underlineColor != value)
				{
					_underlineColor = value;
					OnStyleChanged(new StyleEventArgs(this));
				}
			}
		}
		#endregion

		#region Methods
		public override object Clone()
		{
			NavigatorItemLiteColorStyle style = new NavigatorItemLiteColorStyle();
			style.BackColor			= BackColor;
			style.BackFadeColor		= BackFadeColor;
			style.BackImage			= BackImage;
			style.BorderColor		= BorderColor;
			style.FillStyle			= FillStyle;
			style.FocusFrameColor	= FocusFrameColor;
			style.TextColor			= TextColor;
			style.TextShadowColor	= TextShadowColor;
			style.Transparency		= Transparency;
			style.TransparencyLevel	= TransparencyLevel;
			style.SeparatorColor	= _separatorColor;
			style.UnderlineColor	= _underlineColor;
			return style;
		}

		public override bool IsStyleChanged()
		{
			if (base.IsStyleChanged())
			{
				return true;
			}
			if (ShouldSerializeSeparatorColor())
			{
				return true;
			}
			if (ShouldSerializeUnderlineColor())
			{
				return true;
			}
			return false;
		}

		public override void Reset()
		{
			// After base.Reset, BackImage and the border, focus-frame and text colors are set
			// again through their properties. The two item colors are cleared on the fields
			// instead, so clearing them raises no StyleChanged.
			base.Reset();
			BackImage = null;
			BorderColor = Color.Empty;
			FocusFrameColor = Color.Empty;
			TextColor = Color.Empty;
			TextShadowColor = Color.Empty;
			_separatorColor = Color.Empty;
			_underlineColor = Color.Empty;
		}

		/// <summary>
		/// Color.Empty equals only itself, so an explicitly chosen color such as Transparent still
		/// counts as set and is serialized.
		/// </summary>
		private bool ShouldSerializeSeparatorColor()
		{
			if (_separatorColor != Color.Empty)
			{
				return true;
			}
			return false;
		}

		private void ResetSeparatorColor()
		{
			SeparatorColor = Color.Empty;
		}

		private bool ShouldSerializeUnderlineColor()
		{
			if (_underlineColor != Color.Empty)
			{
				return true;
			}
			return false;
		}

		private void ResetUnderlineColor()
		{
			UnderlineColor = Color.Empty;
		}
		#endregion
	}
}
