/*
 * Works out the colors, images and layout values that ListBarLite uses to paint its groups and
 * items in each state (normal, hover, selected, select-pending, disabled). For items,
 * UpdateCurrentItemColorStyle resets the shared currentItemColorStyle object and fills it with
 * built-in colors for the active visual style or the no-theme defaults. It then lays the
 * user-assigned item styles over those colors, and for fading items it blends the normal and hover
 * colors. Format values follow the same pattern in currentItemFormatStyle, taken from the
 * control-level or the per-item format style. Callers must run the update for an item before
 * painting it, because each update overwrites the shared style objects.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel.Design;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Drawing;
using LidorSystems.IntegralUI.Style;
using QuickStart.Controls.Style;

namespace QuickStart.Controls
{
    public partial class ListBarLite : NavigatorBaseLite
    {
        #region NavigatorItemLiteColorStyle Members

        /// <summary>
        /// Fills cStyle with the group header colors for one state and returns that same instance.
        /// For Normal and Hover it starts from fixed values and then lays a user style over them.
        /// The user style is the control-level NormalGroupStyle or HoverGroupStyle when
        /// styleFromParent is true, otherwise the group's own style. States other than Normal and
        /// Hover leave cStyle as it was passed in.
        /// </summary>
        private NavigatorGroupLiteColorStyle UpdateGroupColorStyle(ListGroupLite group, NavigatorGroupLiteColorStyle cStyle, ObjectState state, bool styleFromParent)
        {
            NavigatorGroupLiteColorStyle cStyleTemp = null;

            switch (state)
            {
                // Normal sets only the text color, and only the no-theme path picks a user style
                // to lay over it; a themed Normal gets nothing more.
                case ObjectState.Normal:
                    cStyle.TextColor = Color.Black;

                    if (!UseTheme)
                    {
                        cStyleTemp = NormalGroupStyle;
                        if (!styleFromParent)
                            cStyleTemp = group.NormalStyle;
                    }
                    break;

                case ObjectState.Hover:
                    // With a theme, hover changes the text color for Xp and sets translucent
                    // header colors for Vista. The Vista colors use alpha 128 of 255, and Vista
                    // also takes the second image of imgItem as BackImage. Any other visual style
                    // leaves cStyle unchanged on hover.
                    if (UseTheme)
                    {
                        switch (VisualStyle)
                        {
                            case VisualStyle.Xp:
                                switch (CommonMethods.xpColorName)
                                {
                                    case "metallic":
                                        cStyle.TextColor = Color.FromArgb(100, 139, 203);
                                        break;
                                    default:
                                        cStyle.TextColor = Color.FromArgb(0, 0, 128);
                                        break;
                                }
                                break;

                            case VisualStyle.Vista:
                                cStyle.HeaderBackColor = Color.FromArgb(128, 232, 245, 253);
                                cStyle.HeaderBackFadeColor = Color.FromArgb(128, Color.White);
                                cStyle.HeaderBorderColor = Color.FromArgb(216, 240, 250);
                                cStyle.TextColor = Color.Black;
                                cStyle.BackImage = imgItem.Images[1];
                                break;
                        }
                    }
                    else
                    {
                        // Without a theme, these hover colors are a base that HoverGroupStyle or
                        // the group's HoverStyle then overrides property by property.
                        cStyle.HeaderBackColor = Color.FromArgb(232, 243, 255);
                        cStyle.HeaderBackFadeColor = Color.White;
                        cStyle.HeaderBorderColor = Color.FromArgb(221, 238, 255);
                        cStyle.TextColor = Color.Black;

                        cStyleTemp = HoverGroupStyle;
                        if (!styleFromParent)
                            cStyleTemp = group.HoverStyle;
                    }
                    break;
            }

            // tomar el estilo desde otro objeto segun las propiedades
            if (cStyleTemp != null)
            {
                // Only values that are set are copied: non-empty colors, a non-null image, and a
                // FillStyle other than None. For example, if the hover style sets only TextColor,
                // the header keeps the base back colors from above and gets the new text color.
                if (!cStyleTemp.HeaderBackColor.IsEmpty)
                    cStyle.HeaderBackColor = cStyleTemp.HeaderBackColor;

                if (!cStyleTemp.HeaderBackFadeColor.IsEmpty)
                    cStyle.HeaderBackFadeColor = cStyleTemp.HeaderBackFadeColor;

                if (cStyleTemp.HeaderBackImage != null)
                    cStyle.HeaderBackImage = cStyleTemp.HeaderBackImage;

                if (!cStyleTemp.HeaderBorderColor.IsEmpty)
                    cStyle.HeaderBorderColor = cStyleTemp.HeaderBorderColor;

                if (cStyleTemp.FillStyle != FillStyle.None)
                    cStyle.FillStyle = cStyleTemp.FillStyle;

                if (!cStyleTemp.TextColor.IsEmpty)
                    cStyle.TextColor = cStyleTemp.TextColor;

                if (!cStyleTemp.TextShadowColor.IsEmpty)
                    cStyle.TextShadowColor = cStyleTemp.TextShadowColor;
            }

            return cStyle;
        }
        /// <summary>
        /// Returns the header image for the state opposite to the given one, or null. Without a
        /// theme, Normal reads the hover style's HeaderBackImage and Hover reads the normal
        /// style's. With a theme, only a Vista Normal state returns an image, the second one from
        /// imgItem.
        /// </summary>
        protected Image GetGroupStaticImage(ObjectState state, bool styleFromParent, NavigatorGroupLiteColorStyle normalStyle, NavigatorGroupLiteColorStyle hoverStyle)
        {
            NavigatorGroupLiteColorStyle cStyle = null;

            switch (state)
            {
                case ObjectState.Normal:
                    if (UseTheme)
                    {
                        switch (VisualStyle)
                        {
                            case VisualStyle.Vista:
                                return imgItem.Images[1];
                        }
                    }
                    else
                    {
                        // When styleFromParent is false, the passed hoverStyle replaces the
                        // control-level HoverGroupStyle, even if it is null, which then gives a
                        // null result.
                        cStyle = HoverGroupStyle;
                        if (!styleFromParent)
                            cStyle = hoverStyle;
                    }
                    break;

                case ObjectState.Hover:
                    if (!UseTheme)
                    {
                        cStyle = NormalGroupStyle;
                        if (!styleFromParent)
                            cStyle = normalStyle;
                    }
                    break;
            }

            // This check is repeated because a themed state that fell through the switch must also
            // yield null.
            if (!UseTheme)
            {
                if (cStyle != null)
                    return cStyle.HeaderBackImage;
            }

            return null;
        }

        /// <summary>
        /// Replaces the style held in the given field and moves the StyleChanged handler from the
        /// old style to the new one. This way edits to the active style repaint the control, and
        /// edits to a style that has been replaced do not.
        /// </summary>
        protected void SetItemStyle(ref NavigatorItemLiteColorStyle iStyle, NavigatorItemLiteColorStyle newStyle)
        {
            // A null new style is ignored, so this method can never clear a style field.
            if (newStyle == null)
                return;

            // Assigning the same instance again does nothing, which avoids subscribing
            // OnStyleChanged twice and repainting for no reason.
            if (iStyle != newStyle)
            {
                if (iStyle != null)
                    iStyle.StyleChanged -= OnStyleChanged;

                iStyle = newStyle;
                if (iStyle != null)
                    iStyle.StyleChanged += OnStyleChanged;

                // Repaints with the new style; the colors themselves are only resolved again at
                // the next update.
                Invalidate();
            }
        }

        /// <summary>
        /// Rebuilds currentItemColorStyle for one item in four steps: reset, built-in colors for
        /// the theme or default, user styles laid on top, then fading. Each later step overwrites
        /// parts of the earlier ones, so the order must be kept.
        /// </summary>
        protected void UpdateCurrentItemColorStyle(ListBarItemLite item)
        {
            // Reset clears what the previous item left behind, because the setters below only
            // assign the properties their state needs.
            currentItemColorStyle.Reset();

            // A null item is painted as Normal; at the overlay step below it gets NormalItemStyle.
            ObjectState state = ObjectState.Normal;
            if (item != null)
                state = item.State;

            if (UseTheme)
            {
                switch(VisualStyle)
                {
                    case VisualStyle.Classic:
                        SetClassicItemColorStyle(state);
                        break;

                    case VisualStyle.Xp:
                        SetXPItemColorStyle(state);
                        break;

                    case VisualStyle.Vista:
                        SetVistaItemColorStyle(state);
                        break;
                }
            }
            else
            {
                SetDefaultItemColorStyle(state);
            }

            // change the color depending on themes issues
            if (!UseTheme || (UseTheme && AllowThemeExtend))
            {
                NavigatorItemLiteColorStyle cStyle = NormalItemStyle;
                if (item != null)
                {
                    // StyleFromParent picks between the control-level styles and the item's own
                    // styles. Both branches map the states in the same way.
                    if (item.StyleFromParent)
                    {
                        switch (state)
                        {
                            case ObjectState.Disabled:
                                cStyle = DisabledItemStyle;
                                break;

                            case ObjectState.Hover:
                                // While a drag is in progress, a hovered item uses its normal
                                // style, so items under the pointer are not highlighted during a
                                // drag or drag-over.
                                if (!draggingStarted && !dragOverInProcess)
                                    cStyle = HoverItemStyle;
                                else
                                    cStyle = NormalItemStyle;
                                break;

                            case ObjectState.SelectPending:
                                // A select-pending item is painted by priority: the focused style
                                // first, then the selected style, then the normal style.
                                if (item.Focused)
                                    cStyle = FocusedItemStyle;
                                else if (item.Selected)
                                    cStyle = SelectedItemStyle;
                                else
                                    cStyle = NormalItemStyle;
                                break;

                            case ObjectState.Selected:
                                cStyle = SelectedItemStyle;
                                break;

                            default:
                                cStyle = NormalItemStyle;
                                break;
                        }
                    }
                    else
                        switch (state)
                        {
                            case ObjectState.Disabled:
                                cStyle = item.DisabledStyle;
                                break;

                            case ObjectState.Hover:
                                if (!draggingStarted && !dragOverInProcess)
                                    cStyle = item.HoverStyle;
                                else
                                    cStyle = item.NormalStyle;
                                break;

                            case ObjectState.SelectPending:
                                if (item.Focused)
                                    cStyle = item.FocusedStyle;
                                else if (item.Selected)
                                    cStyle = item.SelectedStyle;
                                else
                                    cStyle = item.NormalStyle;
                                break;

                            case ObjectState.Selected:
                                cStyle = item.SelectedStyle;
                                break;

                            default:
                                cStyle = item.NormalStyle;
                                break;
                        }
                }

                // A null style here, such as an unset per-item style, leaves the built-in colors
                // unchanged.
                SetItemColorStyle(cStyle);
            }
            
            if (item != null)
            {
                // Fading applies only outside the Classic style with FadeInFadeOut, and only to
                // Normal and Hover items. It overwrites the back, border and text colors set
                // above.
                if (VisualStyle != VisualStyle.Classic && FadingEffect == FadingEffect.FadeInFadeOut)
                {
                    if (item.State == ObjectState.Normal || item.State == ObjectState.Hover)
                        SetFadingStyle(item);
                }
            }
        }
        /// <summary>
        /// These are the no-theme built-in item colors. The separator and text color are set for
        /// every state, and Normal adds no back or border colors, so it keeps the reset values.
        /// </summary>
        private void SetDefaultItemColorStyle(ObjectState state)
        {
            currentItemColorStyle.SeparatorColor = Color.MidnightBlue;
            currentItemColorStyle.TextColor = Color.Black;

            switch (state)
            {
                case ObjectState.Disabled:
                    currentItemColorStyle.TextColor = Color.Gray;
                    break;

                case ObjectState.Hover:
                    // BackColor and BackFadeColor are equal, so any gradient between them paints
                    // as one flat color.
                    currentItemColorStyle.BackColor = Color.FromArgb(213,227,249);
                    currentItemColorStyle.BackFadeColor = Color.FromArgb(213, 227, 249);
                    currentItemColorStyle.BorderColor = Color.FromArgb(106, 157, 234);
                    break;

                case ObjectState.Selected:
                case ObjectState.SelectPending:
                    currentItemColorStyle.BackColor = Color.FromArgb(172, 200, 243);
                    currentItemColorStyle.BackFadeColor = Color.FromArgb(172, 200, 243);
                    currentItemColorStyle.BorderColor = Color.FromArgb(0, 45, 150);
                    break;
            }
        }
        /// <summary>
        /// The Classic built-in colors come from SystemColors, so they follow the system color
        /// scheme rather than fixed values.
        /// </summary>
        private void SetClassicItemColorStyle(ObjectState state)
        {
            currentItemColorStyle.SeparatorColor = SystemColors.ControlDark;
            currentItemColorStyle.TextColor = SystemColors.ControlText;

            switch (state)
            {
                case ObjectState.Disabled:
                    // Disabled text uses the system gray text color, which reads as a faded label
                    // on the control background.
                    currentItemColorStyle.TextColor = SystemColors.GrayText;
                    break;

                case ObjectState.Hover:
                    // Classic hover changes only the text color and draws no background or border.
                    currentItemColorStyle.TextColor = SystemColors.HotTrack;
                    break;

                case ObjectState.Selected:
                case ObjectState.SelectPending:
                    currentItemColorStyle.BackColor = SystemColors.ControlLight;
                    currentItemColorStyle.BackFadeColor = SystemColors.ControlLight;
                    currentItemColorStyle.BorderColor = SystemColors.ControlDark;
                    currentItemColorStyle.TextColor = SystemColors.ControlText;
                    break;
            }
        }
        /// <summary>
        /// Item colors for the Xp visual style. An empty Xp theme name falls back to the default
        /// item colors and returns early, so none of the Xp values below are applied.
        /// </summary>
        private void SetXPItemColorStyle(ObjectState state)
        {
            if (CommonMethods.xpThemeName == "")
            {
                SetDefaultItemColorStyle(state);
                return;
            }

            currentItemColorStyle.SeparatorColor = Color.White;
            currentItemColorStyle.TextColor = Color.Black;

            // The Xp setter has no Disabled case, so a disabled item keeps black text here, unlike
            // the default and Vista setters.
            switch (state)
            {
                case ObjectState.Hover:
                    currentItemColorStyle.BackColor = Color.FromArgb(255, 238, 194);
                    currentItemColorStyle.BackFadeColor = Color.FromArgb(255, 238, 194);
                    // On hover the back color is the same for every Xp color scheme; only the
                    // border color depends on xpColorName, with the default branch covering any
                    // other name.
                    switch (CommonMethods.xpColorName)
                    {
                        case "homestead":
                            currentItemColorStyle.BorderColor = Color.FromArgb(96, 128, 88);
                            break;

                        case "metallic":
                            currentItemColorStyle.BorderColor = Color.FromArgb(124, 124, 148);
                            break;

                        default:
                            currentItemColorStyle.BorderColor = Color.FromArgb(0, 45, 150);
                            break;
                    }
                    break;

                case ObjectState.Selected:
                case ObjectState.SelectPending:
                    switch (CommonMethods.xpColorName)
                    {
                        case "homestead":
                            currentItemColorStyle.BackColor = Color.FromArgb(198, 211, 162);
                            currentItemColorStyle.BackFadeColor = Color.FromArgb(198, 211, 162);
                            currentItemColorStyle.BorderColor = Color.FromArgb(96, 128, 88);
                            break;

                        case "metallic":
                            currentItemColorStyle.BackColor = Color.FromArgb(198, 198, 215);
                            currentItemColorStyle.BackFadeColor = Color.FromArgb(198, 198, 215);
                            currentItemColorStyle.BorderColor = Color.FromArgb(124, 124, 148);
                            break;

                        default:
                            currentItemColorStyle.BackColor = Color.FromArgb(172, 200, 243);
                            currentItemColorStyle.BackFadeColor = Color.FromArgb(172, 200, 243);
                            currentItemColorStyle.BorderColor = Color.FromArgb(0, 45, 150);
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// Vista item colors combine translucent back colors (alpha 128) with a background image
        /// loaded by resource name for the hover and selected states.
        /// </summary>
        private void SetVistaItemColorStyle(ObjectState state)
        {
            currentItemColorStyle.SeparatorColor = Color.FromArgb(24, 89, 138);
            currentItemColorStyle.TextColor = Color.Black;

            switch (state)
            {
                case ObjectState.Disabled:
                    currentItemColorStyle.TextColor = Color.Gray;
                    break;

                case ObjectState.Hover:
                    currentItemColorStyle.BackColor = Color.FromArgb(128, 232, 245, 253);
                    currentItemColorStyle.BackFadeColor = Color.FromArgb(128, Color.White);
                    currentItemColorStyle.BorderColor = Color.FromArgb(216, 240, 250);
                    // GetResource returns an object that is cast to Image, so the named resource
                    // must be an image, or the cast throws.
                    currentItemColorStyle.BackImage = (Image) GetResource("ItemVistaHovered");
                    break;

                case ObjectState.Selected:
                case ObjectState.SelectPending:
                    currentItemColorStyle.BackFadeColor = Color.FromArgb(128, Color.White);
                    currentItemColorStyle.BackColor = Color.FromArgb(128, 213, 239, 252);
                    currentItemColorStyle.BorderColor = Color.FromArgb(153, 222, 253);
                    currentItemColorStyle.BackImage = (Image) GetResource("ItemVistaSelected");
                    break;
            }
        }
        /// <summary>
        /// Lays a user color style over currentItemColorStyle. SetColorStyle handles the shared
        /// properties, this method copies the separator and underline colors when they are set, and
        /// it then applies the item transparency to those two colors. A null style changes nothing.
        /// </summary>
        private void SetItemColorStyle(NavigatorItemLiteColorStyle cStyle)
        {
            if (cStyle != null)
            {
                SetColorStyle(currentItemColorStyle, cStyle);

                if (!cStyle.SeparatorColor.IsEmpty)
                    currentItemColorStyle.SeparatorColor = cStyle.SeparatorColor;

                if (!cStyle.UnderlineColor.IsEmpty)
                    currentItemColorStyle.UnderlineColor = cStyle.UnderlineColor;

                // GetAlphaValue turns the Transparency setting into an alpha value. Only values
                // from 0 to 254 take effect, and only when TransparencyLevel is Supported; 255
                // leaves the colors opaque.
                int alpha = CommonMethods.GetAlphaValue(currentItemColorStyle.Transparency);

                if (alpha >= 0 && alpha < 255 && currentItemColorStyle.TransparencyLevel == TransparencyLevel.Supported)
                {
                    // For example, an alpha of 128 turns the separator into the same color at half
                    // opacity. Empty colors are skipped so that they stay unset rather than
                    // becoming a transparent black.
                    if (!currentItemColorStyle.SeparatorColor.IsEmpty)
                        currentItemColorStyle.SeparatorColor = Color.FromArgb(alpha, currentItemColorStyle.SeparatorColor);

                    if (!currentItemColorStyle.UnderlineColor.IsEmpty)
                        currentItemColorStyle.UnderlineColor = Color.FromArgb(alpha, currentItemColorStyle.UnderlineColor);
                }
            }
        }
        /// <summary>
        /// Resets currentItemParentFormatStyle, then applies the control-level ItemFormatStyle to
        /// currentItemFormatStyle, because SetItemFormatStyle(null) always uses ItemFormatStyle.
        /// </summary>
        protected void UpdateCurrentItemParentFormatStyle()
        {
            currentItemParentFormatStyle.Reset();

            SetItemFormatStyle(null);
        }
        /// <summary>
        /// Builds currentItemFormatStyle for one item: first the control-level format, then a full
        /// copy of the base values, then a second pass that applies the chosen format style's
        /// values that differ from the defaults.
        /// </summary>
        protected void UpdateCurrentItemFormatStyle(ListBarItemLite item)
        {
            UpdateCurrentItemParentFormatStyle();

            // An item with its own format gets all of its values copied. Otherwise the values come
            // from currentItemParentFormatStyle, which was just reset.
            if (item != null && !item.StyleFromParent)
                UpdateCurrentItemFormatStyleValues(item.FormatStyle);
            else
                UpdateCurrentItemFormatStyleValues(currentItemParentFormatStyle);

            // This pass is needed after the full copy because SetFormatStyle and the checks in
            // SetItemFormatStyle decide which values override it.
            SetItemFormatStyle(item);
        }
        /// <summary>
        /// Copies every layout value from fStyle without checking whether it is set. fStyle must
        /// not be null, and its BorderCornerShape must not be null either.
        /// </summary>
        private void UpdateCurrentItemFormatStyleValues(NavigatorItemLiteFormatStyle fStyle)
        {
            currentItemFormatStyle.BorderCornerRadius = fStyle.BorderCornerRadius;
            // The corner shape is copied through SetCornerShape, so the target keeps its own
            // corner-shape object and only its four corners are updated.
            currentItemFormatStyle.BorderCornerShape.SetCornerShape(fStyle.BorderCornerShape.TopLeft, fStyle.BorderCornerShape.TopRight, fStyle.BorderCornerShape.BottomLeft, fStyle.BorderCornerShape.BottomRight);
            currentItemFormatStyle.BorderLineStyle = fStyle.BorderLineStyle;
            currentItemFormatStyle.BorderVisibility = fStyle.BorderVisibility;
            currentItemFormatStyle.Font = fStyle.Font;
            currentItemFormatStyle.Padding = fStyle.Padding;
            currentItemFormatStyle.TextAlign = fStyle.TextAlign;
            currentItemFormatStyle.TextRendering = fStyle.TextRendering;
            currentItemFormatStyle.ContentSpacing = fStyle.ContentSpacing;
            currentItemFormatStyle.IconAlignment = fStyle.IconAlignment;
            currentItemFormatStyle.ImageScaleFactor = fStyle.ImageScaleFactor;
            currentItemFormatStyle.ImageSize = fStyle.ImageSize;
            currentItemFormatStyle.Margin = fStyle.Margin;
        }
        /// <summary>
        /// Applies the format style in use (the item's own or ItemFormatStyle) to
        /// currentItemFormatStyle. Only values that differ from their defaults are copied.
        /// </summary>
        private void SetItemFormatStyle(ListBarItemLite item)
        {
            NavigatorItemLiteFormatStyle myFormatStyle = ItemFormatStyle;
            if (item != null && !item.StyleFromParent)
                myFormatStyle = item.FormatStyle;

            if (myFormatStyle != null)
            {
                SetFormatStyle(currentItemFormatStyle, myFormatStyle);

                // ContentSpacing 3, a centered icon, a scale of (100, 100), an empty ImageSize and
                // an empty Margin are not copied, so a style holding those values keeps whatever
                // currentItemFormatStyle already has.
                if (myFormatStyle.ContentSpacing != 3)
                    currentItemFormatStyle.ContentSpacing = myFormatStyle.ContentSpacing;

                if (myFormatStyle.IconAlignment != VerticalAlignment.Center)
                    currentItemFormatStyle.IconAlignment = myFormatStyle.IconAlignment;

                if (myFormatStyle.ImageScaleFactor != new Point(100, 100))
                    currentItemFormatStyle.ImageScaleFactor = myFormatStyle.ImageScaleFactor;

                if (!myFormatStyle.ImageSize.IsEmpty)
                    currentItemFormatStyle.ImageSize = myFormatStyle.ImageSize;

                if (!myFormatStyle.Margin.Equals(System.Windows.Forms.Padding.Empty))
                    currentItemFormatStyle.Margin = myFormatStyle.Margin;
            }
        }

        /// <summary>
        /// Replaces the item's back, border, text and text-shadow colors with a blend between its
        /// resolved normal and hover colors, at the item's current fade percentage.
        /// </summary>
        private void SetFadingStyle(ListBarItemLite item)
        {
            NavigatorItemLiteColorStyle normalStyle = new NavigatorItemLiteColorStyle();
            NavigatorItemLiteColorStyle hotStyle = new NavigatorItemLiteColorStyle();

            // UpdateItemColorStyle fills and returns the instance it is given, so these calls
            // write into the two new styles created above.
            normalStyle = UpdateItemColorStyle(item, normalStyle, ObjectState.Normal, item.StyleFromParent);
            hotStyle = UpdateItemColorStyle(item, hotStyle, ObjectState.Hover, item.StyleFromParent);

            // The fade step is updated from FadingSpeed before the current value is read, so a
            // change to the speed takes effect on the next paint.
            item.SetFadeIncrementValue(FadingSpeed);

            int percent = item.GetFadeValue();
            // The blend runs in reverse for any state other than Normal. SetFadingStyle is only
            // called for Normal and Hover, so reverse here means Hover.
            bool reverseColors = (item.State == ObjectState.Normal ? false : true);

            currentItemColorStyle.BackColor = CommonMethods.GetFadingColor(normalStyle.BackColor, hotStyle.BackColor, percent, reverseColors);
            currentItemColorStyle.BackFadeColor = CommonMethods.GetFadingColor(normalStyle.BackFadeColor, hotStyle.BackFadeColor, percent, reverseColors);
            currentItemColorStyle.BorderColor = CommonMethods.GetFadingColor(normalStyle.BorderColor, hotStyle.BorderColor, percent, reverseColors);
            currentItemColorStyle.TextColor = CommonMethods.GetFadingColor(normalStyle.TextColor, hotStyle.TextColor, percent, reverseColors);
            currentItemColorStyle.TextShadowColor = CommonMethods.GetFadingColor(normalStyle.TextShadowColor, hotStyle.TextShadowColor, percent, reverseColors);
        }
        /// <summary>
        /// The item version of UpdateGroupColorStyle. It sets body colors (BackColor, BorderColor,
        /// BackImage) instead of header colors, and follows the same rules for which state gets
        /// base values and which user style is laid over them.
        /// </summary>
        private NavigatorItemLiteColorStyle UpdateItemColorStyle(ListBarItemLite item, NavigatorItemLiteColorStyle cStyle, ObjectState state, bool styleFromParent)
        {
            NavigatorItemLiteColorStyle cStyleTemp = null;

            switch (state)
            {
                case ObjectState.Normal:
                    cStyle.TextColor = Color.Black;

                    if (!UseTheme)
                    {
                        cStyleTemp = NormalItemStyle;
                        if (!styleFromParent)
                            cStyleTemp = item.NormalStyle;
                    }
                    break;

                // Only Xp and Vista set hover values under a theme. Any other themed style, and
                // any state other than Normal and Hover, returns cStyle unchanged.
                case ObjectState.Hover:
                    if (UseTheme)
                    {
                        switch (VisualStyle)
                        {
                            case VisualStyle.Xp:
                                switch (CommonMethods.xpColorName)
                                {
                                    case "metallic":
                                        cStyle.TextColor = Color.FromArgb(100, 139, 203);
                                        break;
                                    default:
                                        cStyle.TextColor = Color.FromArgb(0, 0, 128);
                                        break;
                                }
                                break;

                            case VisualStyle.Vista:
                                cStyle.BackColor = Color.FromArgb(128, 232, 245, 253);
                                cStyle.BackFadeColor = Color.FromArgb(128, Color.White);
                                cStyle.BorderColor = Color.FromArgb(216, 240, 250);
                                cStyle.TextColor = Color.Black;
                                cStyle.BackImage = imgItem.Images[1];
                                break;
                        }
                    }
                    else
                    {
                        cStyle.BackColor = Color.FromArgb(232, 243, 255);
                        cStyle.BackFadeColor = Color.White;
                        cStyle.BorderColor = Color.FromArgb(221, 238, 255);
                        cStyle.TextColor = Color.Black;

                        cStyleTemp = HoverItemStyle;
                        if (!styleFromParent)
                            cStyleTemp = item.HoverStyle;
                    }
                    break;
            }

            // tomar el estilo desde otro objeto segun las propiedades
            if (cStyleTemp != null)
            {
                // The overlay copies only values that are set. For example, a HoverItemStyle with
                // only BorderColor set keeps the base hover back colors (232, 243, 255) and white,
                // and takes its own border color.
                if (!cStyleTemp.BackColor.IsEmpty)
                    cStyle.BackColor = cStyleTemp.BackColor;

                if (!cStyleTemp.BackFadeColor.IsEmpty)
                    cStyle.BackFadeColor = cStyleTemp.BackFadeColor;

                if (cStyleTemp.BackImage != null)
                    cStyle.BackImage = cStyleTemp.BackImage;

                if (!cStyleTemp.BorderColor.IsEmpty)
                    cStyle.BorderColor = cStyleTemp.BorderColor;

                if (cStyleTemp.FillStyle != FillStyle.None)
                    cStyle.FillStyle = cStyleTemp.FillStyle;

                if (!cStyleTemp.TextColor.IsEmpty)
                    cStyle.TextColor = cStyleTemp.TextColor;

                if (!cStyleTemp.TextShadowColor.IsEmpty)
                    cStyle.TextShadowColor = cStyleTemp.TextShadowColor;
            }

            return cStyle;
        }
        /// <summary>
        /// Returns the back image of the state opposite to the item's current one, using the same
        /// rules as GetGroupStaticImage, with the item's own styles chosen through StyleFromParent.
        /// </summary>
        protected Image GetItemStaticImage(ListBarItemLite item)
        {
            NavigatorItemLiteColorStyle cStyle = null;

            // item is dereferenced here without a check, so callers must not pass null.
            switch (item.State)
            {
                case ObjectState.Normal:
                    if (UseTheme)
                    {
                        switch (VisualStyle)
                        {
                            case VisualStyle.Vista:
                                return imgItem.Images[1];
                        }
                    }
                    else
                    {
                        cStyle = HoverItemStyle;
                        if (!item.StyleFromParent)
                            cStyle = item.HoverStyle;
                    }
                    break;

                case ObjectState.Hover:
                    if (!UseTheme)
                    {
                        cStyle = NormalItemStyle;
                        if (!item.StyleFromParent)
                            cStyle = item.NormalStyle;
                    }
                    break;
            }

            if (!UseTheme)
            {
                // A style without a BackImage gives null, the same as having no style.
                if (cStyle != null)
                    if (cStyle.BackImage != null)
                        return cStyle.BackImage;
            }

            return null;
        }

        /// <summary>
        /// Calls the base method first and then overrides four colors, so the other values the base
        /// sets stay in place. Calling base afterwards would replace these colors.
        /// </summary>
        protected override void SetDefaultColorStyle()
        {
            base.SetDefaultColorStyle();

            currentColorStyle.BackColor = Color.FromArgb(197, 217, 245);
            currentColorStyle.BackFadeColor = Color.FromArgb(221, 236, 254);
            currentColorStyle.BorderColor = Color.FromArgb(118, 158, 218);
            currentColorStyle.TextColor = Color.White;
        }
        /// <summary>
        /// Classic takes its control colors from SystemColors. As in SetDefaultColorStyle, base
        /// runs first so that these assignments win.
        /// </summary>
        protected override void SetClassicColorStyle()
        {
            base.SetClassicColorStyle();

            currentColorStyle.BackColor = SystemColors.Control;
            currentColorStyle.BackFadeColor = SystemColors.ControlLightLight;
            currentColorStyle.BorderColor = SystemColors.ControlDark;
            currentColorStyle.TextColor = SystemColors.ActiveCaptionText;
        }

        #endregion
    }
}
