// Stand-in for the vendor control library: PageBase (a page control hosting children) and ContentPanel. Written from how src/ calls it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LidorSystems.IntegralUI
{
	/// <summary>
	/// A double-buffered control that hosts child controls; it paints only its (possibly
	/// transparent) background, the owner draws on it through its Paint event. TextBounds and
	/// TextSize only keep the title layout the designer code writes; nothing reads them.
	/// </summary>
	public class PageBase : Control
	{
		private RectangleF _textBounds = RectangleF.Empty;
		private SizeF _textSize = SizeF.Empty;

		public PageBase()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		[Browsable(false)]
		public RectangleF TextBounds
		{
			set { _textBounds = value; }
		}

		[Browsable(false)]
		public SizeF TextSize
		{
			set { _textSize = value; }
		}
	}

	/// <summary>
	/// The panel inside a control (list bar, vendor Panel) that hosts its child controls.
	/// </summary>
	[ToolboxItem(false)]
	public class ContentPanel : PageBase
	{
		public ContentPanel()
		{
		}
	}
}
