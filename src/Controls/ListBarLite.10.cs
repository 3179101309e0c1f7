/*
 * Works out the scroll buttons' colors and format and the control's color style from the active
 * visual theme, and moves the scroll position one step at a time. Scroll button colors are built
 * in a fixed order: the shared current style is reset, the theme or default colors for the
 * button's state are filled in, and then the set values of the user's style for that state are
 * copied over them. The format style follows the same reset-then-overlay pattern. The scroll
 * timer's tick and UpdateScrollPos both step CurrentScrollPos along the axis chosen by
 * Orientation, using increaseScrollPos, scrollStep and the scroll bounds as shared state. They
 * clamp the position at the range ends; the tick also stops the timer there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Containers;
using LidorSystems.IntegralUI.Controls;
using LidorSystems.IntegralUI.Controls.Style;
using LidorSystems.IntegralUI.Drawing;
using LidorSystems.IntegralUI.Style;

using QuickStart.Controls.Style;

namespace QuickStart.Controls {
  /// <summary>
  /// A component that can organize shortcuts to your application's most frequently –used items into groups that are collapsible through the use of shortcut bars.
  /// </summary>
  public partial class ListBarLite : NavigatorBaseLite {
    /// <summary>
    /// Sets current color style according Microsoft XP Theme colors.
    /// </summary>
    protected override void SetXPColorStyle() {
      // The base call runs first, so the assignments below overwrite whatever the base method set
      // for these four colors.
      base.SetXPColorStyle();

      // An empty theme name sends the whole style to SetDefaultColorStyle, and none of the XP
      // colors below are applied.
      switch (CommonMethods.xpThemeName) {
        case "": // Classic look
          SetDefaultColorStyle();
          break;
        default: // XP Look
          // Every XP color scheme uses white text; the inner switch picks the three background and
          // border colors by scheme name, and any unlisted scheme name falls to the default
          // branch.
          this.currentColorStyle.TextColor = Color.White;
          switch (CommonMethods.xpColorName) {
            case "homestead":
              this.currentColorStyle.BackColor = Color.FromArgb(159, 171, 128);
              this.currentColorStyle.BackFadeColor = Color.FromArgb(243, 242, 231);
              this.currentColorStyle.BorderColor = Color.FromArgb(96, 128, 88);
              break;
            case "metallic":
              this.currentColorStyle.BackColor = Color.FromArgb(162, 162, 181);
              this.currentColorStyle.BackFadeColor = Color.FromArgb(238, 238, 244);
              this.currentColorStyle.BorderColor = Color.FromArgb(124, 124, 148);
              break;
            default:
              this.currentColorStyle.BackColor = Color.FromArgb(74, 122, 201);
              this.currentColorStyle.BackFadeColor = Color.FromArgb(221, 236, 254);
              this.currentColorStyle.BorderColor = Color.FromArgb(0, 45, 150);
              break;
          }
          break;
      }
    }

    /// <summary>
    /// Sets default current color style according Vista theme colors.
    /// </summary>
    protected override void SetVistaColorStyle() {
      base.SetVistaColorStyle();

      // These fixed values replace the base method's back, fade, border and text colors whatever
      // the base method set.
      this.currentColorStyle.BackColor = Color.FromArgb(242, 242, 242);
      this.currentColorStyle.BackFadeColor = Color.White;
      this.currentColorStyle.BorderColor = Color.FromArgb(137, 140, 149);
      this.currentColorStyle.TextColor = Color.Black;
    }

    /// <summary>
    /// Swaps the style held in the caller's field and moves the StyleChanged subscription with it,
    /// so later edits to the new style reach OnStyleChanged and edits to the old one no longer do.
    /// </summary>
    protected void SetScrollButtonStyle(ref ButtonColorStyle iStyle, ButtonColorStyle newStyle) {
      // A null style is ignored, so the field cannot be cleared through this method, and no
      // repaint happens.
      if (newStyle == null) {
        return;
      }

      // Passing the instance already held is a no-op: there is no resubscription and no repaint.
      if (iStyle != newStyle) {
        if (iStyle != null) {
          // The handler is removed before the field is overwritten, because after the assignment
          // the old instance can no longer be reached to detach it.
          iStyle.StyleChanged -= new StyleEventHandler(OnStyleChanged);
        }

        iStyle = newStyle;

        if (iStyle != null) {
          iStyle.StyleChanged += new StyleEventHandler(OnStyleChanged);
        }
        // A repaint is requested so the new colors show without waiting for another change.
        Invalidate();
      }
    }

    /// <summary>
    /// Rebuilds currentScrollButtonColorStyle for one scroll button from scratch on each call, so
    /// the result never keeps colors left over from an earlier state.
    /// </summary>
    protected void UpdateCurrentScrollButtonColorStyle(LidorSystems.IntegralUI.Controls.Button scrollButton) {
      // The reset clears values from the previous state; the state-specific setters below leave
      // some colors untouched, and those then stay at their reset values.
      currentScrollButtonColorStyle.Reset();

      ObjectState state = GetScrollButtonState(scrollButton);

      #region update default ScrollButton color style

      if (UseTheme) {
        // A visual style that is not one of the three listed cases sets no theme colors, so the
        // reset values stay in place.
        switch (VisualStyle) {
          case VisualStyle.Classic: // manager is currently set to Classic visual style
            SetClassicScrollButtonColorStyle(state);
            break;
          case VisualStyle.Office:    // manager is currently set to Office visual style
            SetXPScrollButtonColorStyle(state);
            break;
          case VisualStyle.Vista: // manager is currently set to Vista visual style
            SetVistaScrollButtonColorStyle(state);
            break;
        }
      } else {
        // Without a theme, the built-in default colors form the base layer that the user's styles
        // below are laid over.
        SetDefaultScrollButtonColorStyle(state);
      }

      #endregion

      #region update current ScrollButton style according SetColors settings

      // if we use TabButton color style, current color style should use only extended parameters 
      if (UseTheme == false || (UseTheme && AllowThemeExtend == true)) {
        // The user's style for the button's state is laid over the base colors when theming is
        // off, or when it is on and AllowThemeExtend allows extending the theme.
        ButtonColorStyle iStyle = NormalScrollButtonStyle;
        switch (state) {
          case ObjectState.Disabled:
            iStyle = DisabledScrollButtonStyle;
            break;
          case ObjectState.Hover:
            // While a drag is under way, a hovered button keeps the normal style, so passing over
            // it during drag and drop does not show the hover look.
            if (draggingStarted == false && dragOverInProcess == false) {
              iStyle = HoverScrollButtonStyle;
            } else {
              iStyle = NormalScrollButtonStyle;
            }
            break;
          case ObjectState.Selected:
          case ObjectState.SelectPending:
            iStyle = SelectedScrollButtonStyle;
            break;
          default:
            iStyle = NormalScrollButtonStyle;
            break;
        }
        // Copies the set values of the chosen style over the base colors; a null style leaves the
        // base colors as they are.
        SetScrollButtonColorStyle(iStyle); // calculate extended parameters and assign them to current color style
      }

      #endregion
    }

    /// <summary>
    /// Sets current scroll button color style to default theme colors.
    /// </summary>
    private void SetDefaultScrollButtonColorStyle(ObjectState state) {
      // ForeColor is set before the switch so that only the disabled case has to change it.
      this.currentScrollButtonColorStyle.ForeColor = Color.Black;

      switch (state) {
        case ObjectState.Disabled:
          // A disabled button gets only a gray fore color; its back and border colors keep their
          // reset values.
          this.currentScrollButtonColorStyle.ForeColor = Color.Gray;
          break;
        case ObjectState.Hover:
          this.currentScrollButtonColorStyle.BackColor = Color.White;
          this.currentScrollButtonColorStyle.BackFadeColor = Color.LightGray;
          this.currentScrollButtonColorStyle.BorderColor = Color.SlateGray;
          break;
        // Selected and pending-select buttons set nothing here and keep the reset back and border
        // colors.
        case ObjectState.Selected:
        case ObjectState.SelectPending:
          break;
        default:
          this.currentScrollButtonColorStyle.BackColor = Color.LightGray;
          this.currentScrollButtonColorStyle.BackFadeColor = Color.White;
          this.currentScrollButtonColorStyle.BorderColor = Color.SlateGray;
          break;
      }
    }

    /// <summary>
    /// Sets current scroll button color style to Classic theme colors.
    /// </summary>
    private void SetClassicScrollButtonColorStyle(ObjectState state) {
      // Same layout as the default setter, but the hover and normal colors come from SystemColors,
      // so they follow the system palette.
      this.currentScrollButtonColorStyle.ForeColor = Color.Black;

      switch (state) {
        case ObjectState.Disabled:
          this.currentScrollButtonColorStyle.ForeColor = Color.Gray;
          break;
        case ObjectState.Hover:
          this.currentScrollButtonColorStyle.BackColor = SystemColors.ControlLightLight;
          this.currentScrollButtonColorStyle.BackFadeColor = SystemColors.ControlLightLight;
          this.currentScrollButtonColorStyle.BorderColor = SystemColors.ControlDark;
          break;
        case ObjectState.Selected:
        case ObjectState.SelectPending:
          break;
        default:
          this.currentScrollButtonColorStyle.BackColor = SystemColors.ControlLight;
          this.currentScrollButtonColorStyle.BackFadeColor = SystemColors.ControlLight;
          this.currentScrollButtonColorStyle.BorderColor = SystemColors.ControlDark;
          break;
      }
    }

    /// <summary>
    /// Sets current scroll button color style to XP theme colors.
    /// </summary>
    private void SetXPScrollButtonColorStyle(ObjectState state) {
      // With an empty theme name, the default button colors are used instead of any XP scheme
      // colors.
      if (CommonMethods.xpThemeName == "") {
        SetDefaultScrollButtonColorStyle(state);
        return;
      }

      this.currentScrollButtonColorStyle.ForeColor = Color.Black;

      switch (state) {
        case ObjectState.Disabled:
          this.currentScrollButtonColorStyle.ForeColor = Color.Gray;
          break;
        case ObjectState.Hover:
          this.currentScrollButtonColorStyle.BackColor = Color.FromArgb(255, 238, 194);
          this.currentScrollButtonColorStyle.BackFadeColor = Color.FromArgb(255, 238, 194);
          // On hover the back and fade colors are the same for every scheme; only the border color
          // depends on the scheme name, and unlisted names take the default branch.
          switch (CommonMethods.xpColorName) {
            case "homestead":
              this.currentScrollButtonColorStyle.BorderColor = Color.FromArgb(63, 93, 56);
              break;
            case "metallic":
              this.currentScrollButtonColorStyle.BorderColor = Color.FromArgb(75, 75, 111);
              break;
            default:
              this.currentScrollButtonColorStyle.BorderColor = Color.FromArgb(0, 0, 128);
              break;
          }
          break;
        case ObjectState.Selected:
        case ObjectState.SelectPending:
          break;
        default:
          // For the normal state each scheme gets equal back and fade colors, so the button shows
          // a flat fill rather than a gradient.
          switch (CommonMethods.xpColorName) {
            case "homestead":
              this.currentScrollButtonColorStyle.BackColor = Color.FromArgb(197, 212, 159);
              this.currentScrollButtonColorStyle.BackFadeColor = Color.FromArgb(197, 212, 159);
              this.currentScrollButtonColorStyle.BorderColor = Color.FromArgb(96, 128, 88);
              break;
            case "metallic":
              this.currentScrollButtonColorStyle.BackColor = Color.FromArgb(192, 192, 211);
              this.currentScrollButtonColorStyle.BackFadeColor = Color.FromArgb(192, 192, 211);
              this.currentScrollButtonColorStyle.BorderColor = Color.FromArgb(124, 124, 148);
              break;
            default:
              this.currentScrollButtonColorStyle.BackColor = Color.FromArgb(169, 199, 240);
              this.currentScrollButtonColorStyle.BackFadeColor = Color.FromArgb(169, 199, 240);
              this.currentScrollButtonColorStyle.BorderColor = Color.FromArgb(0, 45, 150);
              break;
          }
          break;
      }

    }

    /// <summary>
    /// Sets current scroll button color style to Vista theme colors.
    /// </summary>
    private void SetVistaScrollButtonColorStyle(ObjectState state) {
      // Unlike the XP setter, the Vista colors do not depend on any scheme name; hover and normal
      // states get fixed colors, and both use a gradient from back to fade color.
      this.currentScrollButtonColorStyle.ForeColor = Color.Black;

      switch (state) {
        case ObjectState.Disabled:
          this.currentScrollButtonColorStyle.ForeColor = Color.Gray;
          break;
        case ObjectState.Hover:
          this.currentScrollButtonColorStyle.BackColor = Color.FromArgb(166, 215, 241);
          this.currentScrollButtonColorStyle.BackFadeColor = Color.FromArgb(238, 248, 253);
          this.currentScrollButtonColorStyle.BorderColor = Color.FromArgb(60, 127, 177);
          break;
        case ObjectState.Selected:
        case ObjectState.SelectPending:
          break;
        default:
          this.currentScrollButtonColorStyle.BackColor = Color.FromArgb(215, 215, 215);
          this.currentScrollButtonColorStyle.BackFadeColor = Color.FromArgb(242, 242, 242);
          this.currentScrollButtonColorStyle.BorderColor = Color.FromArgb(148, 148, 148);
          break;
      }

    }

    /// <summary>
    /// Applies the values set in the specified color style to the current scroll button color style.
    /// </summary>
    private void SetScrollButtonColorStyle(ButtonColorStyle cStyle) {
      // Treats empty colors, null images, FillStyle.Custom, zero Transparency and
      // TransparencyLevel.None as unset and skips them. For example, a user style that sets only
      // BorderColor changes the border and keeps every other theme color.
      if (cStyle != null) {
        if (cStyle.BackColor.IsEmpty == false) {
          currentScrollButtonColorStyle.BackColor = cStyle.BackColor;
        }
        if (cStyle.BackFadeColor.IsEmpty == false) {
          currentScrollButtonColorStyle.BackFadeColor = cStyle.BackFadeColor;
        }
        if (cStyle.BackImage != null) {
          currentScrollButtonColorStyle.BackImage = cStyle.BackImage;
        }
        if (cStyle.BorderColor.IsEmpty == false) {
          currentScrollButtonColorStyle.BorderColor = cStyle.BorderColor;
        }
        // Because Custom counts as unset, a user style cannot force FillStyle back to Custom
        // through this copy.
        if (cStyle.FillStyle != FillStyle.Custom) {
          this.currentScrollButtonColorStyle.FillStyle = cStyle.FillStyle;
        }
        if (cStyle.FocusFrameColor.IsEmpty == false) {
          currentScrollButtonColorStyle.FocusFrameColor = cStyle.FocusFrameColor;
        }
        if (cStyle.ForeColor.IsEmpty == false) {
          currentScrollButtonColorStyle.ForeColor = cStyle.ForeColor;
        }
        if (cStyle.FrontImage != null) {
          currentScrollButtonColorStyle.FrontImage = cStyle.FrontImage;
        }
        if (cStyle.TextColor.IsEmpty == false) {
          currentScrollButtonColorStyle.TextColor = cStyle.TextColor;
        }
        if (cStyle.TextShadowColor.IsEmpty == false) {
          currentScrollButtonColorStyle.TextShadowColor = cStyle.TextShadowColor;
        }
        // A Transparency of zero is skipped, so a user style cannot lower a nonzero current
        // transparency to zero here.
        if (cStyle.Transparency != 0) {
          this.currentScrollButtonColorStyle.Transparency = cStyle.Transparency;
        }
        if (cStyle.TransparencyLevel != TransparencyLevel.None) {
          this.currentScrollButtonColorStyle.TransparencyLevel = cStyle.TransparencyLevel;
        }
      }
    }

    protected void UpdateCurrentScrollButtonFormatStyle() {
      // The reset comes first so format values from an earlier call do not survive when the user's
      // format style no longer sets them.
      this.currentScrollButtonFormatStyle.Reset();
      this.SetScrollButtonFormatStyle();
    }

    /// <summary>
    /// Sets current ScrollButton format style according ScrollButtonFormatStyle settings
    /// </summary>
    private void SetScrollButtonFormatStyle() {
      // Copies a format value only when it differs from what the code treats as its default. A
      // null ScrollButtonFormatStyle leaves the reset format in place.
      ButtonFormatStyle format = this.ScrollButtonFormatStyle;

      if (format != null) {
        // A corner radius of 3 counts as unset and is not copied, so the reset value is kept when
        // the user's style holds 3.
        if (format.BorderCornerRadius != 3) {
          this.currentScrollButtonFormatStyle.BorderCornerRadius = format.BorderCornerRadius;
        }
        if (format.BorderCornerShape.IsBorderChanged() == true) {
          // All four corner shapes are copied together once any one of them differs, according to
          // IsBorderChanged.
          this.currentScrollButtonFormatStyle.BorderCornerShape.SetCornerShape(format.BorderCornerShape.TopLeft, format.BorderCornerShape.TopRight, format.BorderCornerShape.BottomLeft, format.BorderCornerShape.BottomRight);
        }
        if (format.BorderLineStyle != DefaultBorderLineStyle) {
          this.currentScrollButtonFormatStyle.BorderLineStyle = format.BorderLineStyle;
        }
        if (format.BorderVisibility != DefaultBorderVisibility) {
          this.currentScrollButtonFormatStyle.BorderVisibility = format.BorderVisibility;
        }
        if (format.Font != DefaultFont) {
          this.currentScrollButtonFormatStyle.Font = format.Font;
        }
        if (format.TextAlign != ContentAlignment.MiddleLeft) {
          this.currentScrollButtonFormatStyle.TextAlign = format.TextAlign;
        }
        if (format.TextRendering != 0) {
          this.currentScrollButtonFormatStyle.TextRendering = format.TextRendering;
        }

      }
    }

    /// <summary>
    /// Moves the scroll position one step per timer tick and stops the timer once a range end is
    /// reached. Any Orientation other than Horizontal scrolls along Y.
    /// </summary>
    protected void scrollTimer_Tick(object sender, EventArgs e) {
      bool stop = false;
      switch (Orientation) {
        case Orientation.Horizontal:
          if (increaseScrollPos == true) {
            // The comparison uses scrollStep before the int cast. For example, with X at 90, a
            // step of 15 and a maximum of 100, 105 is not below 100, so X snaps to 100 and the
            // timer stops.
            if (CurrentScrollPos.X + scrollStep < scrollMaxValue) {
              this.CurrentScrollPos = new Point(this.CurrentScrollPos.X + (int)scrollStep, this.CurrentScrollPos.Y);
            } else {
              this.CurrentScrollPos = new Point(scrollMaxValue, this.CurrentScrollPos.Y);
              stop = true;
            }
          } else {
            // Decreasing compares against zero and then snaps to scrollMinValue. For example, X at
            // 10 with a step of 15 gives -5, which is not above 0, so X becomes scrollMinValue and
            // scrolling stops.
            if (CurrentScrollPos.X - scrollStep > 0) {
              this.CurrentScrollPos = new Point(this.CurrentScrollPos.X - (int)scrollStep, this.CurrentScrollPos.Y);
            } else {
              this.CurrentScrollPos = new Point(scrollMinValue, this.CurrentScrollPos.Y);
              stop = true;
            }
          }
          break;
        default:
          if (increaseScrollPos == true) {
            if (CurrentScrollPos.Y + scrollStep < scrollMaxValue) {
              this.CurrentScrollPos = new Point(this.CurrentScrollPos.X, this.CurrentScrollPos.Y + (int)scrollStep);
            } else {
              this.CurrentScrollPos = new Point(this.CurrentScrollPos.X, scrollMaxValue);
              stop = true;
            }
          } else {
            if (CurrentScrollPos.Y - scrollStep > 0) {
              this.CurrentScrollPos = new Point(this.CurrentScrollPos.X, this.CurrentScrollPos.Y - (int)scrollStep);
            } else {
              this.CurrentScrollPos = new Point(this.CurrentScrollPos.X, scrollMinValue);
              stop = true;
            }
          }
          break;
      }

      // The timer keeps running until a clamp branch sets stop, so holding a scroll button repeats
      // one step per tick.
      if (stop == true) {
        scrollTimer.Enabled = false;
        scrollTimer.Stop();
      }
      // The view is refreshed on every tick, including the last one that clamps the position.
      this.UpdateCurrentView();
    }

    /// <summary>
    /// Does the same single step and clamping as the timer tick, but starts and stops no timer, and
    /// afterwards refreshes through UpdateLayout instead of UpdateCurrentView.
    /// </summary>
    private void UpdateScrollPos() {
      switch (Orientation) {
        case Orientation.Horizontal:
          if (increaseScrollPos == true) {
            if (CurrentScrollPos.X + scrollStep < scrollMaxValue) {
              this.CurrentScrollPos = new Point(this.CurrentScrollPos.X + (int)scrollStep, this.CurrentScrollPos.Y);
            } else {
              this.CurrentScrollPos = new Point(scrollMaxValue, this.CurrentScrollPos.Y);
            }
          } else {
            if (CurrentScrollPos.X - scrollStep > 0) {
              this.CurrentScrollPos = new Point(this.CurrentScrollPos.X - (int)scrollStep, this.CurrentScrollPos.Y);
            } else {
              this.CurrentScrollPos = new Point(scrollMinValue, this.CurrentScrollPos.Y);
            }
          }
          break;
        default:
          if (increaseScrollPos == true) {
            if (CurrentScrollPos.Y + scrollStep < scrollMaxValue) {
              this.CurrentScrollPos = new Point(this.CurrentScrollPos.X, this.CurrentScrollPos.Y + (int)scrollStep);
            } else {
              this.CurrentScrollPos = new Point(this.CurrentScrollPos.X, scrollMaxValue);
            }
          } else {
            if (CurrentScrollPos.Y - scrollStep > 0) {
              this.CurrentScrollPos = new Point(this.CurrentScrollPos.X, this.CurrentScrollPos.Y - (int)scrollStep);
            } else {
              this.CurrentScrollPos = new Point(this.CurrentScrollPos.X, scrollMinValue);
            }
          }
          break;
      }

      // The layout is recomputed after the position changes, so the content is arranged for the
      // new scroll offset.
      this.UpdateLayout();
    }
  }
}
