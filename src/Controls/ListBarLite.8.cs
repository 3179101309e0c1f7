/*
 * Builds the effective color and format styles used to draw a list group, and provides the
 * designer hooks that decide whether the scroll-button and selected-item styles are saved and how
 * they are reset. Color resolution resets the shared currentGroupColorStyle and fills it with a
 * Classic, XP, Vista or default palette chosen by the group's state. It then overlays a user style
 * taken from the group or from the control. Finally it may blend the header and text colors
 * between the normal and hover styles to fade them. Format resolution rebuilds
 * currentGroupParentFormatStyle, copies either the group's own format or that parent format into
 * currentGroupFormatStyle, then overlays only the members that differ from their defaults. Both
 * current styles are shared fields, so they hold only the result of the most recent update call.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Containers;
using LidorSystems.IntegralUI.Collections;
using LidorSystems.IntegralUI.Drawing;
using LidorSystems.IntegralUI.Style;


using LidorSystems.IntegralUI.Controls;
using LidorSystems.IntegralUI.Controls.Style;
using QuickStart.Controls.Collections;
using QuickStart.Controls.Style;



namespace QuickStart.Controls
{
	public partial class ListBarLite : NavigatorBaseLite
	{
		#region Designer Support Methods
		
		/// <summary> 
		/// Indicates whether the <see cref="SelectedItemStyle"/> property should be 
		/// persisted.
		/// </summary>
		/// <returns><b>true</b> if the <see cref="SelectedItemStyle"/> property should be persisted; otherwise, <b>false</b>.</returns>		
		private bool ShouldSerializeSelectedItemStyle()
		{
			// Saves the style only when the style object exists and reports a change; a null field
			// means the style was never created, so there is nothing to save.
			return _selectedItemStyle != null && _selectedItemStyle.IsStyleChanged();
		}
		
		/// <summary> 
		/// Resets the <see cref="SelectedItemStyle"/> property value to its default.
		/// </summary>
		private void ResetSelectedItemStyle()
		{
			// Repaints the whole control after the reset so the default selected-item colors show
			// at once.
			SelectedItemStyle.Reset();
			Invalidate();
		}
		
		/// <summary> 
		/// Indicates whether the <see cref="DisabledScrollButtonStyle"/> property should be 
		/// persisted.
		/// </summary>
		/// <returns><b>true</b> if the <see cref="DisabledScrollButtonStyle"/> property should be persisted; otherwise, <b>false</b>.</returns>		
		private bool ShouldSerializeDisabledScrollButtonStyle()
		{
			return _disabledScrollButtonStyle != null && _disabledScrollButtonStyle.IsStyleChanged();
		}
		
		/// <summary> 
		/// Resets the <see cref="DisabledScrollButtonStyle"/> property value to its default.
		/// </summary>
		private void ResetDisabledScrollButtonStyle()
		{
			// These colors affect only the two scroll buttons, so only those buttons are
			// repainted; either button may not exist yet, hence the null checks.
			DisabledScrollButtonStyle.Reset();
			if(scrollButtonTopLeft!=null) scrollButtonTopLeft.Invalidate();
			if(scrollButtonBottomRight!=null) scrollButtonBottomRight.Invalidate();
		}
		
		/// <summary> 
		/// Indicates whether the <see cref="ScrollButtonFormatStyle"/> property should be 
		/// persisted.
		/// </summary>
		/// <returns><b>true</b> if the <see cref="ScrollButtonFormatStyle"/> property should be persisted; otherwise, <b>false</b>.</returns>		
		private bool ShouldSerializeScrollButtonFormatStyle()
		{
			return _scrollButtonFormatStyle != null && _scrollButtonFormatStyle.IsStyleChanged();
		}
		
		/// <summary> 
		/// Resets the <see cref="ScrollButtonFormatStyle"/> property value to its default.
		/// </summary>
		private void ResetScrollButtonFormatStyle()
		{
			// Unlike the scroll-button color styles, resetting the format style calls UpdateLayout
			// instead of only repainting the buttons.
			ScrollButtonFormatStyle.Reset();
			UpdateLayout();
		}		
		
		
		/// <summary> 
		/// Indicates whether the <see cref="HoverScrollButtonStyle"/> property should be 
		/// persisted.
		/// </summary>
		/// <returns><b>true</b> if the <see cref="HoverScrollButtonStyle"/> property should be persisted; otherwise, <b>false</b>.</returns>		
		private bool ShouldSerializeHoverScrollButtonStyle()
		{
			return _hoverScrollButtonStyle != null && _hoverScrollButtonStyle.IsStyleChanged();
		}
		
		/// <summary> 
		/// Resets the <see cref="HoverScrollButtonStyle"/> property value to its default.
		/// </summary>
		private void ResetHoverScrollButtonStyle()
		{
			// Follows the same pattern as the disabled style: reset, then repaint only the scroll
			// buttons that exist.
			HoverScrollButtonStyle.Reset();
			if(scrollButtonTopLeft!=null) scrollButtonTopLeft.Invalidate();
			if(scrollButtonBottomRight!=null) scrollButtonBottomRight.Invalidate();
		}
		
		/// <summary> 
		/// Indicates whether the <see cref="NormalScrollButtonStyle"/> property should be 
		/// persisted.
		/// </summary>
		/// <returns><b>true</b> if the <see cref="NormalScrollButtonStyle"/> property should be persisted; otherwise, <b>false</b>.</returns>		
		private bool ShouldSerializeNormalScrollButtonStyle()
		{
			return _normalScrollButtonStyle != null && _normalScrollButtonStyle.IsStyleChanged();
		}
		
		/// <summary> 
		/// Resets the <see cref="NormalScrollButtonStyle"/> property value to its default.
		/// </summary>
		private void ResetNormalScrollButtonStyle()
		{
			NormalScrollButtonStyle.Reset();
			if(scrollButtonTopLeft!=null) scrollButtonTopLeft.Invalidate();
			if(scrollButtonBottomRight!=null) scrollButtonBottomRight.Invalidate();
		}
		
		/// <summary> 
		/// Indicates whether the <see cref="SelectedScrollButtonStyle"/> property should be 
		/// persisted.
		/// </summary>
		/// <returns><b>true</b> if the <see cref="SelectedScrollButtonStyle"/> property should be persisted; otherwise, <b>false</b>.</returns>		
		private bool ShouldSerializeSelectedScrollButtonStyle()
		{
			return _selectedScrollButtonStyle != null && _selectedScrollButtonStyle.IsStyleChanged();
		}
		
		/// <summary> 
		/// Resets the <see cref="SelectedScrollButtonStyle"/> property value to its default.
		/// </summary>
		private void ResetSelectedScrollButtonStyle()
		{
			SelectedScrollButtonStyle.Reset();
			if(scrollButtonTopLeft!=null) scrollButtonTopLeft.Invalidate();
			if(scrollButtonBottomRight!=null) scrollButtonBottomRight.Invalidate();
		}		
		
		#endregion
		
		#region Protected Style Methods
		
		/// <summary>
		/// Swaps a group color style held by reference and moves the StyleChanged subscription from
		/// the old object to the new one, so the control reacts only to changes in the style it
		/// currently uses. A null newStyle is ignored, so the field cannot be cleared this way.
		/// Assigning the same instance does nothing and does not repaint.
		/// </summary>
		protected void SetGroupStyle(ref NavigatorGroupLiteColorStyle iStyle, NavigatorGroupLiteColorStyle newStyle)
		{			
			if(newStyle==null) return;
			
	    	if(iStyle!=newStyle)
			{
			
				// Unsubscribes before replacing, so the old style no longer calls OnStyleChanged
				// on this control.
				if(iStyle!=null) iStyle.StyleChanged-=new StyleEventHandler(OnStyleChanged);			
				iStyle = newStyle;
 				if(iStyle!=null) iStyle.StyleChanged+=new StyleEventHandler(OnStyleChanged);
				Invalidate();
 			}				
 		}
		
		/// <summary>
		/// Rebuilds currentGroupColorStyle for the group in three layers: a base palette, then a
		/// user style, then an optional fade that overwrites the header and text colors.
		/// </summary>
		protected void UpdateCurrentGroupColorStyle(ListGroupLite group)
		{
			// Resets first because the palette methods set only some members for each state, and
			// values left from the previous group would otherwise remain.
			currentGroupColorStyle.Reset();		
			
			// Visual style
			if(UseTheme)
			{
				// A VisualStyle value that no case matches leaves the reset style as the base
				// palette.
				switch(VisualStyle)	
				{
					case VisualStyle.Classic:
						SetClassicGroupColorStyle(group.State);
						break;
					case VisualStyle.XP:
						SetXPGroupColorStyle(group.State);
						break;
					case VisualStyle.Vista:
						SetVistaGroupColorStyle(group.State);
						break;
				}
			}
			else SetDefaultGroupColorStyle(group.State);
			
			// User style			
 			if(group!=null)
 			{						
				// User styles apply when themes are off, or when themes are on and
				// AllowThemeExtend lets them extend the theme palette.
				if(!UseTheme || (UseTheme && AllowThemeExtend))
				{				
					NavigatorGroupLiteColorStyle NS=null;	

					// StyleFromParent chooses between the group's own four state styles and the
					// control-wide group styles.
					if(!group.StyleFromParent)
					{			
						switch(group.State)
						{
							case ObjectState.Disabled:
								NS = group.DisabledStyle;
								break;
							case ObjectState.Hover:
								// While a drag has started or a drag-over is in progress, a
								// hovered group uses its normal style, so hover highlighting does
								// not appear during a drag.
								if(!draggingStarted && !dragOverInProcess) NS = group.HoverStyle;
								else NS = group.NormalStyle;
								break;
							case ObjectState.Selected:
							// SelectPending is styled the same as Selected.
							case ObjectState.SelectPending:						
								NS = group.SelectedStyle;
								break;
							default:
								NS = group.NormalStyle;
								break;		
						}			
					}
					else
					{
						switch(group.State)
						{
							case ObjectState.Disabled:
								NS = DisabledGroupStyle;
								break;
							case ObjectState.Hover:
								if(!draggingStarted && !dragOverInProcess) NS = HoverGroupStyle;
								else NS = NormalGroupStyle;
								break;
							case ObjectState.Selected:
							case ObjectState.SelectPending:						
								NS = SelectedGroupStyle;
								break;
							default:
								NS = NormalGroupStyle;
								break;		
						}			
					}
					// SetGroupColorStyle ignores a null NS, which leaves the base palette
					// unchanged.
					SetGroupColorStyle(NS);			
				}
			}
			
			// The fade depends on VisualStyle and FadingEffect, not on UseTheme. It runs only for
			// non-Classic visual styles with the Classic fading effect, and only when the group is
			// Normal or Hover.
			if(group!=null && VisualStyle!=VisualStyle.Classic && FadingEffect==FadingEffect.Classic)
			{ 
				if(group.State==ObjectState.Normal || group.State==ObjectState.Hover)
					SetFadingStyle(group);
			}		
		}
		
		/// <summary>
		/// Fallback palette. The body colors and black text are set for every state, then the
		/// border and header colors depend on the state. Disabled turns the text gray, and Selected
		/// and SelectPending turn it white.
		/// </summary>
		protected void SetDefaultGroupColorStyle(ObjectState state)
		{			
			currentGroupColorStyle.BackColor = Color.AliceBlue;					
			currentGroupColorStyle.BackFadeColor = Color.AliceBlue;					
			currentGroupColorStyle.TextColor = Color.Black;
										
			switch(state)
			{
				case ObjectState.Disabled:
					currentGroupColorStyle.BorderColor = Color.FromArgb(205,205,205);
					currentGroupColorStyle.HeaderBackColor = Color.FromArgb(225,225,225);
					currentGroupColorStyle.HeaderBackFadeColor = Color.FromArgb(247,247,247);
					currentGroupColorStyle.HeaderBorderColor = Color.FromArgb(205,205,205);
					currentGroupColorStyle.TextColor = Color.Gray;
					break;
				case ObjectState.Hover:															
					currentGroupColorStyle.BorderColor = Color.FromArgb(95,139,222);
					currentGroupColorStyle.HeaderBackColor = Color.FromArgb(131,166,231);
					currentGroupColorStyle.HeaderBackFadeColor = Color.FromArgb(239,243,252);
					currentGroupColorStyle.HeaderBorderColor = Color.FromArgb(95,139,222);
					break;	
				case ObjectState.Selected:
				case ObjectState.SelectPending:						
					currentGroupColorStyle.BorderColor = Color.FromArgb(30,70,145);
					currentGroupColorStyle.HeaderBackColor = Color.FromArgb(36,85,176);
					currentGroupColorStyle.HeaderBackFadeColor = Color.FromArgb(145,175,232);
					currentGroupColorStyle.HeaderBorderColor = Color.FromArgb(30,70,145);
					currentGroupColorStyle.TextColor = Color.White;
					break;
				default:
					currentGroupColorStyle.BorderColor = Color.FromArgb(95,139,222);
					currentGroupColorStyle.HeaderBackColor = Color.FromArgb(103,145,225);
					currentGroupColorStyle.HeaderBackFadeColor = Color.FromArgb(174,202,243);
					currentGroupColorStyle.HeaderBorderColor = Color.FromArgb(95,139,222);
					break;			
			}									
		}

		/// <summary>
		/// Builds the palette from system colors, so it follows the current Windows color scheme.
		/// In Hover and Selected the header fill is ActiveCaption with alpha 96 or 32 out of 255,
		/// and the fade color is copied from it so both ends match. Disabled sets no header colors
		/// and keeps the values left by the reset.
		/// </summary>
		private void SetClassicGroupColorStyle(ObjectState state)
		{			
			currentGroupColorStyle.BackColor = SystemColors.ControlLightLight;					
			currentGroupColorStyle.BackFadeColor = SystemColors.ControlLightLight;					
			currentGroupColorStyle.BorderColor = SystemColors.ControlDark;
	
			switch(state)
			{
				case ObjectState.Disabled:				
					currentGroupColorStyle.TextColor = Color.Gray;
					break;
				case ObjectState.Hover:															
					currentGroupColorStyle.HeaderBackColor = Color.FromArgb(96,SystemColors.ActiveCaption);
					currentGroupColorStyle.HeaderBackFadeColor = currentGroupColorStyle.HeaderBackColor;					
					currentGroupColorStyle.HeaderBorderColor = SystemColors.ControlDark;
					currentGroupColorStyle.TextColor = SystemColors.ActiveCaptionText;
					break;	
				case ObjectState.Selected:
				case ObjectState.SelectPending:						
					currentGroupColorStyle.HeaderBackColor = Color.FromArgb(32,SystemColors.ActiveCaption);
					currentGroupColorStyle.HeaderBackFadeColor = currentGroupColorStyle.HeaderBackColor;					
					currentGroupColorStyle.HeaderBorderColor = SystemColors.ControlDark;
					currentGroupColorStyle.TextColor = SystemColors.ControlText;
					break;
				default:
					currentGroupColorStyle.HeaderBackColor = SystemColors.Control;
					currentGroupColorStyle.HeaderBackFadeColor = SystemColors.ControlLightLight;
					currentGroupColorStyle.HeaderBorderColor = SystemColors.ControlDark;
					currentGroupColorStyle.TextColor = SystemColors.ControlText;
					break;			
			}									
		}		

		private void SetXPGroupColorStyle(ObjectState state)
		{
			// When xpThemeName is empty, the default palette is used instead of any XP colors.
			if(CommonMethods.xpThemeName=="") SetDefaultGroupColorStyle(state);
			else
			{			
				// Category colors
				currentGroupColorStyle.BorderColor = Color.White;					
				currentGroupColorStyle.TextColor = Color.Black;
							
				// The body colors depend on xpColorName. "homestead" and "metallic" have their own
				// values, and any other name falls to the default branch.
				switch(CommonMethods.xpColorName)	
				{
					case "homestead":
						currentGroupColorStyle.BackColor = Color.FromArgb(217,227,187);					
						currentGroupColorStyle.BackFadeColor = Color.FromArgb(230,234,208);
						break;
					case "metallic":
						currentGroupColorStyle.BackColor = Color.FromArgb(212,213,229);					
						currentGroupColorStyle.BackFadeColor = Color.FromArgb(227,227,236);
						break;	
					default:
						currentGroupColorStyle.BackColor = Color.FromArgb(186,208,241);					
						currentGroupColorStyle.BackFadeColor = Color.FromArgb(221,236,254);
						break;
				}


				// Header colors depend on both the state and xpColorName. Hover and Selected use
				// one fill for every color name and vary only the header border. Normal varies
				// both the fill and the border. Disabled sets only gray text.
				switch(state)
				{
					case ObjectState.Disabled:				
						currentGroupColorStyle.TextColor = Color.Gray;
						break;
					case ObjectState.Hover:															
						currentGroupColorStyle.HeaderBackColor = Color.FromArgb(247,192,91);
						currentGroupColorStyle.HeaderBackFadeColor = Color.FromArgb(255,255,220);						
						switch(CommonMethods.xpColorName)	
						{
							case "homestead":
								currentGroupColorStyle.HeaderBorderColor = Color.FromArgb(96,128,88);
								break;
							case "metallic":
								currentGroupColorStyle.HeaderBorderColor = Color.FromArgb(124,124,148);
								break;                   								
							default:
								currentGroupColorStyle.HeaderBorderColor = Color.FromArgb(0,45,150);
								break;                   								
						}	
						break;	
					case ObjectState.Selected:
					case ObjectState.SelectPending:						
						currentGroupColorStyle.HeaderBackColor = Color.FromArgb(238,150,21);
						currentGroupColorStyle.HeaderBackFadeColor = Color.FromArgb(251,230,148);						
						switch(CommonMethods.xpColorName)	
						{
							case "homestead":
								currentGroupColorStyle.HeaderBorderColor = Color.FromArgb(96,128,88);
								break;
							case "metallic":
								currentGroupColorStyle.HeaderBorderColor = Color.FromArgb(124,124,148);
								break;                   								
							default:
								currentGroupColorStyle.HeaderBorderColor = Color.FromArgb(0,45,150);
								break;                   								
						}	
						break;
					default:	
						switch(CommonMethods.xpColorName)	
						{
							case "homestead":
								currentGroupColorStyle.HeaderBackColor = Color.FromArgb(178,193,140);
								currentGroupColorStyle.HeaderBackFadeColor = Color.FromArgb(234,240,207);
								currentGroupColorStyle.HeaderBorderColor = Color.FromArgb(96,128,88);
								break;
							case "metallic":
								currentGroupColorStyle.HeaderBackColor = Color.FromArgb(149,148,178);
								currentGroupColorStyle.HeaderBackFadeColor = Color.FromArgb(225,226,236);
								currentGroupColorStyle.HeaderBorderColor = Color.FromArgb(124,124,148);
								break;                   								
							default:
								currentGroupColorStyle.HeaderBackColor = Color.FromArgb(126,166,225);
								currentGroupColorStyle.HeaderBackFadeColor = Color.FromArgb(203,225,252);
								currentGroupColorStyle.HeaderBorderColor = Color.FromArgb(0,45,150);
								break;
						}				
						break;			
				}	
			}
		}

		/// <summary>
		/// Besides colors, each enabled state sets a HeaderBackImage loaded by name through
		/// GetResource. Disabled sets no image and only changes the text to gray.
		/// </summary>
		private void SetVistaGroupColorStyle(ObjectState state)
		{			
			currentGroupColorStyle.BackColor = Color.White;					
			currentGroupColorStyle.BackFadeColor = Color.White;					
			currentGroupColorStyle.BorderColor = Color.FromArgb(60,127,177);
			currentGroupColorStyle.TextColor = Color.Black;

			switch(state)
			{
				case ObjectState.Disabled:				
					currentGroupColorStyle.TextColor = Color.Gray;
					break;
				case ObjectState.Hover:															
					currentGroupColorStyle.HeaderBackColor = Color.FromArgb(167,217,245);
					currentGroupColorStyle.HeaderBackFadeColor = Color.FromArgb(234,246,253);
					currentGroupColorStyle.HeaderBorderColor = Color.FromArgb(60,127,177);
					currentGroupColorStyle.HeaderBackImage = GetResource("GROUP_VISTA_HOVER");
					break;	
				case ObjectState.Selected:
				case ObjectState.SelectPending:						
					currentGroupColorStyle.HeaderBackColor = Color.FromArgb(102,185,220);
					currentGroupColorStyle.HeaderBackFadeColor = Color.FromArgb(234,246,253);
					currentGroupColorStyle.HeaderBorderColor = Color.FromArgb(24,89,138);
					currentGroupColorStyle.HeaderBackImage = GetResource("GROUP_VISTA_SELECTED");
					break;
				default:	
					currentGroupColorStyle.HeaderBackColor = Color.FromArgb(207,207,207);
					currentGroupColorStyle.HeaderBackFadeColor = Color.FromArgb(242,242,242);
					currentGroupColorStyle.HeaderBorderColor = Color.FromArgb(149,149,149);
					currentGroupColorStyle.HeaderBackImage = GetResource("GROUP_VISTA_NORMAL");
					break;			
			}									
		}

		/// <summary>
		/// Overlays a user color style on the current one. SetColorStyle handles the shared
		/// members, while the header members are copied only when set (not Color.Empty, not null).
		/// Unset members keep the palette value; for example, a style with only HeaderBorderColor
		/// set keeps the theme's header fill.
		/// </summary>
		protected void SetGroupColorStyle(NavigatorGroupLiteColorStyle cStyle)
		{
			if(cStyle!=null) 
			{
				SetColorStyle(currentGroupColorStyle,cStyle);				
				if(cStyle.HeaderBackColor!=Color.Empty) currentGroupColorStyle.HeaderBackColor = cStyle.HeaderBackColor;
				if(cStyle.HeaderBackFadeColor!=Color.Empty) currentGroupColorStyle.HeaderBackFadeColor = cStyle.HeaderBackFadeColor;
				if(cStyle.HeaderBorderColor!=Color.Empty) currentGroupColorStyle.HeaderBorderColor = cStyle.HeaderBorderColor;
				if(cStyle.HeaderBackImage!=null) currentGroupColorStyle.HeaderBackImage = cStyle.HeaderBackImage;
				
				// Applies the transparency only when the alpha is between 0 and 254 and
				// TransparencyLevel is Element; an alpha of 255 or a negative value leaves the
				// header colors unchanged. For example, alpha 128 turns a header back color of
				// (103,145,225) into (128,103,145,225).
				int AlphaValue = CommonMethods.GetAlphaValue(currentGroupColorStyle.Transparency);							
				if(AlphaValue>=0 && AlphaValue<255 && currentGroupColorStyle.TransparencyLevel==TransparencyLevel.Element)
				{
					// Skips empty colors, because Color.FromArgb with Color.Empty would produce a
					// translucent black instead of keeping the color unset.
					if(currentGroupColorStyle.HeaderBackColor!=Color.Empty)
					{
						currentGroupColorStyle.HeaderBackColor = Color.FromArgb(AlphaValue,currentGroupColorStyle.HeaderBackColor);
					}
					
					if(currentGroupColorStyle.HeaderBackFadeColor!=Color.Empty)
					{
						currentGroupColorStyle.HeaderBackFadeColor = Color.FromArgb(AlphaValue,currentGroupColorStyle.HeaderBackFadeColor);
					}
					
					if(currentGroupColorStyle.HeaderBorderColor!=Color.Empty)
					{
						currentGroupColorStyle.HeaderBorderColor   = Color.FromArgb(AlphaValue,currentGroupColorStyle.HeaderBorderColor);		
					}				
				}
			}
		}			

		/// <summary>
		/// Rebuilds the control-level format baseline by resetting it, setting padding to 5 on
		/// every side, and then overlaying GroupFormatStyle through SetGroupFormatStyle with
		/// styleFromParent set to true.
		/// </summary>
		protected void UpdateCurrentGroupParentFormatStyle()			
		{
			currentGroupParentFormatStyle.Reset();
			// Default values
			currentGroupParentFormatStyle.Padding = new Padding(5);			
			SetGroupFormatStyle(currentGroupParentFormatStyle,true);
		}

		/// <summary>
		/// Rebuilds the parent baseline first, because it is the source copied when the group is
		/// null or takes its style from the parent.
		/// </summary>
		protected void UpdateCurrentGroupFormatStyle(ListGroupLite group)			
		{

			UpdateCurrentGroupParentFormatStyle();
		
			if(group!=null && !group.StyleFromParent)	UpdateCurrentGroupFormatStyleValues(group.FormatStyle);
			else UpdateCurrentGroupFormatStyleValues(currentGroupParentFormatStyle);
												
			// Overlays the format under the same theme rule as the colors: GroupFormatStyle when
			// StyleFromParent is set, otherwise the group's own FormatStyle.
			if(!UseTheme || (UseTheme && AllowThemeExtend))
			{
				SetGroupFormatStyle(group.FormatStyle,group.StyleFromParent);
			}
		}
		
		/// <summary>
		/// Copies every format member from fStyle unconditionally, unlike SetGroupFormatStyle,
		/// which copies only non-default values. The corner shape is copied corner by corner into
		/// the existing object through SetCornerShape.
		/// </summary>
		private void UpdateCurrentGroupFormatStyleValues(NavigatorGroupLiteFormatStyle fStyle)			
		{
			currentGroupFormatStyle.BorderCornerRadius = fStyle.BorderCornerRadius;
			currentGroupFormatStyle.BorderCornerShape.SetCornerShape(fStyle.BorderCornerShape.TopLeft,fStyle.BorderCornerShape.TopRight,fStyle.BorderCornerShape.BottomLeft,fStyle.BorderCornerShape.BottomRight);
			currentGroupFormatStyle.BorderLineStyle = fStyle.BorderLineStyle;
			currentGroupFormatStyle.BorderVisibility = fStyle.BorderVisibility;		
			
			currentGroupFormatStyle.ContentPadding = fStyle.ContentPadding;
			currentGroupFormatStyle.Font = fStyle.Font;
			currentGroupFormatStyle.Padding = fStyle.Padding;
			currentGroupFormatStyle.TextAlign = fStyle.TextAlign;
			currentGroupFormatStyle.TextRendering = fStyle.TextRendering;
			
			currentGroupFormatStyle.ContentSpacing = fStyle.ContentSpacing;
			currentGroupFormatStyle.IconAlignment = fStyle.IconAlignment;
			currentGroupFormatStyle.ImageScaleFactor = fStyle.ImageScaleFactor;
			currentGroupFormatStyle.ImageSize = fStyle.ImageSize;
			currentGroupFormatStyle.Margin = fStyle.Margin;
		}

		/// <summary>
		/// Uses GroupFormatStyle when styleFromParent is set, otherwise the given style; a null
		/// source skips the whole overlay.
		/// </summary>
		protected void SetGroupFormatStyle(NavigatorGroupLiteFormatStyle style, bool styleFromParent)
		{
			NavigatorGroupLiteFormatStyle NS = GroupFormatStyle;
			if(!styleFromParent) NS = style;
			
			if(NS!=null) 
			{
				SetFormatStyle(currentGroupFormatStyle,NS);
				// Copies each member only when it differs from its default: content padding 2,
				// spacing 3, middle icon alignment, scale 100 by 100, empty image size, empty
				// margin and padding 2. A source left at a default does not overwrite the value
				// already there; for example, a ContentSpacing of 3 keeps the earlier spacing,
				// while 6 replaces it.
				if(NS.ContentPadding!=new Padding(2)) currentGroupFormatStyle.ContentPadding = NS.ContentPadding;
				if(NS.ContentSpacing!=3) currentGroupFormatStyle.ContentSpacing = NS.ContentSpacing;
				if(NS.IconAlignment!=VerticalAlignment.Middle) currentGroupFormatStyle.IconAlignment = NS.IconAlignment;				
				if(NS.ImageScaleFactor!=new Point(100,100)) currentGroupFormatStyle.ImageScaleFactor = NS.ImageScaleFactor;				
				if(!NS.ImageSize.IsEmpty) currentGroupFormatStyle.ImageSize = NS.ImageSize;				
				if(NS.Margin!=Padding.Empty) currentGroupFormatStyle.Margin = NS.Margin;				
				if(NS.Padding!=new Padding(2)) currentGroupFormatStyle.Padding = NS.Padding;				
			}
		}
		
		/// <summary>
		/// Blends colors between the group's Normal and Hover styles. Both ends are resolved
		/// through UpdateGroupColorStyle with the group's StyleFromParent setting. The group's fade
		/// step is set from FadingSpeed, and the fade value from GetFadeValue drives
		/// GetFadingColor. fadeOut is false in Normal state and true in any other state.
		/// </summary>
		private void SetFadingStyle(ListGroupLite group)
		{
			// Get Colors
			NavigatorGroupLiteColorStyle NGLCS = new NavigatorGroupLiteColorStyle();
			NavigatorGroupLiteColorStyle NGLCE = new NavigatorGroupLiteColorStyle();
			
			NGLCS = UpdateGroupColorStyle(group,NGLCS,ObjectState.Normal,group.StyleFromParent);
			NGLCE = UpdateGroupColorStyle(group,NGLCE,ObjectState.Hover,group.StyleFromParent);
	
			group.SetFadeIncrementValue(FadingSpeed);						
			int fadingValue = group.GetFadeValue();
			
			bool fadeOut = (group.State==ObjectState.Normal)?false:true;
			
			currentGroupColorStyle.HeaderBackColor = CommonMethods.GetFadingColor(NGLCS.HeaderBackColor , NGLCE.HeaderBackColor,fadingValue,fadeOut);
			currentGroupColorStyle.HeaderBackFadeColor = CommonMethods.GetFadingColor(NGLCS.HeaderBackFadeColor , NGLCE.HeaderBackFadeColor,fadingValue,fadeOut);
			currentGroupColorStyle.HeaderBorderColor = CommonMethods.GetFadingColor(NGLCS.HeaderBorderColor , NGLCE.HeaderBorderColor,fadingValue,fadeOut);
			// Only these five members fade; the border, body colors and header image keep the
			// values resolved earlier.
			currentGroupColorStyle.TextColor = CommonMethods.GetFadingColor(NGLCS.TextColor , NGLCE.TextColor,fadingValue,fadeOut);					
			currentGroupColorStyle.TextShadowColor = CommonMethods.GetFadingColor(NGLCS.TextShadowColor , NGLCE.TextShadowColor,fadingValue,fadeOut);					
		}		
	
		#endregion
	}
}
