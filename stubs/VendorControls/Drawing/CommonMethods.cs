// Stand-in for the vendor control library: the GDI+ drawing helpers (CommonMethods) and TextStyle. Written from how src/ calls it.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using LidorSystems.IntegralUI.Style;
using GdiPath = System.Drawing.Drawing2D.GraphicsPath;

namespace LidorSystems.IntegralUI.Drawing
{
	/// <summary>
	/// Options for CommonMethods.DrawText.
	/// </summary>
	public class TextStyle
	{
		private ContentAlignment _alignment = ContentAlignment.MiddleLeft;
		private Font _font = null;
		private TextRenderingHint _rendering = TextRenderingHint.SystemDefault;
		private Color _shadowColor = Color.Empty;
		private Color _textColor = Color.Black;
		private Color _underlineColor = Color.Empty;
		private LineStyle _underlineStyle = LineStyle.Solid;

		public TextStyle()
		{
		}

		public ContentAlignment Alignment { internal get { return _alignment; } set { _alignment = value; } }
		public Font Font { internal get { return _font; } set { _font = value; } }
		public TextRenderingHint Rendering { internal get { return _rendering; } set { _rendering = value; } }
		public Color ShadowColor { internal get { return _shadowColor; } set { _shadowColor = value; } }
		public Color TextColor { internal get { return _textColor; } set { _textColor = value; } }
		public Color UnderlineColor { internal get { return _underlineColor; } set { _underlineColor = value; } }
		public LineStyle UnderlineStyle { internal get { return _underlineStyle; } set { _underlineStyle = value; } }
	}

	/// <summary>
	/// Drawing helpers: rounded shapes from a BorderCornerShape and a radius, gradient brushes per
	/// FillStyle, borders, text and images with alpha. Also the XP theme info: xpThemeName is ""
	/// when no XP theme is active (always so here), xpColorName the colour scheme name.
	/// </summary>
	public static class CommonMethods
	{
		public static string xpThemeName = string.Empty;
		public static string xpColorName = string.Empty;

		/// <summary>
		/// Reads the active XP theme. No XP visual styles are available here, so both names are "".
		/// </summary>
		public static void GetActiveTheme()
		{
			xpThemeName = string.Empty;
			xpColorName = string.Empty;
		}

		/// <summary>
		/// Moves each RGB channel by amount, towards white when lighter, else towards black.
		/// </summary>
		public static Color ChangeColor(Color color, int amount, bool lighter)
		{
			if (color.IsEmpty)
				return color;
			int d = lighter ? amount : -amount;
			return Color.FromArgb(color.A, Clamp(color.R + d), Clamp(color.G + d), Clamp(color.B + d));
		}

		public static Rectangle ConvertToIntRect(RectangleF rect)
		{
			return new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
		}

		/// <summary>
		/// Transparency (percent) to alpha: 0 gives 255, 100 gives 0.
		/// </summary>
		public static int GetAlphaValue(int transparency)
		{
			if (transparency <= 0)
				return 255;
			if (transparency >= 100)
				return 0;
			return 255 - (transparency * 255) / 100;
		}

		/// <summary>
		/// Horizontal and HighlightAll fills run left to right (0 degrees); every other fill runs top
		/// to bottom.
		/// </summary>
		public static float GetGradientAngle(FillStyle fillStyle)
		{
			switch (fillStyle)
			{
				case FillStyle.HorizontalFillBackColorToBackFadeColor:
				case FillStyle.HighlightAll:
					return 0f;
				default:
					return 90f;
			}
		}

		/// <summary>
		/// A solid brush for a Solid fill or equal colours, else a gradient from color1 to color2.
		/// </summary>
		public static Brush GetDrawingBrush(Rectangle rect, Color color1, Color color2, FillStyle fillStyle)
		{
			if (color1 == color2 || fillStyle == FillStyle.Solid || rect.Width <= 0 || rect.Height <= 0)
				return new SolidBrush(color1);
			return new LinearGradientBrush(rect, color1, color2, GetGradientAngle(fillStyle), false);
		}

		/// <summary>
		/// Blends start and end by fadeValue (0..255): towards end when reverse, back towards start
		/// otherwise.
		/// </summary>
		public static Color GetFadingColor(Color start, Color end, int fadeValue, bool reverse)
		{
			if (start.IsEmpty && end.IsEmpty)
				return Color.Empty;
			if (start.IsEmpty)
				start = Color.FromArgb(0, end);
			if (end.IsEmpty)
				end = Color.FromArgb(0, start);

			if (fadeValue < 0)
				fadeValue = 0;
			if (fadeValue > 255)
				fadeValue = 255;
			float t = fadeValue / 255f;
			if (!reverse)
				t = 1f - t;

			return Color.FromArgb(
				Clamp((int)(start.A + (end.A - start.A) * t)),
				Clamp((int)(start.R + (end.R - start.R) * t)),
				Clamp((int)(start.G + (end.G - start.G) * t)),
				Clamp((int)(start.B + (end.B - start.B) * t)));
		}

		/// <summary>
		/// The outline of rect with the Round corners of shape bent by radius; a null shape or a
		/// radius below 1 gives a plain rectangle.
		/// </summary>
		public static GdiPath GetDrawingPath(RectangleF rect, BorderCornerShape shape, int radius)
		{
			GdiPath path = new GdiPath();
			if (rect.Width <= 0 || rect.Height <= 0)
			{
				path.AddRectangle(rect);
				return path;
			}

			float d = Math.Min(radius * 2f, Math.Min(rect.Width, rect.Height));
			if (shape == null || d < 2f || shape.IsAllSquared)
			{
				path.AddRectangle(rect);
				return path;
			}

			float l = rect.X, t = rect.Y, r = rect.Right, b = rect.Bottom;

			if (shape.TopLeft == CornerShape.Round)
				path.AddArc(l, t, d, d, 180, 90);
			else
				path.AddLine(l, t, l, t);

			if (shape.TopRight == CornerShape.Round)
				path.AddArc(r - d, t, d, d, 270, 90);
			else
				path.AddLine(r, t, r, t);

			if (shape.BottomRight == CornerShape.Round)
				path.AddArc(r - d, b - d, d, d, 0, 90);
			else
				path.AddLine(r, b, r, b);

			if (shape.BottomLeft == CornerShape.Round)
				path.AddArc(l, b - d, d, d, 90, 90);
			else
				path.AddLine(l, b, l, b);

			path.CloseFigure();
			return path;
		}

		/// <summary>
		/// Fills the shaped rect with brush, leaving excludedRegion untouched.
		/// </summary>
		public static void DrawBackground(Graphics g, RectangleF rect, Brush brush, BorderCornerShape shape, int radius, Region excludedRegion)
		{
			if (g == null || brush == null || rect.Width <= 0 || rect.Height <= 0)
				return;

			GraphicsState state = g.Save();
			if (excludedRegion != null)
				g.ExcludeClip(excludedRegion);

			using (GdiPath path = GetDrawingPath(rect, shape, radius))
			{
				g.FillPath(brush, path);
			}

			g.Restore(state);
		}

		/// <summary>
		/// Stretches image over the shaped rect at the given alpha (0..255), leaving excludedRegion
		/// untouched.
		/// </summary>
		public static void DrawBackground(Graphics g, RectangleF rect, Image image, BorderCornerShape shape, int radius, int alpha, Region excludedRegion)
		{
			if (g == null || image == null || rect.Width <= 0 || rect.Height <= 0 || alpha <= 0)
				return;

			GraphicsState state = g.Save();
			using (GdiPath path = GetDrawingPath(rect, shape, radius))
			{
				g.SetClip(path, CombineMode.Intersect);
			}
			if (excludedRegion != null)
				g.ExcludeClip(excludedRegion);

			DrawImage(g, rect, image, alpha);

			g.Restore(state);
		}

		/// <summary>
		/// Draws the outline of the shaped rect in color with the given line style. Nothing is drawn
		/// for BorderVisibility.None or a fully transparent colour.
		/// </summary>
		public static void DrawBorder(Graphics g, RectangleF rect, BorderCornerShape shape, BorderVisibility visibility, LineStyle lineStyle, int radius, Color color, Region excludedRegion)
		{
			if (g == null || visibility == BorderVisibility.None || color.A == 0 || rect.Width <= 0 || rect.Height <= 0)
				return;

			GraphicsState state = g.Save();
			if (excludedRegion != null)
				g.ExcludeClip(excludedRegion);

			using (Pen pen = new Pen(color))
			using (GdiPath path = GetDrawingPath(rect, shape, radius))
			{
				if (lineStyle == LineStyle.Dot)
					pen.DashStyle = DashStyle.Dot;
				g.DrawPath(pen, path);
			}

			g.Restore(state);
		}

		/// <summary>
		/// Draws image scaled into rect at the given alpha (0..255).
		/// </summary>
		public static void DrawImage(Graphics g, RectangleF rect, Image image, int alpha)
		{
			if (g == null || image == null || rect.Width <= 0 || rect.Height <= 0 || alpha <= 0)
				return;

			if (alpha >= 255)
			{
				g.DrawImage(image, rect);
				return;
			}

			ColorMatrix matrix = new ColorMatrix();
			matrix.Matrix33 = alpha / 255f;
			using (ImageAttributes attributes = new ImageAttributes())
			{
				attributes.SetColorMatrix(matrix);
				PointF[] dest = new PointF[] { rect.Location, new PointF(rect.Right, rect.Top), new PointF(rect.Left, rect.Bottom) };
				g.DrawImage(image, dest, new RectangleF(0, 0, image.Width, image.Height), GraphicsUnit.Pixel, attributes);
			}
		}

		/// <summary>
		/// Draws one line of text inside rect (moved by offset) with the style's alignment, colour,
		/// shadow (one pixel down-right), underline and rendering hint; vertical text runs top to
		/// bottom.
		/// </summary>
		public static void DrawText(Graphics g, string text, RectangleF rect, Point offset, TextStyle style, bool vertical)
		{
			if (g == null || string.IsNullOrEmpty(text) || style == null || rect.Width <= 0 || rect.Height <= 0)
				return;

			rect.Offset(offset.X, offset.Y);
			Font font = style.Font != null ? style.Font : System.Windows.Forms.Control.DefaultFont;

			TextRenderingHint oldHint = g.TextRenderingHint;
			g.TextRenderingHint = style.Rendering;

			using (StringFormat format = GetStringFormat(style.Alignment, vertical))
			{
				if (style.ShadowColor.A > 0)
				{
					RectangleF shadowRect = rect;
					shadowRect.Offset(1, 1);
					using (SolidBrush shadowBrush = new SolidBrush(style.ShadowColor))
					{
						g.DrawString(text, font, shadowBrush, shadowRect, format);
					}
				}

				using (SolidBrush brush = new SolidBrush(style.TextColor.IsEmpty ? Color.Black : style.TextColor))
				{
					g.DrawString(text, font, brush, rect, format);
				}

				if (style.UnderlineColor.A > 0)
					DrawUnderline(g, text, font, rect, format, style, vertical);
			}

			g.TextRenderingHint = oldHint;
		}

		private static StringFormat GetStringFormat(ContentAlignment alignment, bool vertical)
		{
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
			format.Trimming = StringTrimming.EllipsisCharacter;
			if (vertical)
				format.FormatFlags |= StringFormatFlags.DirectionVertical;

			switch (alignment)
			{
				case ContentAlignment.TopLeft: case ContentAlignment.MiddleLeft: case ContentAlignment.BottomLeft:
					format.Alignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopCenter: case ContentAlignment.MiddleCenter: case ContentAlignment.BottomCenter:
					format.Alignment = StringAlignment.Center;
					break;
				default:
					format.Alignment = StringAlignment.Far;
					break;
			}
			switch (alignment)
			{
				case ContentAlignment.TopLeft: case ContentAlignment.TopCenter: case ContentAlignment.TopRight:
					format.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.MiddleLeft: case ContentAlignment.MiddleCenter: case ContentAlignment.MiddleRight:
					format.LineAlignment = StringAlignment.Center;
					break;
				default:
					format.LineAlignment = StringAlignment.Far;
					break;
			}
			return format;
		}

		private static void DrawUnderline(Graphics g, string text, Font font, RectangleF rect, StringFormat format, TextStyle style, bool vertical)
		{
			SizeF size = g.MeasureString(text, font, PointF.Empty, format);
			using (Pen pen = new Pen(style.UnderlineColor))
			{
				if (style.UnderlineStyle == LineStyle.Dot)
					pen.DashStyle = DashStyle.Dot;

				if (vertical)
				{
					float len = Math.Min(size.Height, rect.Height);
					float x = rect.X + (rect.Width + size.Width) / 2f;
					float y = AlignStart(rect.Y, rect.Height, len, format.Alignment);
					g.DrawLine(pen, x, y, x, y + len);
				}
				else
				{
					float len = Math.Min(size.Width, rect.Width);
					float x = AlignStart(rect.X, rect.Width, len, format.Alignment);
					float y = AlignStart(rect.Y, rect.Height, size.Height, format.LineAlignment) + size.Height - 1;
					g.DrawLine(pen, x, y, x + len, y);
				}
			}
		}

		private static float AlignStart(float start, float available, float length, StringAlignment alignment)
		{
			switch (alignment)
			{
				case StringAlignment.Center:
					return start + (available - length) / 2f;
				case StringAlignment.Far:
					return start + available - length;
				default:
					return start;
			}
		}

		private static int Clamp(int value)
		{
			return value < 0 ? 0 : (value > 255 ? 255 : value);
		}
	}
}
