// Stand-in for the vendor control library: NumberedListControl, the page-number navigator of the rich-content control.
// Written from how src/ calls it.
using System;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Collections;
using LidorSystems.IntegralUI.Controls.Style;
using LidorSystems.IntegralUI.Lists.Style;
using LidorSystems.IntegralUI.Style;

namespace LidorSystems.IntegralUI.Lists
{
	public enum NumberedListControlDisplayMode
	{
		Manual
	}

	/// <summary>
	/// A row of numbered boxes, one per item, with optional previous/next buttons; clicking a box selects it.
	/// </summary>
	public class NumberedListControl : ControlBase
	{
		private const int PrevButton = -2;
		private const int NextButton = -3;

		private ObjectCollection _items = null;
		private int _selectedIndex = -1;
		private int hoverIndex = -1;

		private NumberedListControlColorStyle _colorStyle = null;
		private NumberedListControlFormatStyle _formatStyle = null;
		private NumberedListControlDisplayMode _displayMode = NumberedListControlDisplayMode.Manual;
		private int _itemSpacing = 5;
		private bool _showNavigationButtons = true;
		private bool _showSeparator = false;

		private CommandButtonFormatStyle _buttonFormatStyle = new CommandButtonFormatStyle();
		private CommandButtonColorStyle _disabledButtonStyle = new CommandButtonColorStyle();
		private CommandButtonColorStyle _hoverButtonStyle = new CommandButtonColorStyle();
		private CommandButtonColorStyle _normalButtonStyle = new CommandButtonColorStyle();
		private CommandButtonColorStyle _selectedButtonStyle = new CommandButtonColorStyle();
		private NumberedListControlItemColorStyle _disabledItemStyle = new NumberedListControlItemColorStyle();
		private NumberedListControlItemColorStyle _hoverItemStyle = new NumberedListControlItemColorStyle();
		private NumberedListControlItemColorStyle _normalItemStyle = new NumberedListControlItemColorStyle();
		private NumberedListControlItemColorStyle _selectedItemStyle = new NumberedListControlItemColorStyle();
		private NumberedListControlItemFormatStyle _itemFormatStyle = new NumberedListControlItemFormatStyle();

		// Colours in effect, filled by UpdateControlStyles: back, border and text per state
		// (normal, hover, selected, disabled), for items and for buttons.
		private Color[,] itemColors = new Color[4, 3];
		private Color[,] buttonColors = new Color[4, 3];

		public event ObjectEventHandler SelectedIndexChanged;

		public NumberedListControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);

			ColorStyle = new NumberedListControlColorStyle();
			FormatStyle = new NumberedListControlFormatStyle();

			_items = new ObjectCollection(this);
			_items.Added += new ObjectCollectionEventHandler(OnItemsChanged);
			_items.Removed += new ObjectCollectionEventHandler(OnItemsChanged);
			_items.Cleared += new EventHandler(OnItemsCleared);

			UpdateControlStyles();
		}

		#region properties

		public ObjectCollection Items
		{
			get { return _items; }
		}

		public int SelectedIndex
		{
			get { return Math.Min(_selectedIndex, _items.Count - 1); }
			set
			{
				if(value >= -1 && value < _items.Count && value != SelectedIndex)
				{
					_selectedIndex = value;
					Invalidate();
					if(SelectedIndexChanged != null)
						SelectedIndexChanged(this, new ObjectEventArgs(value));
				}
			}
		}

		public new NumberedListControlColorStyle ColorStyle
		{
			get { return _colorStyle; }
			set
			{
				_colorStyle = value != null ? value : new NumberedListControlColorStyle();
				base.ColorStyle = _colorStyle;
				Invalidate();
			}
		}

		public new NumberedListControlFormatStyle FormatStyle
		{
			get { return _formatStyle; }
			set
			{
				_formatStyle = value != null ? value : new NumberedListControlFormatStyle();
				base.FormatStyle = _formatStyle;
				Invalidate();
			}
		}

		public NumberedListControlDisplayMode DisplayMode
		{
			get { return _displayMode; }
			set { _displayMode = value; }
		}

		public int ItemSpacing
		{
			get { return _itemSpacing; }
			set { _itemSpacing = Math.Max(0, value); Invalidate(); }
		}

		public bool ShowNavigationButtons
		{
			get { return _showNavigationButtons; }
			set { _showNavigationButtons = value; Invalidate(); }
		}

		public bool ShowSeparator
		{
			get { return _showSeparator; }
			set { _showSeparator = value; Invalidate(); }
		}

		public CommandButtonFormatStyle ButtonFormatStyle
		{
			get { return _buttonFormatStyle; }
			set { _buttonFormatStyle = value; Invalidate(); }
		}

		public CommandButtonColorStyle DisabledButtonStyle
		{
			get { return _disabledButtonStyle; }
			set { _disabledButtonStyle = value; Invalidate(); }
		}

		public CommandButtonColorStyle HoverButtonStyle
		{
			get { return _hoverButtonStyle; }
			set { _hoverButtonStyle = value; Invalidate(); }
		}

		public CommandButtonColorStyle NormalButtonStyle
		{
			get { return _normalButtonStyle; }
			set { _normalButtonStyle = value; Invalidate(); }
		}

		public CommandButtonColorStyle SelectedButtonStyle
		{
			get { return _selectedButtonStyle; }
			set { _selectedButtonStyle = value; Invalidate(); }
		}

		public NumberedListControlItemColorStyle DisabledItemStyle
		{
			get { return _disabledItemStyle; }
			set { _disabledItemStyle = value; Invalidate(); }
		}

		public NumberedListControlItemColorStyle HoverItemStyle
		{
			get { return _hoverItemStyle; }
			set { _hoverItemStyle = value; Invalidate(); }
		}

		public NumberedListControlItemFormatStyle ItemFormatStyle
		{
			get { return _itemFormatStyle; }
			set { _itemFormatStyle = value; Invalidate(); }
		}

		public NumberedListControlItemColorStyle NormalItemStyle
		{
			get { return _normalItemStyle; }
			set { _normalItemStyle = value; Invalidate(); }
		}

		public NumberedListControlItemColorStyle SelectedItemStyle
		{
			get { return _selectedItemStyle; }
			set { _selectedItemStyle = value; Invalidate(); }
		}

		#endregion

		#region styles

		/// <summary>
		/// Fills the colours in effect for items and buttons: the set colours of the user styles over defaults.
		/// </summary>
		public void UpdateControlStyles()
		{
			SetColors(itemColors, 0, _normalItemStyle, Color.White, Color.FromArgb(170, 170, 170), Color.Black);
			SetColors(itemColors, 1, _hoverItemStyle, Color.FromArgb(255, 244, 204), Color.FromArgb(200, 160, 60), Color.Black);
			SetColors(itemColors, 2, _selectedItemStyle, Color.FromArgb(255, 214, 120), Color.FromArgb(180, 120, 20), Color.Black);
			SetColors(itemColors, 3, _disabledItemStyle, Color.FromArgb(240, 240, 240), Color.FromArgb(200, 200, 200), Color.Gray);
			SetColors(buttonColors, 0, _normalButtonStyle, Color.FromArgb(236, 236, 236), Color.FromArgb(170, 170, 170), Color.Black);
			SetColors(buttonColors, 1, _hoverButtonStyle, Color.FromArgb(255, 244, 204), Color.FromArgb(200, 160, 60), Color.Black);
			SetColors(buttonColors, 2, _selectedButtonStyle, Color.FromArgb(255, 214, 120), Color.FromArgb(180, 120, 20), Color.Black);
			SetColors(buttonColors, 3, _disabledButtonStyle, Color.FromArgb(240, 240, 240), Color.FromArgb(200, 200, 200), Color.Gray);
		}

		private static void SetColors(Color[,] colors, int state, ControlColorStyle style, Color back, Color border, Color text)
		{
			colors[state, 0] = style != null && !style.BackColor.IsEmpty ? style.BackColor : back;
			colors[state, 1] = style != null && !style.BorderColor.IsEmpty ? style.BorderColor : border;
			colors[state, 2] = style != null && !style.TextColor.IsEmpty ? style.TextColor : text;
		}

		#endregion

		#region layout and input

		private int ButtonSize
		{
			get { return Math.Max(8, Height - 6); }
		}

		private Rectangle GetButtonRect(int button)
		{
			int size = ButtonSize;
			int top = (Height - size) / 2;
			if(button == PrevButton)
				return new Rectangle(3, top, size, size);
			return new Rectangle(Width - size - 3, top, size, size);
		}

		private Rectangle GetItemRect(int index)
		{
			int size = ButtonSize;
			int left = 3 + (_showNavigationButtons ? size + _itemSpacing : 0);
			return new Rectangle(left + index * (size + _itemSpacing), (Height - size) / 2, size, size);
		}

		private int HitTest(Point p)
		{
			if(_showNavigationButtons)
			{
				if(GetButtonRect(PrevButton).Contains(p))
					return PrevButton;
				if(GetButtonRect(NextButton).Contains(p))
					return NextButton;
			}
			for(int i = 0; i < _items.Count; i++)
			{
				if(GetItemRect(i).Contains(p))
					return i;
			}
			return -1;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int index = Enabled ? HitTest(e.Location) : -1;
			if(index != hoverIndex)
			{
				hoverIndex = index;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			hoverIndex = -1;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if(!Enabled || e.Button != MouseButtons.Left)
				return;

			int index = HitTest(e.Location);
			if(index == PrevButton)
			{
				if(SelectedIndex > 0)
					SelectedIndex = SelectedIndex - 1;
			}
			else if(index == NextButton)
			{
				if(SelectedIndex < _items.Count - 1)
					SelectedIndex = SelectedIndex + 1;
			}
			else if(index >= 0)
				SelectedIndex = index;
		}

		private void OnItemsChanged(object sender, ObjectCollectionEventArgs e)
		{
			Invalidate();
		}

		private void OnItemsCleared(object sender, EventArgs e)
		{
			_selectedIndex = -1;
			Invalidate();
		}

		#endregion

		#region painting

		protected override void OnPaint(PaintEventArgs e)
		{
			// The base paints the background and border from ColorStyle/FormatStyle.
			base.OnPaint(e);
			Graphics g = e.Graphics;

			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;

			if(_showNavigationButtons)
			{
				bool canPrev = Enabled && SelectedIndex > 0;
				bool canNext = Enabled && SelectedIndex < _items.Count - 1;
				DrawBox(g, GetButtonRect(PrevButton), "<", buttonColors, !canPrev ? 3 : hoverIndex == PrevButton ? 1 : 0, format);
				DrawBox(g, GetButtonRect(NextButton), ">", buttonColors, !canNext ? 3 : hoverIndex == NextButton ? 1 : 0, format);
			}

			int selected = SelectedIndex;
			for(int i = 0; i < _items.Count; i++)
			{
				Rectangle rect = GetItemRect(i);
				int state = !Enabled ? 3 : i == selected ? 2 : i == hoverIndex ? 1 : 0;
				DrawBox(g, rect, (i + 1).ToString(), itemColors, state, format);

				if(_showSeparator && i < _items.Count - 1)
				{
					int x = rect.Right + _itemSpacing / 2;
					using(Pen pen = new Pen(itemColors[0, 1]))
						g.DrawLine(pen, x, rect.Top + 2, x, rect.Bottom - 2);
				}
			}

			format.Dispose();
		}

		private void DrawBox(Graphics g, Rectangle rect, string text, Color[,] colors, int state, StringFormat format)
		{
			using(SolidBrush brush = new SolidBrush(colors[state, 0]))
				g.FillRectangle(brush, rect);
			using(Pen pen = new Pen(colors[state, 1]))
				g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
			using(SolidBrush brush = new SolidBrush(colors[state, 2]))
				g.DrawString(text, Font, brush, rect, format);
		}

		#endregion
	}
}
