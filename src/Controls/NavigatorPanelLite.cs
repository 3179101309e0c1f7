/*
 * A page control built on the library's PageBase that starts at 100 by 100 and refuses every dock
 * style except None. In design mode it draws a dotted gray outline so the panel can still be seen.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;

using LidorSystems.IntegralUI.Collections;
using LidorSystems.IntegralUI.Containers;
using LidorSystems.IntegralUI.Style;


namespace QuickStart.Controls
{
	[ToolboxItem(false),
	Designer("LidorSystems.IntegralUI.Bars.Design.NavigatorPanelLiteDesigner, LidorSystems.IntegralUI.Bars.Design, Version=1.0.0.0, Culture=neutral, PublicKeyToken=A487BEA29E8B572E")]
	public class NavigatorPanelLite : LidorSystems.IntegralUI.PageBase
	{
		#region Attribute

		private Size		_orgSize					= new Size(100, 100);
		#endregion

		public Size OriginalSize
		{
			get{return _orgSize;}
			set{_orgSize = value;}
		}

		public NavigatorPanelLite():base()
		{
			Initialize();
		}

		private void Initialize()
		{
			base.Size		 = new Size(100, 100);
		}

		public override DockStyle Dock
		{
			get { return base.Dock; }
			set 
			{ 
				// Any dock value other than None is ignored, so the panel keeps its current dock.
				if (value == DockStyle.None) 
					base.Dock = DockStyle.None; 
				else 
					return;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			if ( Visible && DesignMode)
			{
				Rectangle rec = ClientRectangle;
				// Shrink by one pixel because DrawRectangle covers Width+1 by Height+1 pixels, and
				// the right and bottom edges would otherwise fall outside the client area.
				rec.Width-=1;rec.Height-=1;
				Pen pen = new Pen(Color.Gray, 1);
				pen.DashStyle = DashStyle.Dot;
				e.Graphics.DrawRectangle(pen,rec);
				pen.Dispose();
			}
		}


	}
}
