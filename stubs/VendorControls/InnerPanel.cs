// Stand-in for the vendor control library: InnerPanel, the double-buffered panel that holds a rich-content control's
// content. Written from how src/ calls it.
using System;
using System.Windows.Forms;

namespace LidorSystems.IntegralUI
{
	/// <summary>
	/// Double-buffered, transparent-capable child panel; its owner paints the content through the Paint event.
	/// </summary>
	public class InnerPanel : Control
	{
		public InnerPanel()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}
	}
}
