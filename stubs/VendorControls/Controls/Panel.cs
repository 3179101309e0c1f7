// Stand-in for the vendor control library: the rounded Panel with its ContentPanel. Written from how src/ calls it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LidorSystems.IntegralUI.Controls
{
	/// <summary>
	/// Paints its background and border from its styles (ControlBase) and keeps its ContentPanel,
	/// which hosts the child controls, over the area inside the border and padding.
	/// </summary>
	public class Panel : ControlBase
	{
		private ContentPanel _contentPanel;

		public Panel()
		{
			_contentPanel = new ContentPanel();
			Controls.Add(_contentPanel);
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ContentPanel ContentPanel
		{
			get { return _contentPanel; }
		}

		public override void UpdateLayout()
		{
			base.UpdateLayout();
			if (_contentPanel != null)
				_contentPanel.Bounds = clientRect;
		}
	}
}
