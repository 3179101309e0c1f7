// Stand-in for the vendor control library: the enumerations of the root and Style namespaces. Written from how src/ calls it.
// Names that src/ uses as synonyms share one value.
using System;

namespace LidorSystems.IntegralUI
{
	/// <summary>
	/// Kind of change carried by an UpdateEventArgs.
	/// </summary>
	public enum ActionType
	{
		View,
		Operation
	}

	/// <summary>
	/// Fading between the normal and hover look. Every name other than None and Office2007 means
	/// the plain fade.
	/// </summary>
	public enum FadingEffect
	{
		None = 0,
		Fade = 1,
		Alpha = Fade,
		Classic = Fade,
		FadeInFadeOut = Fade,
		Default = Fade,
		Office2007 = 2
	}

	public enum FadingSpeed
	{
		Slowest = 0,
		VerySlow = Slowest,
		Slow = 1,
		Normal = 2,
		Medium = Normal,
		Fast = 3,
		Fastest = 4,
		VeryFast = Fastest
	}

	/// <summary>
	/// State an object reports for painting. Inactive is the disabled state.
	/// </summary>
	public enum ObjectState
	{
		Normal = 0,
		Disabled = 1,
		Inactive = Disabled,
		Selected = 2,
		Hover = 3,
		Focused = 4,
		SelectPending = 5
	}

	/// <summary>
	/// What a layout pass must rebuild; All includes every part.
	/// </summary>
	[Flags]
	public enum UpdateAction
	{
		List = 1,
		UpdateContentLayout = 2,
		Refresh = 4,
		All = List | UpdateContentLayout | Refresh
	}

	public enum VerticalAlignment
	{
		Top = 0,
		Middle = 1,
		Center = Middle,
		Bottom = 2
	}
}

namespace LidorSystems.IntegralUI.Style
{
	/// <summary>
	/// Which sides of a border are drawn.
	/// </summary>
	public enum BorderVisibility
	{
		None = 0,
		All = 15
	}

	public enum CornerShape
	{
		Square = 0,
		Squared = Square,
		Round = 1
	}

	/// <summary>
	/// How BackColor and BackFadeColor fill an area. None means "not set" (drawn as the vertical
	/// gradient); Solid and Plain draw BackColor only.
	/// </summary>
	public enum FillStyle
	{
		None = 0,
		Solid = 1,
		Plain = Solid,
		Custom = 2,
		HorizontalFillBackColorToBackFadeColor = 3,
		VerticalFillBackColorToBackFadeColor = 4,
		HighlightAll = 5
	}

	/// <summary>
	/// Line of a border or underline. Solid is the default border line; Small is a thin solid line.
	/// </summary>
	public enum LineStyle
	{
		Solid = 0,
		Dot = 1,
		Dots = Dot,
		Small = 2
	}

	/// <summary>
	/// Kind of style change. FormatChange is also the action of a StyleEventArgs made without one.
	/// </summary>
	public enum StyleAction
	{
		FormatChange = 0,
		LAYOUT = 1,
		Link = 2,
		Dependency = 3
	}

	/// <summary>
	/// Whether the Transparency value applies per element. None means "not set".
	/// </summary>
	public enum TransparencyLevel
	{
		None = 0,
		Element = 1,
		Supported = Element
	}

	/// <summary>
	/// Look of a control when UseTheme is on. XP, Xp, Office and OfficeXP are one look.
	/// </summary>
	public enum VisualStyle
	{
		Classic = 0,
		XP = 1,
		Xp = XP,
		Office = XP,
		OfficeXP = XP,
		Vista = 2,
		Office2007 = 3,
		IDE2005 = 4
	}
}
