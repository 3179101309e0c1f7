// Stand-in for the vendor control library: the command button shown on each tab of the sample tab control. Written from how src/ calls it.
using System.ComponentModel;

namespace LidorSystems.IntegralUI.Controls
{
	/// <summary>
	/// A tab button: drawn on every tab from the control's ButtonImageList, clicking it raises
	/// TabButtonClicking/TabButtonClicked with this object.
	/// </summary>
	public class CommandButton
	{
		private int imageIndex = -1;

		internal LidorSystems.IntegralUI.Containers.TabControl owner;

		public CommandButton()
		{
		}

		public int ImageIndex
		{
			get { return imageIndex; }
			set
			{
				imageIndex = value;
				if (owner != null)
					owner.RefreshLayout();
			}
		}
	}
}
