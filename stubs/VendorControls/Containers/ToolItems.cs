// Stand-in for the vendor control library: the toolbar items of the sample tab control. Written from how src/ calls it.
using System.ComponentModel;
using System.Drawing;

namespace LidorSystems.IntegralUI.Containers
{
	/// <summary>
	/// Base of the items shown in the toolbar at the end of the tab strip.
	/// </summary>
	public abstract class ToolItemBase
	{
		private string text = string.Empty;
		private ToolItemAlignment alignment = ToolItemAlignment.Left;
		private ToolItemType itemType;
		private int imageIndex = -1;

		internal TabControl owner;
		internal Rectangle bounds = Rectangle.Empty;

		internal ToolItemBase(string text, ToolItemType type)
		{
			this.text = text != null ? text : string.Empty;
			this.itemType = type;
		}

		public string Text
		{
			get { return text; }
			set { text = value != null ? value : string.Empty; Changed(); }
		}

		public ToolItemAlignment Alignment
		{
			get { return alignment; }
			set { alignment = value; Changed(); }
		}

		public ToolItemType ItemType
		{
			get { return itemType; }
		}

		internal int InternalImageIndex
		{
			get { return imageIndex; }
			set { imageIndex = value; Changed(); }
		}

		private void Changed()
		{
			if (owner != null)
				owner.RefreshLayout();
		}

		public override string ToString()
		{
			return itemType.ToString() + " " + text;
		}
	}

	public class ToolButton : ToolItemBase
	{
		public ToolButton(string text) : base(text, ToolItemType.Button)
		{
		}

		public int ImageIndex
		{
			get { return InternalImageIndex; }
			set { InternalImageIndex = value; }
		}
	}

	public class ToolLabel : ToolItemBase
	{
		public ToolLabel(string text) : base(text, ToolItemType.Label)
		{
		}

		public int ImageIndex
		{
			get { return InternalImageIndex; }
			set { InternalImageIndex = value; }
		}
	}

	public class ToolSeparator : ToolItemBase
	{
		public ToolSeparator() : base(string.Empty, ToolItemType.Separator)
		{
		}

		public ToolSeparator(string text) : base(text, ToolItemType.Separator)
		{
		}
	}
}
