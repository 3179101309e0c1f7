using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Style;

namespace QuickStart.Controls.Style
{
    /// <summary>
    /// The converter lets the designer expand this style in the property grid and write it to code
    /// through the parameterless constructor.
    /// </summary>
    [TypeConverter(typeof(NavigatorItemLiteFormatStyleConverter))]
    public class NavigatorItemLiteFormatStyle : ControlFormatStyle
    {
        /// <summary>
        /// Defaults here must agree with Reset, IsStyleChanged and the DefaultValue attributes, or
        /// the designer will serialize or reset wrongly.
        /// </summary>
        private int _contentSpacing = 3;
        private VerticalAlignment _iconAlignment = VerticalAlignment.Center;
        private Size _imageSize = Size.Empty;
        /// <summary>
        /// Percent per axis: (100, 100) draws the image at its natural size, (50, 200) at half
        /// width and double height.
        /// </summary>
        private Point _imageScaleFactor = new Point(100, 100);
        private Padding _margin = Padding.Empty;

        #region Constructors


        public NavigatorItemLiteFormatStyle()
            : base()
        {
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the space between objects contained in the group.
        /// </summary>
        /// <value>Integer, which represents the space in pixels between
        /// contained items. Default value is 3 pixels.</value>
        [DefaultValue(3)]
        [Category("Appearance")]
        [Description("Gets or sets the space between objects contained in the group.")]
        public virtual int ContentSpacing
        {
            get { return _contentSpacing; }
            set
            {
                // The style-changed event is raised only on a real change, so setting the same
                // value does not trigger a redraw.
                if (_contentSpacing != value)
                {
                   _contentSpacing = value;

                  this.OnStyleChanged(new StyleEventArgs(this, StyleAction.FormatChange));
                }
            }
        }

        /// <summary>
        /// Determines the position of group icon within the group space.
        /// </summary>
        [DefaultValue(VerticalAlignment.Center)]
        [Description("Determines the position of group icon within the group space.")]
        public VerticalAlignment IconAlignment
        {
            get { return _iconAlignment; }
            set
            {
                if (_iconAlignment != value)
                {
                    _iconAlignment = value;
                    this.OnStyleChanged(new StyleEventArgs(this, StyleAction.FormatChange));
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
                // Values below 1 percent on either axis are ignored silently, leaving the previous
                // factor in place.
                if (value.X < 1 || value.Y < 1)
                    return;

                if (_imageScaleFactor != value)
                {
                    _imageScaleFactor = value;
                    this.OnStyleChanged(new StyleEventArgs(this, StyleAction.FormatChange));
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
                    this.OnStyleChanged(new StyleEventArgs(this, StyleAction.FormatChange));
                }
            }
        }

        /// <summary>
        /// Specifies the space between this group and its parent border.
        /// </summary>
        /// <value>Padding structure specifying the margin of the group.</value>
        [Description("Specifies the space between this group and its parent border.")]
        public Padding Margin
        {
            get { return _margin; }
            set
            {
                // Negative sides are ignored silently. Unlike the other setters, any valid value
                // raises the change event, even when it is equal to the current one.
                if (value.Left < 0 || value.Top < 0 ||
                    value.Right < 0 || value.Bottom < 0)
                    return;

                 _margin = value;
                this.OnStyleChanged(new StyleEventArgs(this, StyleAction.FormatChange));
            }
        }

        #endregion

        #region Methods

        #region Cloning

        /// <summary>
        /// Creates a copy of this <see cref="NavigatorItemLiteFormatStyle"/>
        /// </summary>
        /// <returns>An <see cref="object"/> that is
        /// a clone of this instance of <see cref="NavigatorItemLiteFormatStyle"/></returns>
        public override object Clone()
        {
            NavigatorItemLiteFormatStyle gf = new NavigatorItemLiteFormatStyle();
            gf.BorderCornerRadius = base.BorderCornerRadius;
            // The corner shape is cloned so the copy does not share a mutable object with this
            // style; the font is copied by reference.
            gf.BorderCornerShape = (BorderCornerShape)base.BorderCornerShape.Clone();
            gf.BorderLineStyle = base.BorderLineStyle;
            gf.BorderVisibility = base.BorderVisibility;
            gf.Font = base.Font;
            gf.Padding = base.Padding;
            gf.TextAlign = base.TextAlign;
            gf.TextRendering = base.TextRendering;
            // Assigned through the setters, so a clone raises the change events on the new
            // instance; values already stored here are in range and are not rejected.
            gf.ContentSpacing = _contentSpacing;
            gf.IconAlignment = _iconAlignment;
            gf.ImageSize = _imageSize;
            gf.ImageScaleFactor = _imageScaleFactor;
            gf.Margin = _margin;
            return gf;
        }

        #endregion

        #region Status info

        /// <summary>
        /// Gets a value indicating whether the current style have been changed.
        /// </summary>
        /// <returns>True if the current style have been changed, False if it is default.</returns>
        public override bool IsStyleChanged()
        {
            if (base.IsStyleChanged() == true)
                return true;

            if (ShouldSerializeImageScaleFactor() == true)
                return true;

            if (ShouldSerializeImageSize() == true)
                return true;

            if (ShouldSerializeMargin() == true)
                return true;

            // The literal 3 has to match the field initializer, Reset and [DefaultValue(3)].
            if (_contentSpacing != 3)
                return true;

            if (_iconAlignment != VerticalAlignment.Center)
                return true;


            return false;
        }

        #endregion

        #region Reseting

        /// <summary>
        /// Restore all properties to their default values.
        /// </summary>
        public override void Reset()
        {
            // Fields are set directly after base.Reset, so no style-changed event is raised for
            // the properties declared here.
            base.Reset();

            _contentSpacing = 3;
            _iconAlignment = VerticalAlignment.Center;
            _imageSize = Size.Empty;
            _imageScaleFactor = new Point(100, 100);
            _margin = Padding.Empty;
        }

        /// <summary>
        /// Found by name by the designer's serializer; together with ResetImageScaleFactor it gives
        /// the property grid its default and Reset behaviour.
        /// </summary>
        private bool ShouldSerializeImageScaleFactor()
        {
            if (_imageScaleFactor != new Point(100, 100))
                return true;

            return false;
        }

        private void ResetImageScaleFactor()
        {
            this.ImageScaleFactor = new Point(100, 100);
        }

        private bool ShouldSerializeImageSize()
        {
            if (_imageSize != Size.Empty)
                return true;

            return false;
        }

        private void ResetImageSize()
        {
            this.ImageSize = Size.Empty;
        }

        private bool ShouldSerializeMargin()
        {
            if (_margin.Equals(Padding.Empty) == false)
                return true;

            return false;
        }

        private void ResetMargin()
        {
            this.Margin = Padding.Empty;
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Provides a custom type converter for the <see cref="NavigatorItemLiteFormatStyle"/> class.
    /// </summary>
    public class NavigatorItemLiteFormatStyleConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Returns whether this converter can convert an object to the given destination type.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="destType">A <see cref="Type"/> that specifies the type to convert to.</param>
        /// <returns><b>True</b> if this converter can perform the conversion, otherwise, <b>False</b>.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                return true;

            return base.CanConvertTo(context, destType);
        }

        /// <summary>
        /// Converts the given value object to the specified destination type.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/> specifying the localization conventions to follow
        /// for conversion.</param>
        /// <param name="value">A <see cref="Object"/> that specifies the value to convert.</param>
        /// <param name="destType">A <see cref="Type"/> that specifies the type to convert to.</param>
        /// <returns>Converted instance of ControlFormatStyle.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                // The parameterless constructor is used, so designer code only creates a default
                // instance; the properties are written out separately.
                System.Reflection.ConstructorInfo ci = typeof(NavigatorItemLiteFormatStyle).GetConstructor(new Type[] { });

                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, null, false);
            }
            // Always call base, in case of an exception is throw from within the method
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
