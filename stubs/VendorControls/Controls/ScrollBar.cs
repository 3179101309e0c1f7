// Stand-in for the vendor control library: the vertical ScrollBar used by the rich-content control. Written from how
// src/ calls it.
using System;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Controls.Style;

namespace LidorSystems.IntegralUI.Controls
{
	/// <summary>
	/// Vertical scroll bar: two arrow buttons, a track and a thumb. Value runs from 0 to Maximum (the
	/// rich-content control sets Maximum to the overflow in pixels); LargeChange is one page.
	/// </summary>
	public class ScrollBar : ControlBase
	{
		private enum Part
		{
			None,
			UpArrow,
			DownArrow,
			TrackUp,
			TrackDown,
			Thumb
		}

		private int _value = 0;
		private int _maximum = 100;
		private int _largeChange = 10;
		private int _smallChange = 1;

		private ScrollBarStyle _disabledStyle = null;
		private ScrollBarStyle _hoverStyle = null;
		private ScrollBarStyle _normalStyle = null;
		private ScrollBarStyle _selectedStyle = null;

		private Part hoverPart = Part.None;
		private Part pressedPart = Part.None;
		private int dragOffset = 0;
		private Timer repeatTimer = null;

		public event EventHandler Scroll;
		public event EventHandler ValueChanged;
		public event EventHandler EndScroll;

		public ScrollBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, false);
			TabStop = false;
			Size = new Size(16, 80);

			repeatTimer = new Timer();
			repeatTimer.Tick += new EventHandler(OnRepeatTimerTick);
		}

		#region properties

		public int Value
		{
			get { return _value; }
			set
			{
				int newValue = Math.Max(0, Math.Min(value, MaximumValue));
				if(newValue != _value)
				{
					_value = newValue;
					Invalidate();
					if(ValueChanged != null)
						ValueChanged(this, EventArgs.Empty);
				}
			}
		}

		public int Maximum
		{
			get { return _maximum; }
			set
			{
				_maximum = Math.Max(0, value);
				Value = _value;
				Invalidate();
			}
		}

		public int LargeChange
		{
			set
			{
				_largeChange = Math.Max(1, value);
				Value = _value;
				Invalidate();
			}
		}

		public int SmallChange
		{
			get { return _smallChange; }
			set { _smallChange = Math.Max(1, value); }
		}

		public ScrollBarStyle DisabledStyle
		{
			set { _disabledStyle = value; Invalidate(); }
		}

		public ScrollBarStyle HoverStyle
		{
			set { _hoverStyle = value; Invalidate(); }
		}

		public ScrollBarStyle NormalStyle
		{
			set { _normalStyle = value; Invalidate(); }
		}

		public ScrollBarStyle SelectedStyle
		{
			set { _selectedStyle = value; Invalidate(); }
		}

		private int MaximumValue
		{
			get { return Math.Max(0, _maximum); }
		}

		#endregion

		#region geometry

		private int ArrowHeight
		{
			get { return Math.Max(0, Math.Min(Width, Height / 2)); }
		}

		private Rectangle TrackRect
		{
			get { return new Rectangle(0, ArrowHeight, Width, Math.Max(0, Height - 2 * ArrowHeight)); }
		}

		private Rectangle ThumbRect
		{
			get
			{
				Rectangle track = TrackRect;
				if(!Enabled || MaximumValue == 0 || track.Height < 8)
					return Rectangle.Empty;

				int thumbHeight = (int) ((long) track.Height * _largeChange / Math.Max(1, _maximum + _largeChange));
				thumbHeight = Math.Min(track.Height, Math.Max(8, thumbHeight));
				int top = track.Y + (int) ((long) (track.Height - thumbHeight) * _value / MaximumValue);
				return new Rectangle(track.X, top, track.Width, thumbHeight);
			}
		}

		private Part HitTest(Point p)
		{
			if(!ClientRectangle.Contains(p))
				return Part.None;
			if(p.Y < ArrowHeight)
				return Part.UpArrow;
			if(p.Y >= Height - ArrowHeight)
				return Part.DownArrow;

			Rectangle thumb = ThumbRect;
			if(thumb.IsEmpty)
				return Part.None;
			if(thumb.Contains(p))
				return Part.Thumb;
			return p.Y < thumb.Y ? Part.TrackUp : Part.TrackDown;
		}

		#endregion

		#region mouse

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if(!Enabled || e.Button != MouseButtons.Left)
				return;

			pressedPart = HitTest(e.Location);
			if(pressedPart == Part.None)
				return;

			Capture = true;
			if(pressedPart == Part.Thumb)
			{
				dragOffset = e.Y - ThumbRect.Y;
				OnScroll();
			}
			else
			{
				Step(pressedPart);
				repeatTimer.Interval = 400;
				repeatTimer.Start();
			}
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if(pressedPart == Part.Thumb)
			{
				Rectangle track = TrackRect;
				Rectangle thumb = ThumbRect;
				int range = track.Height - thumb.Height;
				if(range > 0)
				{
					int top = Math.Max(0, Math.Min(range, e.Y - dragOffset - track.Y));
					int newValue = (int) Math.Round((double) top * MaximumValue / range);
					if(newValue != _value)
					{
						OnScroll();
						Value = newValue;
					}
				}
				return;
			}

			Part part = Enabled ? HitTest(e.Location) : Part.None;
			if(part != hoverPart)
			{
				hoverPart = part;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if(pressedPart != Part.None)
			{
				repeatTimer.Stop();
				pressedPart = Part.None;
				Capture = false;
				Invalidate();
				if(EndScroll != null)
					EndScroll(this, EventArgs.Empty);
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if(hoverPart != Part.None)
			{
				hoverPart = Part.None;
				Invalidate();
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if(!Enabled || MaximumValue == 0)
				return;

			OnScroll();
			Value -= Math.Sign(e.Delta) * 3 * _smallChange;
			if(EndScroll != null)
				EndScroll(this, EventArgs.Empty);
		}

		private void OnRepeatTimerTick(object sender, EventArgs e)
		{
			repeatTimer.Interval = 50;
			Point p = PointToClient(Control.MousePosition);
			Part part = HitTest(p);
			// The track keeps paging only while the thumb has not reached the mouse.
			if(part == pressedPart)
				Step(pressedPart);
		}

		private void Step(Part part)
		{
			int delta = 0;
			switch(part)
			{
				case Part.UpArrow: delta = -_smallChange; break;
				case Part.DownArrow: delta = _smallChange; break;
				case Part.TrackUp: delta = -_largeChange; break;
				case Part.TrackDown: delta = _largeChange; break;
			}
			if(delta != 0)
			{
				OnScroll();
				Value = _value + delta;
			}
		}

		private void OnScroll()
		{
			if(Scroll != null)
				Scroll(this, EventArgs.Empty);
		}

		#endregion

		#region painting

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			using(SolidBrush brush = new SolidBrush(Enabled ? Color.FromArgb(240, 240, 240) : Color.FromArgb(248, 248, 248)))
				g.FillRectangle(brush, ClientRectangle);

			int arrow = ArrowHeight;
			DrawButton(g, new Rectangle(0, 0, Width, arrow), Part.UpArrow, true);
			DrawButton(g, new Rectangle(0, Height - arrow, Width, arrow), Part.DownArrow, false);

			Rectangle thumb = ThumbRect;
			if(!thumb.IsEmpty)
			{
				thumb.Inflate(-2, 0);
				using(SolidBrush brush = new SolidBrush(PartColor(Part.Thumb, false)))
					g.FillRectangle(brush, thumb);
				using(Pen pen = new Pen(PartColor(Part.Thumb, true)))
					g.DrawRectangle(pen, thumb.X, thumb.Y, thumb.Width - 1, thumb.Height - 1);
			}
		}

		private void DrawButton(Graphics g, Rectangle rect, Part part, bool up)
		{
			if(rect.Height <= 0)
				return;

			Rectangle box = rect;
			box.Inflate(-1, -1);
			using(SolidBrush brush = new SolidBrush(PartColor(part, false)))
				g.FillRectangle(brush, box);

			int cx = rect.X + rect.Width / 2;
			int cy = rect.Y + rect.Height / 2;
			int size = Math.Max(2, Math.Min(rect.Width, rect.Height) / 4);
			Point[] points = up
				? new Point[] { new Point(cx - size, cy + size / 2), new Point(cx + size, cy + size / 2), new Point(cx, cy - size / 2 - 1) }
				: new Point[] { new Point(cx - size, cy - size / 2), new Point(cx + size, cy - size / 2), new Point(cx, cy + size / 2 + 1) };
			using(SolidBrush brush = new SolidBrush(Enabled ? Color.FromArgb(96, 96, 96) : Color.FromArgb(180, 180, 180)))
				g.FillPolygon(brush, points);
		}

		/// <summary>
		/// Colour of a part for its state (disabled, pressed, hovered, normal): the style's BackColor (or
		/// BorderColor for the outline) when set, else a plain default.
		/// </summary>
		private Color PartColor(Part part, bool border)
		{
			if(!Enabled)
				return StyleColor(_disabledStyle, border, border ? Color.FromArgb(200, 200, 200) : Color.FromArgb(230, 230, 230));
			if(pressedPart == part)
				return StyleColor(_selectedStyle, border, border ? Color.FromArgb(96, 96, 96) : Color.FromArgb(160, 160, 160));
			if(hoverPart == part)
				return StyleColor(_hoverStyle, border, border ? Color.FromArgb(120, 120, 120) : Color.FromArgb(190, 190, 190));
			return StyleColor(_normalStyle, border, border ? Color.FromArgb(150, 150, 150) : Color.FromArgb(205, 205, 205));
		}

		private static Color StyleColor(ScrollBarStyle style, bool border, Color fallback)
		{
			if(style != null)
			{
				Color color = border ? style.BorderColor : style.BackColor;
				if(!color.IsEmpty)
					return color;
			}
			return fallback;
		}

		#endregion

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && repeatTimer != null)
			{
				repeatTimer.Stop();
				repeatTimer.Dispose();
				repeatTimer = null;
			}
			base.Dispose(disposing);
		}
	}
}
