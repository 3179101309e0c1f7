// Stand-in for the vendor control library: the enums of the sample tab control. Written from how src/ calls it.

namespace LidorSystems.IntegralUI.Containers
{
	/// <summary>Corner look of the tabs (only stored by the stand-in).</summary>
	public enum TabCornerShape
	{
		GreaterRoundCorners,
		Rounded,
		Squared
	}

	/// <summary>Sizing mode of the tabs (only stored by the stand-in).</summary>
	public enum TabMode
	{
		TabStrip,
		Autosized,
		Compressed,
		Justified
	}

	/// <summary>Navigation among tabs (only stored by the stand-in).</summary>
	public enum TabNavigationMode
	{
		Normal,
		Default,
		Multiline,
		Selection
	}

	/// <summary>Outline of the tabs (only stored by the stand-in).</summary>
	public enum TabShape
	{
		RoundCorners,
		Line,
		ParallelogrammicLeft,
		ParallelogrammicRight,
		Rectangular,
		Trapezoidal,
		TrapezoidalLeft,
		TrapezoidalRight
	}

	/// <summary>Side of the control that holds the tab strip.</summary>
	public enum TabStripPlacement
	{
		Top,
		Bottom,
		Left,
		Right
	}

	/// <summary>Where a tool item sits in the toolbar at the strip's end.</summary>
	public enum ToolItemAlignment
	{
		Left,
		Right
	}

	public enum ToolItemType
	{
		Button,
		Label,
		Separator
	}
}
