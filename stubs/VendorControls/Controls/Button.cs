// Stand-in for the vendor control library: Button, a plain clickable control its owner paints through the Paint event. Written from how src/ calls it.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LidorSystems.IntegralUI.Controls
{
	/// <summary>
	/// A double-buffered clickable control that never takes the focus and draws nothing itself.
	/// </summary>
	[ToolboxItem(false)]
	public class Button : Control
	{
		public Button()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.StandardClick, true);
			SetStyle(ControlStyles.Selectable, false);
			TabStop = false;
		}
	}
}
