/*
 * Holds the layout settings for a navigator group: content padding and spacing, icon alignment,
 * image size and scale factor, outer margin and an internal group size. Each setter that accepts a
 * change raises OnStyleChanged with StyleAction.LAYOUT so listeners can redo the layout. Reset,
 * IsStyleChanged and the ShouldSerialize/Reset pairs all compare against the same defaults that
 * are written on the fields, so changing a default means changing it in each of those places. The
 * companion converter lets the designer recreate an instance through the parameterless
 * constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Style;
using LidorSystems.IntegralUI;

namespace QuickStart.Controls.Style
{
	/// <summary>
	/// Represents the format appearance of the NavigatorGroupLite control.
	/// </summary>
	[TypeConverterAttribute(typeof(NavigatorGroupLiteFormatStyleConverter))]
	public class NavigatorGroupLiteFormatStyle : ControlFormatStyle
	{
		#region Fields
		/// <summary>
		/// The default is 2 pixels on every side. ShouldSerializeContentPadding, Reset and
		/// ResetContentPadding use this same value.
		/// </summary>
		private Padding			_contentPadding		= new Padding(2);
		private int				_contentSpacing		= 3;
		private Size			_groupSize			= Size.Empty;
		private VerticalAlignment _iconAlignment	= VerticalAlignment.Middle;
		private Size			_imageSize			= Size.Empty;
		/// <summary>
		/// X and Y are percentages, so (100, 100) draws the image at its natural size.
		/// </summary>
		private Point			_imageScaleFactor	= new Point(100, 100);
		private Padding			_margin				= Padding.Empty;
		#endregion
		#region Constructors
		public NavigatorGroupLiteFormatStyle() : base()
		{
		}
		#endregion
		#region Properties
		#region Behavior
		/// <summary>
		/// Specifies the space between this group and its parent border.
		/// </summary>
		[Description("Specifies the space between this group and its parent border.")]
		public Padding ContentPadding
		{
			get { return _contentPadding; }
			set
			{
				// A value with any negative side is dropped with no error and no event. This
				// setter has no equality check, so assigning the same padding still raises a
				// layout change.
				if (value.Left < 0 || value.Top < 0 || value.Right < 0 || value.Bottom < 0)
				{
					return;
				}
				_contentPadding = value;
				OnStyleChanged(new StyleEventArgs(this, StyleAction.LAYOUT));
			}
		}
		#endregion
		#region Layout
		/// <summary>
		/// Gets or sets the space between objects contained in the group.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(3)]
		[Description("Gets or sets the space between objects contained in the group.")]
		public virtual int ContentSpacing
		{
			get { return _contentSpacing; }
			set
			{
				if (_contentSpacing != value)
				{
					_contentSpacing = value;
					OnStyleChanged(new StyleEventArgs(this, StyleAction.LAYOUT));
				}
			}
		}

		/// <summary>
		/// Determines the position of group icon within the group space.
		/// </summary>
		[Description("Determines the position of group icon within the group space.")]
		[DefaultValue(VerticalAlignment.Middle)]
		public VerticalAlignment IconAlignment
		{
			get { return _iconAlignment; }
			set
			{
				if (_iconAlignment != value)
				{
					_iconAlignment = value;
					OnStyleChanged(new StyleEventArgs(this, StyleAction.LAYOUT));
				}
			}
		}

		/// <summary>
		/// Specifies the scale factor of the image in percents.
		/// </summary>
		[Description("Specifies the scale factor of the image in percents.")]
		public Point ImageScaleFactor
		{
			get { return _imageScaleFactor; }
			set
			{
				// If either factor is below 1, the old value stays. For example (0, 50) is
				// ignored, while (50, 50) halves the image.
				if (value.X < 1 || value.Y < 1)
				{
					return;
				}
				if (_imageScaleFactor != value)
				{
					_imageScaleFactor = value;
					OnStyleChanged(new StyleEventArgs(this, StyleAction.LAYOUT));
				}
			}
		}

		/// <summary>
		/// Specifies the size of image object.
		/// </summary>
		[Description("Specifies the size of image object.")]
		public Size ImageSize
		{
			get { return _imageSize; }
			set
			{
				if (_imageSize != value)
				{
					_imageSize = value;
					OnStyleChanged(new StyleEventArgs(this, StyleAction.LAYOUT));
				}
			}
		}

		/// <summary>
		/// Specifies the space between this group and its parent border.
		/// </summary>
		[Description("Specifies the space between this group and its parent border.")]
		public Padding Margin
		{
			get { return _margin; }
			set
			{
				// The same rule as ContentPadding applies: negative sides are ignored, and an
				// equal value still raises a layout change.
				if (value.Left < 0 || value.Top < 0 || value.Right < 0 || value.Bottom < 0)
				{
					return;
				}
				_margin = value;
				OnStyleChanged(new StyleEventArgs(this, StyleAction.LAYOUT));
			}
		}
		/// <summary>
		/// Specifies the size of group.
		/// </summary>
		[Description("Specifies the size of group.")]
		internal Size GroupSize
		{
			get { return _groupSize; }
			set
			{
				if (_groupSize != value)
				{
					_groupSize = value;
					OnStyleChanged(new StyleEventArgs(this, StyleAction.LAYOUT));
				}
			}
		}
		#endregion
		#endregion

		#region Methods
		public override object Clone()
		{
			// The copy goes through the public setters, so validation runs and change events are
			// raised on the new object. BorderCornerShape gets its own clone. GroupSize is not
			// copied, so the clone keeps Size.Empty.
			NavigatorGroupLiteFormatStyle style = new NavigatorGroupLiteFormatStyle();
			// Border style
			style.BorderCornerRadius	= BorderCornerRadius;
			style.BorderCornerShape		= (global::LidorSystems.IntegralUI.Style.BorderCornerShape)BorderCornerShape.Clone();
			style.BorderLineStyle		= BorderLineStyle;
			style.BorderVisibility		= BorderVisibility;
			style.Font					= Font;
			style.Padding				= Padding;
			style.TextAlign				= TextAlign;
			style.TextRendering			= TextRendering;
			// Format options.
			style.ContentPadding		= _contentPadding;
			style.ContentSpacing 		= _contentSpacing;
			style.IconAlignment			= _iconAlignment;
			style.ImageSize				= _imageSize;
			style.ImageScaleFactor		= _imageScaleFactor;
			style.Margin				= _margin;
			return style;
		}

		public override bool IsStyleChanged()
		{
			// Returns true at the first setting that differs from its default, starting with the
			// base class settings. GroupSize is not part of this check.
			if (base.IsStyleChanged())
			{
				return true;
			}
			if (ShouldSerializeContentPadding())
			{
				return true;
			}
			if (ShouldSerializeImageScaleFactor())
			{
				return true;
			}
			if (ShouldSerializeImageSize())
			{
				return true;
			}
			if (ShouldSerializeMargin())
			{
				return true;
			}
			// ContentSpacing and IconAlignment have no ShouldSerialize method, so their defaults
			// (3 and Middle, matching their DefaultValue attributes) are compared here directly.
			if (_contentSpacing != 3)
			{
				return true;
			}
			if (_iconAlignment != VerticalAlignment.Middle)
			{
				return true;
			}
			return false;
		}

		public override void Reset()
		{
			// These fields are written directly after the base reset, so unlike the Reset* helpers
			// below, no StyleChanged event is raised for them.
			base.Reset();
			_contentPadding	= new Padding(2);
			_contentSpacing	= 3;
			_groupSize		= Size.Empty;
			_iconAlignment	= VerticalAlignment.Middle;
			_imageSize		= Size.Empty;
			_imageScaleFactor = new Point(100, 100);
			_margin			= Padding.Empty;
		}

		#region Serialization
		/// <summary>
		/// The designer's property descriptors find these private ShouldSerializeX and ResetX
		/// methods by name through reflection. They decide whether a property is written to
		/// generated code and handle Reset in the property grid.
		/// </summary>
		private bool ShouldSerializeContentPadding()
		{
			if (_contentPadding.Equals(new Padding(2)) == false)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// This goes through the setter, so a layout change is raised even when the padding already
		/// had the default value.
		/// </summary>
		private void ResetContentPadding()
		{
			ContentPadding = new Padding(2);
		}

		private bool ShouldSerializeImageScaleFactor()
		{
			if (_imageScaleFactor != new Point(100, 100))
			{
				return true;
			}
			return false;
		}

		private void ResetImageScaleFactor()
		{
			// Because this uses the setter, an event is raised only if the factor was not already
			// (100, 100).
			ImageScaleFactor = new Point(100, 100);
		}

		private bool ShouldSerializeImageSize()
		{
			if (_imageSize != Size.Empty)
			{
				return true;
			}
			return false;
		}

		private void ResetImageSize()
		{
			ImageSize = Size.Empty;
		}

		private bool ShouldSerializeMargin()
		{
			if (_margin.Equals(Padding.Empty) == false)
			{
				return true;
			}
			return false;
		}

		private void ResetMargin()
		{
			Margin = Padding.Empty;
		}

		private bool ShouldSerializeGroupSize()
		{
			if (_groupSize != Size.Empty)
			{
				return true;
			}
			return false;
		}

		private void ResetGroupSize()
		{
			GroupSize = Size.Empty;
		}
		#endregion
		#endregion
	}
}
