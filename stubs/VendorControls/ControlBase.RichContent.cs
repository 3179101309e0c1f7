// Stand-in for the vendor control library: the rich-content engine of ControlBase (HTML-like markup read node by node
// into ContentObjects, laid out into a flat list of pieces with Bounds, and drawn). Written from how src/ calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using LidorSystems.IntegralUI.Collections;

namespace LidorSystems.IntegralUI
{
	public partial class ControlBase
	{
		#region fields

		protected ContentObject _hoverObject = null;
		protected ContentObject prevHoverObject = null;

		protected int xmlColIndex = 0;
		protected Rectangle xmlContentArea = Rectangle.Empty;
		protected Size xmlContentSize = Size.Empty;
		protected ContentObject xmlCurrentParent = null;
		protected ContentObject xmlCurrentTable = null;
		protected ContentObjectCollection xmlObjects = new ContentObjectCollection(null);
		protected string xmlObjID = String.Empty;
		protected ContentObjectStyle xmlObjStyle = new ContentObjectStyle();
		protected int xmlRowIndex = 0;
		protected ContentObject xmlStructure = new ContentObject();
		protected ArrayList xmlStyles = new ArrayList();
		protected bool xmlWordWrap = true;

		// Vertical alignments of table cell contents, applied by UpdateContentAlignment:
		// {first piece index, end piece index, offset}.
		private List<float[]> xmlCellAlignments = new List<float[]>();
		private int xmlLayoutBase = 0;

		private static Dictionary<string, Image> resourceImages = new Dictionary<string, Image>();
		private static Dictionary<string, float> textWidths = new Dictionary<string, float>();
		private static Graphics measureGraphics = null;
		private static StringFormat textFormat = null;
		private static Regex wordRegex = new Regex(@"\S+\s*|\s+");
		private static Regex spaceRegex = new Regex(@"\s+");

		#endregion

		public event ObjectClickEventHandler ContentObjectClicked;

		#region markup elements

		/// <summary>
		/// Fills a style with the control's font and colours; at the start of a parse (the style is xmlObjStyle)
		/// the parse state is reset as well.
		/// </summary>
		protected void SetDefaultContentObjectStyle(ContentObjectStyle style)
		{
			if(style == null)
				return;

			Font font = this.Font != null ? this.Font : Control.DefaultFont;
			style.FontName = font.FontFamily.Name;
			style.FontSize = font.SizeInPoints;
			style.FontStyle = font.Style;
			style.TextColor = this.ForeColor;
			style.HoverTextColor = Color.Empty;
			style.Alignment = ContentAlignment.TopLeft;
			style.Hyperlink = null;
			style.Underlined = true;

			if(style == xmlObjStyle)
			{
				if(xmlStructure == null)
					xmlStructure = new ContentObject();
				xmlStructure.Style = style.Clone();
				xmlCurrentParent = xmlStructure;
				xmlCurrentTable = null;
				xmlRowIndex = 0;
				xmlColIndex = 0;
				xmlObjID = String.Empty;
			}
		}

		/// <summary>
		/// Restores a style from the style of a parent object.
		/// </summary>
		protected void UpdateContentObjectStyle(ContentObjectStyle style, ContentObjectStyle parentStyle)
		{
			if(style != null && parentStyle != null)
				style.CopyFrom(parentStyle);
		}

		protected void InsertHyperlinkElement(XmlReader reader)
		{
			ContentObjectStyle style = xmlObjStyle;
			style.Hyperlink = reader.GetAttribute("href");
			if(style.Hyperlink == null)
				style.Hyperlink = String.Empty;
			string underlined = reader.GetAttribute("underlined");
			style.Underlined = !(underlined != null && underlined.Trim().ToLower() == "false");
			ReadElementAttributes(reader, null, style);

			// A link adds no level: its text becomes link objects while the style holds the link, and the
			// end tag restores the parent's style.
			if(reader.IsEmptyElement)
				RestoreParentStyle();
		}

		protected void InsertBreakElement()
		{
			ContentObject obj = new ContentObject(ContentObjectType.Break);
			obj.Style = xmlObjStyle.Clone();
			AddContentObject(obj);
		}

		protected void InsertFontStyleElement(XmlReader reader)
		{
			switch(reader.Name.ToLower())
			{
				case "b":
					xmlObjStyle.FontStyle |= FontStyle.Bold;
					break;
				case "i":
					xmlObjStyle.FontStyle |= FontStyle.Italic;
					break;
				case "u":
					xmlObjStyle.FontStyle |= FontStyle.Underline;
					break;
				case "s":
					xmlObjStyle.FontStyle |= FontStyle.Strikeout;
					break;
				case "r":
					xmlObjStyle.FontStyle = FontStyle.Regular;
					break;
			}
			PushElement(reader, new ContentObject(ContentObjectType.Span));
		}

		protected void InsertFontElement(XmlReader reader)
		{
			string name = reader.GetAttribute("face");
			if(name == null)
				name = reader.GetAttribute("name");
			if(!String.IsNullOrEmpty(name))
				xmlObjStyle.FontName = name;

			float size = 0;
			if(Single.TryParse(reader.GetAttribute("size"), NumberStyles.Float, CultureInfo.InvariantCulture, out size) && size > 0)
				xmlObjStyle.FontSize = size;

			string color = reader.GetAttribute("color");
			if(!String.IsNullOrEmpty(color))
				xmlObjStyle.TextColor = ParseColor(color, xmlObjStyle.TextColor);

			PushElement(reader, new ContentObject(ContentObjectType.Span));
		}

		protected void InsertControlElement(XmlReader reader, ObjectCollection controls)
		{
			if(controls == null)
				return;

			Control ctrl = null;
			int index = -1;
			string name = reader.GetAttribute("name");
			if(name == null)
				name = reader.GetAttribute("key");
			if(Int32.TryParse(reader.GetAttribute("index"), out index))
			{
				if(index >= 0 && index < controls.Count)
					ctrl = controls[index] as Control;
			}
			else if(!String.IsNullOrEmpty(name))
			{
				foreach(object o in controls)
				{
					if(o is Control && ((Control) o).Name == name)
					{
						ctrl = (Control) o;
						break;
					}
				}
			}

			if(ctrl != null)
			{
				ContentObject obj = new ContentObject(ContentObjectType.Control);
				obj.Content = ctrl;
				obj.Style = xmlObjStyle.Clone();
				ReadElementAttributes(reader, obj, obj.Style);
				AddContentObject(obj);
			}
		}

		protected void InsertDivElement(XmlReader reader)
		{
			PushElement(reader, new ContentObject(ContentObjectType.Block));
		}

		protected void InsertParagraphElement(XmlReader reader)
		{
			PushElement(reader, new ContentObject(ContentObjectType.Block));
		}

		/// <summary>
		/// Stores a named style (attributes name/id and style/value, or the element text) in xmlStyles;
		/// elements refer to it with a class attribute.
		/// </summary>
		protected void InsertStyleElement(XmlReader reader)
		{
			string name = reader.GetAttribute("name");
			if(name == null)
				name = reader.GetAttribute("id");
			string value = reader.GetAttribute("style");
			if(value == null)
				value = reader.GetAttribute("value");
			if(value == null && !reader.IsEmptyElement)
				value = reader.ReadString();

			if(!String.IsNullOrEmpty(name) && !String.IsNullOrEmpty(value))
				xmlStyles.Add(new string[] { name, value });
		}

		protected void InsertTableElement(XmlReader reader)
		{
			ContentObject table = new ContentObject(ContentObjectType.Table);
			int padding = 0;
			if(Int32.TryParse(reader.GetAttribute("cellpadding"), out padding) && padding > 0)
				table.CellPadding = padding;
			ReadWidth(reader, table);

			xmlRowIndex = 0;
			xmlColIndex = 0;
			PushElement(reader, table);
			if(!reader.IsEmptyElement)
				xmlCurrentTable = table;
		}

		protected void InsertTrElement(XmlReader reader)
		{
			ContentObject row = new ContentObject(ContentObjectType.Row);
			row.Row = xmlRowIndex;
			xmlColIndex = 0;
			PushElement(reader, row);
		}

		protected void InsertTdElement(XmlReader reader)
		{
			ContentObject cell = new ContentObject(ContentObjectType.Cell);
			cell.Row = xmlRowIndex;
			cell.Col = xmlColIndex;
			int span = 0;
			if(Int32.TryParse(reader.GetAttribute("colspan"), out span) && span > 1)
				cell.ColSpan = span;
			if(Int32.TryParse(reader.GetAttribute("rowspan"), out span) && span > 1)
				cell.RowSpan = span;
			ReadWidth(reader, cell);
			PushElement(reader, cell);
		}

		protected void InsertTextElement(string text)
		{
			if(text == null)
				return;

			text = spaceRegex.Replace(text, " ");
			if(text.Length == 0)
				return;

			bool link = xmlObjStyle.Hyperlink != null;
			ContentObject obj = new ContentObject(link ? ContentObjectType.Link : ContentObjectType.Text);
			obj.Content = text;
			obj.Hyperlink = xmlObjStyle.Hyperlink;
			obj.Style = xmlObjStyle.Clone();
			AddContentObject(obj);
		}

		/// <summary>
		/// Adds an image: the embedded resource (name ending with the resource attribute) of the assembly at
		/// assemblypath, or the image at the index attribute of the image list.
		/// </summary>
		protected void InsertImageElement(XmlReader reader, ImageList imageList)
		{
			Image image = null;
			string resource = reader.GetAttribute("resource");
			if(!String.IsNullOrEmpty(resource))
			{
				image = GetResourceImage(reader.GetAttribute("assemblypath"), resource);
			}
			else
			{
				int index = -1;
				if(imageList != null && Int32.TryParse(reader.GetAttribute("index"), out index) &&
					index >= 0 && index < imageList.Images.Count)
				{
					image = imageList.Images[index];
				}
			}

			if(image != null)
			{
				ContentObject obj = new ContentObject(ContentObjectType.Image);
				obj.Content = image;
				obj.Hyperlink = xmlObjStyle.Hyperlink;
				obj.Style = xmlObjStyle.Clone();
				ReadElementAttributes(reader, obj, obj.Style);
				AddContentObject(obj);
			}
		}

		private ContentObject GetCurrentParent()
		{
			if(xmlStructure == null)
				xmlStructure = new ContentObject();

			// Nothing added yet means any other parent is left over from an earlier parse.
			if(xmlCurrentParent == null || !xmlStructure.HasObjects)
			{
				xmlCurrentParent = xmlStructure;
				xmlCurrentTable = null;
			}
			return xmlCurrentParent;
		}

		private void AddContentObject(ContentObject obj)
		{
			ContentObject parent = GetCurrentParent();
			obj.Parent = parent;
			if(String.IsNullOrEmpty(obj.Key) && xmlObjID != null)
				obj.Key = xmlObjID;
			parent.Objects.Add(obj);
		}

		/// <summary>
		/// Adds an element that opens a level: its attributes change the running style, it keeps a copy of
		/// that style and becomes the current parent until its end tag.
		/// </summary>
		private void PushElement(XmlReader reader, ContentObject obj)
		{
			ReadElementAttributes(reader, obj, xmlObjStyle);
			obj.Style = xmlObjStyle.Clone();
			AddContentObject(obj);
			if(reader.IsEmptyElement)
				RestoreParentStyle();
			else
				xmlCurrentParent = obj;
		}

		private void RestoreParentStyle()
		{
			ContentObject parent = GetCurrentParent();
			UpdateContentObjectStyle(xmlObjStyle, parent.Style);
		}

		private void ReadElementAttributes(XmlReader reader, ContentObject obj, ContentObjectStyle style)
		{
			string id = reader.GetAttribute("id");
			if(!String.IsNullOrEmpty(id))
			{
				xmlObjID = id;
				if(obj != null)
					obj.Key = id;
			}

			string className = reader.GetAttribute("class");
			if(!String.IsNullOrEmpty(className))
			{
				foreach(object entry in xmlStyles)
				{
					string[] named = entry as string[];
					if(named != null && named[0] == className)
						ApplyStyleText(named[1], style, obj);
				}
			}

			string text = reader.GetAttribute("style");
			if(!String.IsNullOrEmpty(text))
				ApplyStyleText(text, style, obj);
		}

		private static void ReadWidth(XmlReader reader, ContentObject obj)
		{
			string width = reader.GetAttribute("width");
			if(String.IsNullOrEmpty(width))
				return;

			width = width.Trim();
			obj.WidthInPercent = width.EndsWith("%");
			float value = 0;
			if(Single.TryParse(width.TrimEnd('%', 'p', 'x'), NumberStyles.Float, CultureInfo.InvariantCulture, out value) && value > 0)
				obj.Width = value;
		}

		/// <summary>
		/// Applies a style attribute such as "align:middleleft;font:Verdana,9,b;textcolor:Green;hovertextcolor:#CE1C1C".
		/// </summary>
		private static void ApplyStyleText(string text, ContentObjectStyle style, ContentObject obj)
		{
			foreach(string part in text.Split(';'))
			{
				int sep = part.IndexOf(':');
				if(sep <= 0)
					continue;

				string key = part.Substring(0, sep).Trim().ToLower();
				string value = part.Substring(sep + 1).Trim();
				switch(key)
				{
					case "font":
						string[] items = value.Split(',');
						if(items[0].Trim().Length > 0)
							style.FontName = items[0].Trim();
						float size = 0;
						if(items.Length > 1 && Single.TryParse(items[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out size) && size > 0)
							style.FontSize = size;
						if(items.Length > 2)
						{
							style.FontStyle = FontStyle.Regular;
							for(int i = 2; i < items.Length; i++)
							{
								switch(items[i].Trim().ToLower())
								{
									case "b": case "bold": style.FontStyle |= FontStyle.Bold; break;
									case "i": case "italic": style.FontStyle |= FontStyle.Italic; break;
									case "u": case "underline": style.FontStyle |= FontStyle.Underline; break;
									case "s": case "strikeout": style.FontStyle |= FontStyle.Strikeout; break;
								}
							}
						}
						break;
					case "color":
					case "textcolor":
						style.TextColor = ParseColor(value, style.TextColor);
						break;
					case "hovertextcolor":
						style.HoverTextColor = ParseColor(value, style.HoverTextColor);
						break;
					case "align":
						ContentAlignment align;
						if(Enum.TryParse<ContentAlignment>(value, true, out align) && Enum.IsDefined(typeof(ContentAlignment), align))
						{
							style.Alignment = align;
							if(obj != null)
							{
								obj.HasOwnAlign = true;
								obj.OwnAlign = align;
							}
						}
						break;
				}
			}
		}

		private static Color ParseColor(string value, Color fallback)
		{
			try
			{
				value = value.Trim();
				if(value.StartsWith("#"))
					return ColorTranslator.FromHtml(value);
				string[] rgb = value.Split(',');
				if(rgb.Length == 3)
					return Color.FromArgb(Int32.Parse(rgb[0].Trim()), Int32.Parse(rgb[1].Trim()), Int32.Parse(rgb[2].Trim()));
				Color color = Color.FromName(value);
				if(color.IsKnownColor)
					return color;
			}
			catch
			{
			}
			return fallback;
		}

		/// <summary>
		/// Loads (once) an image from a manifest resource whose name ends with the given name.
		/// </summary>
		private static Image GetResourceImage(string assemblyPath, string resource)
		{
			string key = (assemblyPath != null ? assemblyPath : String.Empty) + "|" + resource;
			lock(resourceImages)
			{
				Image image = null;
				if(resourceImages.TryGetValue(key, out image))
					return image;

				try
				{
					Assembly assembly = FindAssembly(assemblyPath);
					if(assembly != null)
					{
						foreach(string name in assembly.GetManifestResourceNames())
						{
							if(!name.EndsWith(resource, StringComparison.OrdinalIgnoreCase))
								continue;

							byte[] data;
							using(Stream stream = assembly.GetManifestResourceStream(name))
							{
								data = new byte[stream.Length];
								int read = 0;
								while(read < data.Length)
									read += stream.Read(data, read, data.Length - read);
							}
							image = name.EndsWith(".ico", StringComparison.OrdinalIgnoreCase) ? LoadIcon(data) : LoadImage(data, 0, data.Length);
							break;
						}
					}
				}
				catch
				{
					image = null;
				}

				resourceImages[key] = image;
				return image;
			}
		}

		/// <summary>
		/// Reads the first image of an icon file; PNG-compressed entries are decoded as PNG.
		/// </summary>
		private static Image LoadIcon(byte[] data)
		{
			if(data.Length >= 22 && BitConverter.ToUInt16(data, 2) == 1 && BitConverter.ToUInt16(data, 4) > 0)
			{
				int size = BitConverter.ToInt32(data, 14);
				int offset = BitConverter.ToInt32(data, 18);
				if(offset > 0 && size > 8 && offset + size <= data.Length && data[offset] == 0x89 && data[offset + 1] == (byte) 'P')
					return LoadImage(data, offset, size);
			}

			using(Icon icon = new Icon(new MemoryStream(data)))
				return icon.ToBitmap();
		}

		private static Image LoadImage(byte[] data, int offset, int count)
		{
			using(MemoryStream stream = new MemoryStream(data, offset, count))
			using(Image loaded = Image.FromStream(stream))
				return new Bitmap(loaded);
		}

		private static Assembly FindAssembly(string path)
		{
			if(String.IsNullOrEmpty(path))
				return Assembly.GetEntryAssembly();

			string fullPath = Path.GetFullPath(path);
			foreach(Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				try
				{
					if(!assembly.IsDynamic && !String.IsNullOrEmpty(assembly.Location) &&
						String.Equals(Path.GetFullPath(assembly.Location), fullPath, StringComparison.OrdinalIgnoreCase))
						return assembly;
				}
				catch
				{
				}
			}

			if(File.Exists(fullPath))
				return Assembly.LoadFrom(fullPath);
			return Assembly.GetEntryAssembly();
		}

		#endregion

		#region layout

		/// <summary>
		/// One line-by-line flow of inline content inside a block of a given width.
		/// </summary>
		private class ContentFlow
		{
			public float Left;
			public float Width;
			public float Y;
			public float X;
			public bool Wrap;
			public float AlignFactor;
			public List<ContentObject> Line = new List<ContentObject>();
			public List<ContentObject> Output;
		}

		/// <summary>
		/// Lays out the content of the parent (the whole structure when null) inside the content area: the
		/// laid-out pieces are added to xmlObjects and their extent is stored in xmlContentSize.
		/// </summary>
		protected void UpdateContentObjectLayout(ContentObject parent, Rectangle contentArea)
		{
			if(parent == null)
			{
				parent = xmlStructure;
				xmlObjects.Clear();
				xmlCellAlignments.Clear();
			}
			if(parent == null)
			{
				xmlContentSize = Size.Empty;
				return;
			}

			List<ContentObject> output = new List<ContentObject>();
			xmlLayoutBase = xmlObjects.Count;
			float height = LayoutBlock(parent, contentArea.X, contentArea.Y, Math.Max(contentArea.Width, 1), xmlWordWrap, output, false);

			float right = contentArea.X;
			foreach(ContentObject obj in output)
			{
				xmlObjects.Add(obj);
				right = Math.Max(right, obj.Bounds.Right);
			}
			xmlContentSize = new Size((int) Math.Ceiling(right - contentArea.X), (int) Math.Ceiling(height));
		}

		/// <summary>
		/// Moves the content of each table cell to the vertical position its alignment asks for.
		/// </summary>
		protected void UpdateContentAlignment()
		{
			foreach(float[] align in xmlCellAlignments)
			{
				int end = Math.Min((int) align[1], xmlObjects.Count);
				for(int i = (int) align[0]; i < end; i++)
				{
					ContentObject obj = (ContentObject) xmlObjects[i];
					RectangleF bounds = obj.Bounds;
					bounds.Y += align[2];
					obj.Bounds = bounds;
				}
			}
			xmlCellAlignments.Clear();
		}

		private float LayoutBlock(ContentObject block, float x, float y, float width, bool wrap, List<ContentObject> output, bool measure)
		{
			ContentFlow flow = new ContentFlow();
			flow.Left = x;
			flow.Y = y;
			flow.Width = width;
			flow.Wrap = wrap;
			flow.Output = output;
			flow.AlignFactor = measure ? 0 : HorizontalFactor(block.Style.Alignment);

			FlowChildren(block, flow, measure);
			FlushLine(flow);
			return flow.Y - y;
		}

		private void FlowChildren(ContentObject parent, ContentFlow flow, bool measure)
		{
			if(!parent.HasObjects)
				return;

			foreach(ContentObject child in parent.Objects)
			{
				switch(child.Type)
				{
					case ContentObjectType.Text:
					case ContentObjectType.Link:
						FlowText(child, flow);
						break;
					case ContentObjectType.Image:
						Image image = (Image) child.Content;
						FlowBox(child, image.Width, image.Height, flow);
						break;
					case ContentObjectType.Control:
						Control ctrl = (Control) child.Content;
						FlowBox(child, ctrl.Width, ctrl.Height, flow);
						break;
					case ContentObjectType.Break:
						if(flow.Line.Count == 0)
							flow.Y += child.Style.GetFont(false).GetHeight();
						else
							FlushLine(flow);
						break;
					case ContentObjectType.Span:
						FlowChildren(child, flow, measure);
						break;
					case ContentObjectType.Table:
						FlushLine(flow);
						flow.Y += LayoutTable(child, flow.Left, flow.Y, flow.Width, flow.Wrap, flow.Output, measure);
						break;
					default:
						FlushLine(flow);
						flow.Y += LayoutBlock(child, flow.Left, flow.Y, flow.Width, flow.Wrap, flow.Output, measure);
						break;
				}
			}
		}

		/// <summary>
		/// Places a text run word by word, starting a new line when a word does not fit (word wrap on); the
		/// words that share a line become one piece.
		/// </summary>
		private void FlowText(ContentObject source, ContentFlow flow)
		{
			Font font = source.Style.GetFont(false);
			float height = font.GetHeight();
			StringBuilder run = new StringBuilder();
			float runX = flow.X;
			float runWidth = 0;
			float trailing = 0;

			foreach(Match match in wordRegex.Matches((string) source.Content))
			{
				string word = match.Value;
				if(flow.X == 0)
				{
					// No spaces at the start of a line.
					word = word.TrimStart();
					if(word.Length == 0)
						continue;
				}

				float width = MeasureText(word, font);
				float trimmed = MeasureText(word.TrimEnd(), font);
				if(flow.Wrap && flow.X > 0 && flow.X + trimmed > flow.Width)
				{
					AddTextPiece(source, run, runX, runWidth - trailing, height, flow);
					FlushLine(flow);
					word = word.TrimStart();
					if(word.Length == 0)
						continue;
					width = MeasureText(word, font);
					runX = 0;
					runWidth = 0;
				}

				run.Append(word);
				runWidth += width;
				trailing = width - trimmed;
				flow.X += width;
			}
			AddTextPiece(source, run, runX, runWidth - trailing, height, flow);
		}

		private void AddTextPiece(ContentObject source, StringBuilder run, float x, float width, float height, ContentFlow flow)
		{
			string text = run.ToString().TrimEnd();
			run.Length = 0;
			if(text.Length > 0)
				flow.Line.Add(CreatePiece(source, text, new RectangleF(flow.Left + x, 0, width, height)));
		}

		private void FlowBox(ContentObject source, float width, float height, ContentFlow flow)
		{
			if(flow.Wrap && flow.X > 0 && flow.X + width > flow.Width)
				FlushLine(flow);

			flow.Line.Add(CreatePiece(source, source.Content, new RectangleF(flow.Left + flow.X, 0, width, height)));
			flow.X += width;
		}

		private static ContentObject CreatePiece(ContentObject source, object content, RectangleF bounds)
		{
			ContentObject piece = new ContentObject(source.Type);
			piece.Content = content;
			piece.Bounds = bounds;
			piece.Hyperlink = source.Hyperlink;
			piece.Key = source.Key;
			piece.Style = source.Style;
			piece.Parent = source.Parent;
			piece.HasOwnAlign = source.HasOwnAlign;
			piece.OwnAlign = source.OwnAlign;
			piece.Source = source;
			return piece;
		}

		/// <summary>
		/// Ends the current line: its pieces sit on a common bottom line and are shifted by the block's
		/// horizontal alignment.
		/// </summary>
		private void FlushLine(ContentFlow flow)
		{
			if(flow.Line.Count > 0)
			{
				float lineHeight = 0;
				float lineRight = flow.Left;
				foreach(ContentObject piece in flow.Line)
				{
					lineHeight = Math.Max(lineHeight, piece.Bounds.Height);
					lineRight = Math.Max(lineRight, piece.Bounds.Right);
				}

				float dx = Math.Max(0, (flow.Width - (lineRight - flow.Left)) * flow.AlignFactor);
				foreach(ContentObject piece in flow.Line)
				{
					RectangleF bounds = piece.Bounds;
					piece.Bounds = new RectangleF(bounds.X + dx, flow.Y + lineHeight - bounds.Height, bounds.Width, bounds.Height);
					flow.Output.Add(piece);
				}
				flow.Y += lineHeight;
				flow.Line.Clear();
			}
			flow.X = 0;
		}

		/// <summary>
		/// Lays out a table: cells get grid positions (skipping places taken by row and column spans),
		/// columns get widths from their content and width attributes, rows are as high as their cells.
		/// </summary>
		private float LayoutTable(ContentObject table, float x, float y, float available, bool wrap, List<ContentObject> output, bool measure)
		{
			// Grid positions.
			List<ContentObject> cells = new List<ContentObject>();
			HashSet<long> taken = new HashSet<long>();
			int rowCount = 0;
			int colCount = 0;
			foreach(ContentObject row in table.Objects)
			{
				if(row.Type != ContentObjectType.Row)
					continue;

				int col = 0;
				if(row.HasObjects)
				{
					foreach(ContentObject cell in row.Objects)
					{
						if(cell.Type != ContentObjectType.Cell)
							continue;

						while(taken.Contains(((long) rowCount << 32) + col))
							col++;
						cell.Row = rowCount;
						cell.Col = col;
						for(int r = 0; r < cell.RowSpan; r++)
							for(int c = 0; c < cell.ColSpan; c++)
								taken.Add(((long) (rowCount + r) << 32) + col + c);
						col += cell.ColSpan;
						cells.Add(cell);
					}
				}
				colCount = Math.Max(colCount, col);
				rowCount++;
			}
			if(cells.Count == 0)
				return 0;

			// Column widths.
			float pad = table.CellPadding;
			float[] colMin = new float[colCount];
			float[] colPref = new float[colCount];
			float[] colFixed = new float[colCount];
			float[] colPercent = new float[colCount];
			float[] cellMin = new float[cells.Count];
			float[] cellPref = new float[cells.Count];
			for(int i = 0; i < cells.Count; i++)
			{
				ContentObject cell = cells[i];
				List<ContentObject> temp = new List<ContentObject>();
				cellPref[i] = MeasureWidth(cell, false, 100000, temp) + 2 * pad;
				cellMin[i] = wrap ? MeasureWidth(cell, true, 1, temp) + 2 * pad : cellPref[i];
				if(cell.Width > 0 && !cell.WidthInPercent)
					cellPref[i] = Math.Max(cellMin[i], cell.Width);

				if(cell.ColSpan == 1)
				{
					colMin[cell.Col] = Math.Max(colMin[cell.Col], cellMin[i]);
					colPref[cell.Col] = Math.Max(colPref[cell.Col], cellPref[i]);
					if(cell.Width > 0 && cell.WidthInPercent)
						colPercent[cell.Col] = Math.Max(colPercent[cell.Col], cell.Width);
					else if(cell.Width > 0)
						colFixed[cell.Col] = Math.Max(colFixed[cell.Col], cell.Width);
				}
			}
			for(int i = 0; i < cells.Count; i++)
			{
				ContentObject cell = cells[i];
				if(cell.ColSpan > 1)
				{
					SpreadDeficit(colMin, colPref, cell.Col, cell.ColSpan, cellMin[i]);
					SpreadDeficit(colPref, colPref, cell.Col, cell.ColSpan, cellPref[i]);
				}
			}

			float sumMin = 0;
			float sumPref = 0;
			for(int c = 0; c < colCount; c++)
			{
				colPref[c] = Math.Max(colPref[c], colMin[c]);
				sumMin += colMin[c];
				sumPref += colPref[c];
			}

			float tableWidth;
			if(table.Width > 0 && !table.WidthInPercent)
				tableWidth = table.Width;
			else if(table.Width > 0 && !measure)
				tableWidth = available * Math.Min(table.Width, 100) / 100;
			else
				tableWidth = Math.Min(available, sumPref);
			tableWidth = Math.Max(tableWidth, sumMin);

			float[] widths = new float[colCount];
			float remaining = tableWidth;
			for(int c = 0; c < colCount; c++)
			{
				widths[c] = colFixed[c] > 0 ? Math.Max(colMin[c], colFixed[c]) : colMin[c];
				remaining -= widths[c];
			}
			// Percent columns first, then auto columns up to their preferred width, then the rest.
			for(int c = 0; c < colCount && remaining > 0; c++)
			{
				if(colPercent[c] > 0)
				{
					float add = Math.Min(remaining, Math.Max(0, tableWidth * colPercent[c] / 100 - widths[c]));
					widths[c] += add;
					remaining -= add;
				}
			}
			if(remaining > 0)
			{
				float wanted = 0;
				for(int c = 0; c < colCount; c++)
					if(colPercent[c] == 0 && colFixed[c] == 0)
						wanted += colPref[c] - widths[c];
				if(wanted > 0)
				{
					float share = Math.Min(1, remaining / wanted);
					for(int c = 0; c < colCount; c++)
					{
						if(colPercent[c] == 0 && colFixed[c] == 0)
						{
							float add = (colPref[c] - widths[c]) * share;
							widths[c] += add;
							remaining -= add;
						}
					}
				}
			}
			if(remaining > 0.5f)
			{
				List<int> targets = new List<int>();
				for(int c = 0; c < colCount; c++)
					if(colPercent[c] > 0)
						targets.Add(c);
				if(targets.Count == 0)
					for(int c = 0; c < colCount; c++)
						if(colFixed[c] == 0)
							targets.Add(c);
				float weight = 0;
				foreach(int c in targets)
					weight += colPref[c];
				foreach(int c in targets)
					widths[c] += weight > 0 ? remaining * colPref[c] / weight : remaining / targets.Count;
			}

			float[] colX = new float[colCount + 1];
			for(int c = 0; c < colCount; c++)
				colX[c + 1] = colX[c] + widths[c];

			// Cell contents, laid out at the origin and moved into place once the row heights are known.
			float[] rowHeights = new float[rowCount];
			int[] starts = new int[cells.Count];
			int[] ends = new int[cells.Count];
			float[] heights = new float[cells.Count];
			for(int i = 0; i < cells.Count; i++)
			{
				ContentObject cell = cells[i];
				cell.RowSpan = Math.Max(1, Math.Min(cell.RowSpan, rowCount - cell.Row));
				int lastCol = Math.Min(cell.Col + cell.ColSpan, colCount);
				float innerWidth = Math.Max(1, colX[lastCol] - colX[cell.Col] - 2 * pad);
				starts[i] = output.Count;
				heights[i] = LayoutBlock(cell, 0, 0, innerWidth, wrap, output, measure);
				ends[i] = output.Count;
				if(cell.RowSpan == 1)
					rowHeights[cell.Row] = Math.Max(rowHeights[cell.Row], heights[i] + 2 * pad);
			}
			for(int i = 0; i < cells.Count; i++)
			{
				ContentObject cell = cells[i];
				if(cell.RowSpan > 1)
				{
					float spanned = 0;
					for(int r = cell.Row; r < cell.Row + cell.RowSpan; r++)
						spanned += rowHeights[r];
					if(spanned < heights[i] + 2 * pad)
						rowHeights[cell.Row + cell.RowSpan - 1] += heights[i] + 2 * pad - spanned;
				}
			}

			float[] rowY = new float[rowCount + 1];
			for(int r = 0; r < rowCount; r++)
				rowY[r + 1] = rowY[r] + rowHeights[r];

			for(int i = 0; i < cells.Count; i++)
			{
				ContentObject cell = cells[i];
				float dx = x + colX[cell.Col] + pad;
				float dy = y + rowY[cell.Row] + pad;
				for(int k = starts[i]; k < ends[i]; k++)
				{
					RectangleF bounds = output[k].Bounds;
					bounds.Offset(dx, dy);
					output[k].Bounds = bounds;
				}

				float free = rowY[cell.Row + cell.RowSpan] - rowY[cell.Row] - 2 * pad - heights[i];
				float factor = VerticalFactor(GetCellAlignment(cell));
				if(!measure && free > 0 && factor > 0 && ends[i] > starts[i])
					xmlCellAlignments.Add(new float[] { xmlLayoutBase + starts[i], xmlLayoutBase + ends[i], (float) Math.Floor(free * factor) });
			}

			return rowY[rowCount];
		}

		private float MeasureWidth(ContentObject block, bool wrap, float width, List<ContentObject> temp)
		{
			temp.Clear();
			LayoutBlock(block, 0, 0, width, wrap, temp, true);
			float right = 0;
			foreach(ContentObject obj in temp)
				right = Math.Max(right, obj.Bounds.Right);
			temp.Clear();
			return right;
		}

		/// <summary>
		/// Widens the columns under a spanning cell until they hold it, each in proportion to its preferred
		/// width, so a narrow icon column beside a wide text column keeps its width.
		/// </summary>
		private static void SpreadDeficit(float[] widths, float[] weights, int first, int span, float needed)
		{
			int last = Math.Min(first + span, widths.Length);
			float sum = 0;
			float weight = 0;
			for(int c = first; c < last; c++)
			{
				sum += widths[c];
				weight += weights[c];
			}
			if(sum < needed && last > first)
			{
				float deficit = needed - sum;
				for(int c = first; c < last; c++)
					widths[c] += deficit * (weight > 0 ? weights[c] / weight : 1f / (last - first));
			}
		}

		/// <summary>
		/// The cell's own align, else that of a lone aligned image in it, else the inherited one.
		/// </summary>
		private static ContentAlignment GetCellAlignment(ContentObject cell)
		{
			if(cell.HasOwnAlign)
				return cell.OwnAlign;
			if(cell.Objects.Count == 1)
			{
				ContentObject child = (ContentObject) cell.Objects[0];
				if(child.Type == ContentObjectType.Image && child.HasOwnAlign)
					return child.OwnAlign;
			}
			return cell.Style.Alignment;
		}

		private static float HorizontalFactor(ContentAlignment align)
		{
			switch(align)
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					return 0.5f;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					return 1;
			}
			return 0;
		}

		private static float VerticalFactor(ContentAlignment align)
		{
			switch(align)
			{
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					return 0.5f;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					return 1;
			}
			return 0;
		}

		private static StringFormat TextFormat
		{
			get
			{
				if(textFormat == null)
				{
					StringFormat format = (StringFormat) StringFormat.GenericTypographic.Clone();
					format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
					textFormat = format;
				}
				return textFormat;
			}
		}

		private static float MeasureText(string text, Font font)
		{
			if(text.Length == 0)
				return 0;

			string key = font.Name + "|" + font.Size.ToString(CultureInfo.InvariantCulture) + "|" + (int) font.Style + "|" + text;
			lock(textWidths)
			{
				float width = 0;
				if(!textWidths.TryGetValue(key, out width))
				{
					if(measureGraphics == null)
						measureGraphics = Graphics.FromImage(new Bitmap(1, 1));
					width = measureGraphics.MeasureString(text, font, new PointF(0, 0), TextFormat).Width;
					if(textWidths.Count > 20000)
						textWidths.Clear();
					textWidths[key] = width;
				}
				return width;
			}
		}

		#endregion

		#region drawing and events

		/// <summary>
		/// Draws laid-out pieces moved by the offset (the negative scroll position), clipped to the bounds;
		/// the link under the mouse is drawn in its hover colour and underlined.
		/// </summary>
		protected void DrawObjects(Graphics g, Rectangle bounds, ContentObjectCollection objects, Point offset, bool scrolling)
		{
			if(g == null || objects == null || objects.Count == 0)
				return;

			GraphicsState state = g.Save();
			g.SetClip(bounds, CombineMode.Intersect);
			ContentObject hover = _hoverObject;

			foreach(ContentObject obj in objects)
			{
				RectangleF rect = obj.Bounds;
				rect.Offset(offset.X, offset.Y);
				if(!rect.IntersectsWith(bounds))
					continue;

				switch(obj.Type)
				{
					case ContentObjectType.Text:
					case ContentObjectType.Link:
						bool hovered = obj.Type == ContentObjectType.Link && hover != null &&
							(hover == obj || (hover.Source != null && hover.Source == obj.Source));
						Color color = obj.Style.TextColor.IsEmpty ? ForeColor : obj.Style.TextColor;
						if(hovered && !obj.Style.HoverTextColor.IsEmpty)
							color = obj.Style.HoverTextColor;
						bool underline = (obj.Style.FontStyle & FontStyle.Underline) != 0 ||
							(obj.Type == ContentObjectType.Link && (obj.Style.Underlined || hovered));
						DrawText(g, (string) obj.Content, obj.Style, rect, color, underline);
						break;
					case ContentObjectType.Image:
						g.DrawImage((Image) obj.Content, new Rectangle((int) rect.X, (int) rect.Y, (int) rect.Width, (int) rect.Height));
						break;
				}
			}

			g.Restore(state);
		}

		/// <summary>
		/// Draws a text piece; underline and strikeout lines are drawn here rather than by the font, so they
		/// look the same on every GDI+ implementation.
		/// </summary>
		private static void DrawText(Graphics g, string text, ContentObjectStyle style, RectangleF rect, Color color, bool underline)
		{
			bool strikeout = (style.FontStyle & FontStyle.Strikeout) != 0;
			Font font = style.GetFont(style.FontStyle & ~(FontStyle.Underline | FontStyle.Strikeout));
			using(SolidBrush brush = new SolidBrush(color))
				g.DrawString(text, font, brush, rect.Location, TextFormat);

			if(underline || strikeout)
			{
				FontFamily family = font.FontFamily;
				float ascent = font.GetHeight(g) * family.GetCellAscent(font.Style) / family.GetLineSpacing(font.Style);
				using(Pen pen = new Pen(color))
				{
					if(underline)
						g.DrawLine(pen, rect.X, rect.Y + ascent + 1, rect.Right, rect.Y + ascent + 1);
					if(strikeout)
						g.DrawLine(pen, rect.X, rect.Y + ascent * 0.65f, rect.Right, rect.Y + ascent * 0.65f);
				}
			}
		}

		protected void OnContentObjectClicking(ObjectCancelClickEventArgs e)
		{
		}

		protected void OnContentObjectClicked(ObjectClickEventArgs e)
		{
			if(ContentObjectClicked != null)
				ContentObjectClicked(this, e);
		}

		#endregion
	}
}
