// Stand-in for the vendor control library: the rich-content object model (ContentObject, ContentObjectStyle,
// ContentObjectType, ContentObjectCollection) built and laid out by ControlBase's markup engine. Written from how src/ calls it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Collections;

namespace LidorSystems.IntegralUI
{
	/// <summary>
	/// Kind of a content object. Text, Link, Image and Control are the laid-out leaves; the others
	/// are the structure nodes of the parsed markup.
	/// </summary>
	public enum ContentObjectType
	{
		Text,
		Link,
		Image,
		Control,
		Break,
		Block,
		Span,
		Table,
		Row,
		Cell
	}

	/// <summary>
	/// Formatting carried by a content object: font, colours, alignment and the hyperlink in effect.
	/// </summary>
	public class ContentObjectStyle
	{
		private static Dictionary<string, Font> fontCache = new Dictionary<string, Font>();

		internal string FontName;
		internal float FontSize;
		internal FontStyle FontStyle = FontStyle.Regular;
		internal Color TextColor = Color.Empty;
		internal Color HoverTextColor = Color.Empty;
		internal ContentAlignment Alignment = ContentAlignment.TopLeft;
		internal string Hyperlink = null;
		internal bool Underlined = true;

		public ContentObjectStyle()
		{
			FontName = Control.DefaultFont.FontFamily.Name;
			FontSize = Control.DefaultFont.SizeInPoints;
		}

		internal void CopyFrom(ContentObjectStyle source)
		{
			if(source == null || source == this)
				return;

			FontName = source.FontName;
			FontSize = source.FontSize;
			FontStyle = source.FontStyle;
			TextColor = source.TextColor;
			HoverTextColor = source.HoverTextColor;
			Alignment = source.Alignment;
			Hyperlink = source.Hyperlink;
			Underlined = source.Underlined;
		}

		internal ContentObjectStyle Clone()
		{
			ContentObjectStyle style = new ContentObjectStyle();
			style.CopyFrom(this);
			return style;
		}

		/// <summary>
		/// Returns the (shared, cached) font of this style, optionally underlined.
		/// </summary>
		internal Font GetFont(bool underline)
		{
			return GetFont(underline ? (FontStyle | FontStyle.Underline) : FontStyle);
		}

		internal Font GetFont(FontStyle fs)
		{
			string key = FontName + "|" + FontSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + "|" + (int) fs;

			lock(fontCache)
			{
				Font font = null;
				if(!fontCache.TryGetValue(key, out font))
				{
					try
					{
						font = new Font(FontName, FontSize > 0 ? FontSize : 8.25f, fs);
					}
					catch
					{
						font = new Font(Control.DefaultFont, fs);
					}
					fontCache[key] = font;
				}
				return font;
			}
		}
	}

	/// <summary>
	/// A node of the rich-content structure, or (after layout) a laid-out piece with its Bounds.
	/// </summary>
	public class ContentObject
	{
		private ContentObjectCollection _objects = null;
		private ContentObjectStyle _style = null;

		// Table data (cells and tables only).
		internal int Row = 0;
		internal int Col = 0;
		internal int RowSpan = 1;
		internal int ColSpan = 1;
		internal float Width = 0;
		internal bool WidthInPercent = false;
		internal int CellPadding = 0;

		// Alignment given by the element's own style attribute.
		internal bool HasOwnAlign = false;
		internal ContentAlignment OwnAlign = ContentAlignment.TopLeft;

		// For laid-out pieces: the parsed object the piece was cut from.
		internal ContentObject Source = null;

		public ContentObject()
		{
			Type = ContentObjectType.Block;
			Key = String.Empty;
		}

		internal ContentObject(ContentObjectType type) : this()
		{
			Type = type;
		}

		public RectangleF Bounds { get; internal set; }

		public object Content { get; internal set; }

		public string Hyperlink { get; internal set; }

		public bool IsHyperlinked
		{
			get { return Hyperlink != null; }
		}

		public string Key { get; internal set; }

		public ContentObjectCollection Objects
		{
			get
			{
				if(_objects == null)
					_objects = new ContentObjectCollection(this);
				return _objects;
			}
		}

		internal bool HasObjects
		{
			get { return _objects != null && _objects.Count > 0; }
		}

		public ContentObject Parent { get; internal set; }

		public ContentObjectStyle Style
		{
			get
			{
				if(_style == null)
					_style = new ContentObjectStyle();
				return _style;
			}
			internal set { _style = value; }
		}

		public ContentObjectType Type { get; internal set; }
	}
}

namespace LidorSystems.IntegralUI.Collections
{
	public class ContentObjectCollection : ObjectCollection
	{
		public ContentObjectCollection(object owner) : base(owner)
		{
		}
	}
}
