using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

using LidorSystems.IntegralUI.Style;

namespace QuickStart.Controls.Style {
  /// <summary>
  /// Defines an appearance of the NavigatorGroup and NavigatorGroupHeader objects.
  /// </summary>
  [TypeConverter(typeof(NavigatorGroupLiteColorStyleConverter))]
  public class NavigatorGroupLiteColorStyle : ControlColorStyle {
    /// <summary>
    /// Every header value starts as Color.Empty or null, which means "not set". IsStyleChanged and
    /// ShouldSerialize rely on that meaning.
    /// </summary>
    private Color _headerBackColor = Color.Empty;
    private Color _headerBackFadeColor = Color.Empty;
    private Image _headerBackImage = null;
    private Color _headerBorderColor = Color.Empty;

    /// <summary>
    /// Constructor of the class.
    /// </summary>
    public NavigatorGroupLiteColorStyle() {

    }

    #region Public Properties

    /// <summary>
    /// Gets or sets a first background color of the NavigatorGroupHeader object.
    /// </summary>
    public Color HeaderBackColor {
      get { return _headerBackColor; }
      set {
        if (_headerBackColor != value) {
          _headerBackColor = value;
          OnStyleChanged(new StyleEventArgs(this));
        }
      }
    }

    /// <summary>
    /// Gets or sets the second background color of the NavigatorGroupHeader object.
    /// </summary>
    public Color HeaderBackFadeColor {
      get { return _headerBackFadeColor; }
      set {
        if (_headerBackFadeColor != value) {
          _headerBackFadeColor = value;
          OnStyleChanged(new StyleEventArgs(this));
        }
      }
    }

    /// <summary>
    /// Gets or sets the image that is displayed on background of the NavigatorGroupHeader object.
    /// </summary>
    [DefaultValue(null)]
    public Image HeaderBackImage {
      get { return _headerBackImage; }
      set {
        if (_headerBackImage != value) {
          _headerBackImage = value;
          OnStyleChanged(new StyleEventArgs(this));
        }
      }
    }

    /// <summary>
    /// Gets or sets a color of border of the NavigatorGroupHeader object.
    /// </summary>
    public Color HeaderBorderColor {
      get { return _headerBorderColor; }
      set {
        if (_headerBorderColor != value) {
          _headerBorderColor = value;
          OnStyleChanged(new StyleEventArgs(this));
        }
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Creates a new instance as a copy of the NavigatorGroupLiteColorStyle object.
    /// </summary>
    /// <returns>Returns a copy of the NavigatorGroupLiteColorStyle object.</returns>
    public override object Clone() {
      // The copy goes through the property setters, so setting values on the new instance raises
      // StyleChanged for each one. No handlers are attached to it yet. The image references are
      // shared with the original, not duplicated.
      NavigatorGroupLiteColorStyle style = new NavigatorGroupLiteColorStyle();

      style.BackColor = base.BackColor;
      style.BackFadeColor = base.BackFadeColor;
      style.BackImage = base.BackImage;
      style.BorderColor = base.BorderColor;
      style.FillStyle = base.FillStyle;
      style.FocusFrameColor = base.FocusFrameColor;
      style.TextColor = base.TextColor;
      style.TextShadowColor = base.TextShadowColor;
      style.Transparency = base.Transparency;
      style.TransparencyLevel = base.TransparencyLevel;

      style.HeaderBackColor = _headerBackColor;
      style.HeaderBackFadeColor = _headerBackFadeColor;
      style.HeaderBackImage = _headerBackImage;
      style.HeaderBorderColor = _headerBorderColor;

      return style;
    }

    /// <summary>
    /// The method is used to determine whether or not the style information has been changed.
    /// </summary>
    /// <returns>Returns true if the style information has been changed.</returns>
    public override bool IsStyleChanged() {
      // Any base value or any header value that differs from empty counts as a change. The header
      // image, which has no ShouldSerialize method, is checked directly against null.
      if (base.IsStyleChanged() == true) {
        return true;
      }
      if (this.ShouldSerializeHeaderBackColor() == true) {
        return true;
      }
      if (this.ShouldSerializeHeaderBackFadeColor() == true) {
        return true;
      }
      if (this.ShouldSerializeHeaderBorderColor() == true) {
        return true;
      }
      if (_headerBackImage != null) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Resets the style information.
    /// </summary>
    public override void Reset() {
      // The fields are assigned directly, not through the setters, so Reset raises no StyleChanged
      // event for the header values.
      base.Reset();

      base.BackImage = null;
      base.BorderColor = Color.Empty;
      base.FocusFrameColor = Color.Empty;
      base.TextColor = Color.Empty;
      base.TextShadowColor = Color.Empty;
      _headerBackColor = Color.Empty;
      _headerBackFadeColor = Color.Empty;
      _headerBackImage = null;
      _headerBorderColor = Color.Empty;
    }

    /// <summary>
    /// Resets a value of the HeaderBackColor property.
    /// </summary>
    private void ResetHeaderBackColor() {
      // This goes through the setter, so clearing a value that was set raises StyleChanged, unlike
      // Reset.
      HeaderBackColor = Color.Empty;
    }

    /// <summary>
    /// Determines whether the background color of the NavigatorGroupHeader object has been set.
    /// </summary>
    /// <returns>Returns true if the value has been set.</returns>
    private bool ShouldSerializeHeaderBackColor() {
      if (_headerBackColor != Color.Empty) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Resets a value of the HeaderBackFadeColor property.
    /// </summary>
    private void ResetHeaderBackFadeColor() {
      HeaderBackFadeColor = Color.Empty;
    }

    /// <summary>
    /// Determines whether the background fade color of the NavigatorGroupHeader object has been set.
    /// </summary>
    /// <returns>Returns true if the value has been set.</returns>
    private bool ShouldSerializeHeaderBackFadeColor() {
      if (_headerBackFadeColor != Color.Empty) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Resets a value of the HeaderBorderColor property.
    /// </summary>
    private void ResetHeaderBorderColor() {
      HeaderBorderColor = Color.Empty;
    }

    /// <summary>
    /// Determines whether the border color of the NavigatorGroupHeader object has been set.
    /// </summary>
    /// <returns>Returns true if the value has been set.</returns>
    private bool ShouldSerializeHeaderBorderColor() {
      if (_headerBorderColor != Color.Empty) {
        return true;
      }
      return false;
    }

    #endregion

  }

  /// <summary>
  /// Converts the NavigatorGroupLiteColorStyle object to an instance descriptor.
  /// </summary>
  public class NavigatorGroupLiteColorStyleConverter : ExpandableObjectConverter {

    // Methods
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destType) {
      if (destType == typeof(InstanceDescriptor)) {
        return true;
      }
      return base.CanConvertTo(context, destType);
    }

    /// <summary>
    /// The designer serializes this style as a call to the parameterless constructor only. Its
    /// property values must therefore be written separately as nested properties by the expandable
    /// converter, not as constructor arguments.
    /// </summary>
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType) {
      if (destType == typeof(InstanceDescriptor)) {
        ConstructorInfo constructorInfo = typeof(NavigatorGroupLiteColorStyle).GetConstructor(new Type[0]);
        return new InstanceDescriptor(constructorInfo, null, false);
      }
      return base.ConvertTo(context, culture, value, destType);
    }
  }
}
