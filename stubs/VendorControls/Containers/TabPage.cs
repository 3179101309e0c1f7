// Stand-in for the vendor control library: the page of the sample tab control and its watermark settings. Written from how src/ calls it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Collections;
using LidorSystems.IntegralUI.Containers.Collections;

namespace LidorSystems.IntegralUI.Containers
{
	/// <summary>
	/// A tab page: a Control shown in the page area of its TabControl while it is selected, with
	/// its tab drawn in the strip. Pages hold child pages, shown after the parent tab when it is
	/// expanded.
	/// </summary>
	public class TabPage : PageBase
	{
		private TabPageCollection pages;
		private bool expanded = false;
		private int imageIndex = -1;
		private int selectedImageIndex = -1;
		private string tabContent = string.Empty;
		private string toolTip = string.Empty;
		private WatermarkImage watermarkImage;

		internal TabControl tabControl;
		internal TabPage parentPage;
		internal TabPageCollection ownerCollection;

		// Layout of the tab, filled by the owning TabControl.
		internal int level;
		internal Rectangle tabRect { get; set; }
		internal Rectangle glyphRect { get; set; }
		internal Rectangle imageRect { get; set; }
		internal Rectangle labelRect { get; set; }
		internal Rectangle contentRect { get; set; }
		internal Point contentOrigin { get; set; }
		internal Size contentSize { get; set; }
		internal Rectangle[] buttonRects = new Rectangle[0];
		internal ContentObjectCollection contentObjects;
		internal bool contentDirty;

		public TabPage() : base()
		{
			pages = new TabPageCollection(this);
			watermarkImage = new WatermarkImage(this);
		}

		public TabPage(string text) : this()
		{
			this.Text = text;
		}

		#region Properties

		public bool Expanded
		{
			get { return expanded; }
			set
			{
				if (expanded != value)
				{
					expanded = value;
					if (tabControl != null)
						tabControl.PageExpandedChanged(this);
				}
			}
		}

		public int ImageIndex
		{
			internal get { return imageIndex; }
			set { imageIndex = value; Changed(); }
		}

		public int SelectedImageIndex
		{
			internal get { return selectedImageIndex; }
			set { selectedImageIndex = value; Changed(); }
		}

		public TabPageCollection Pages
		{
			get { return pages; }
		}

		/// <summary>
		/// The page this page is a child of. Setting it moves the page into that page's Pages
		/// (null takes it out of its current parent).
		/// </summary>
		public TabPage ParentPage
		{
			set
			{
				if (value == parentPage || value == this)
					return;
				if (ownerCollection != null)
					ownerCollection.Remove(this);
				if (value != null && ownerCollection == null)
					value.Pages.Add(this);
			}
		}

		/// <summary>HTML-like markup drawn in the tab instead of its image and text.</summary>
		public string TabContent
		{
			get { return tabContent; }
			set
			{
				tabContent = value != null ? value : string.Empty;
				contentDirty = true;
				Changed();
			}
		}

		public string ToolTip
		{
			get { return toolTip; }
			set { toolTip = value != null ? value : string.Empty; }
		}

		public WatermarkImage WatermarkImage
		{
			get { return watermarkImage; }
		}

		#endregion

		#region Methods

		internal bool IsAncestorOf(TabPage page)
		{
			for (TabPage p = page; p != null; p = p.parentPage)
			{
				if (p == this)
					return true;
			}
			return false;
		}

		private void Changed()
		{
			if (tabControl != null)
				tabControl.RefreshLayout();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Changed();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Changed();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Color back = tabControl != null ? tabControl.GetPageBackColor() : this.BackColor;
			using (SolidBrush brush = new SolidBrush(back))
				e.Graphics.FillRectangle(brush, this.ClientRectangle);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			watermarkImage.Draw(e.Graphics, this.ClientRectangle);
		}

		#endregion
	}

	/// <summary>
	/// Watermark of a page: an image drawn semi-transparent in the page area while the page is
	/// selected.
	/// </summary>
	public class WatermarkImage
	{
		private Control owner;
		private Image image = null;
		private ContentAlignment alignment = ContentAlignment.MiddleCenter;
		private int transparency = 50;

		internal WatermarkImage(Control owner)
		{
			this.owner = owner;
		}

		public Image Image
		{
			get { return image; }
			set { image = value; owner.Invalidate(); }
		}

		public ContentAlignment Alignment
		{
			get { return alignment; }
			set { alignment = value; owner.Invalidate(); }
		}

		/// <summary>Transparency in percent: 0 draws the image opaque, 100 hides it.</summary>
		public int Transparency
		{
			get { return transparency; }
			set { transparency = Math.Max(0, Math.Min(100, value)); owner.Invalidate(); }
		}

		internal void Draw(Graphics g, Rectangle area)
		{
			if (image == null || transparency >= 100)
				return;

			int a = (int)alignment;
			bool center = (alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0;
			bool right = (alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0;
			int x = center ? area.X + (area.Width - image.Width) / 2 : (right ? area.Right - image.Width : area.X);
			int y = a >= (int)ContentAlignment.BottomLeft ? area.Bottom - image.Height :
				(a >= (int)ContentAlignment.MiddleLeft ? area.Y + (area.Height - image.Height) / 2 : area.Y);

			ColorMatrix matrix = new ColorMatrix();
			matrix.Matrix33 = (100 - transparency) / 100f;
			using (ImageAttributes attributes = new ImageAttributes())
			{
				attributes.SetColorMatrix(matrix);
				g.DrawImage(image, new Rectangle(x, y, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			}
		}

		public override string ToString()
		{
			return image != null ? "Image" : "(none)";
		}
	}
}
