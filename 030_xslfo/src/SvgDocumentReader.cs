using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

/// <summary>
/// Reads an SVG document and draws it through PdfGraphicsRenderer into a PDF content stream.
/// Covered: the svg element's width, height and viewBox; g, rect, circle, ellipse, line,
/// polyline, polygon and path (M, L, H, V, C, S, Q, T, Z, absolute and relative; arcs are drawn
/// as straight lines to their end point); the transform attribute (matrix, translate, scale,
/// rotate, skewX, skewY); fill, fill-rule, stroke, stroke-width and opacity from attributes or the
/// style attribute, inherited through groups. Text is not drawn, so no fonts are used. Bad numbers or
/// colours raise an SvgException of type SvgInvalidValueErr; a non-SVG root raises
/// SvgWrongTypeErr.
/// </summary>
internal class SvgDocumentReader
{
	private readonly PdfWriter writer;
	private PdfGraphicsRenderer renderer;
	private readonly PdfContentContext context = new PdfContentContext();
	private float width;
	private float height;

	// PdfGraphicsRenderer draws SVG pixels at 0.8 points each.
	private const float PointsPerPixel = 0.8f;

	private class Style
	{
		public Color? Fill = Color.Black;
		public Color? Stroke;
		public float StrokeWidth = 1f;
		public float Opacity = 1f;
		public FillMode FillRule = FillMode.Winding;

		public Style Copy()
		{
			return (Style)MemberwiseClone();
		}
	}

	public SvgDocumentReader(PdfWriter rc)
	{
		writer = rc;
	}

	/// <summary>Draws the SVG text; returns the content stream.</summary>
	public MemoryStream Render(string svgText)
	{
		XmlDocument document = new XmlDocument();
		document.XmlResolver = null;
		document.LoadXml(svgText);
		return Render(document);
	}

	/// <summary>
	/// Draws the SVG file named relative to the base URI; returns null when it cannot be read.
	/// </summary>
	public MemoryStream Render(Uri baseUri, string fileName)
	{
		Uri location = new Uri(baseUri, fileName);
		string path = location.IsFile ? location.LocalPath : null;
		if (path == null || !File.Exists(path))
		{
			return null;
		}
		XmlDocument document = new XmlDocument();
		document.XmlResolver = null;
		document.Load(path);
		return Render(document);
	}

	/// <summary>The fonts the drawing uses; text is not drawn, so the map stays empty.</summary>
	public FontResourceMap GetFontResources()
	{
		return new FontResourceMap();
	}

	/// <summary>Width of the drawing in points.</summary>
	public float GetWidth()
	{
		return width * PointsPerPixel;
	}

	/// <summary>Height of the drawing in points.</summary>
	public float GetHeight()
	{
		return height * PointsPerPixel;
	}

	private MemoryStream Render(XmlDocument document)
	{
		XmlElement root = document.DocumentElement;
		if (root == null || root.LocalName != "svg")
		{
			throw new SharpVectors.Dom.Svg.SvgException(SharpVectors.Dom.Svg.SvgExceptionType.SvgWrongTypeErr, "root element is not svg");
		}
		renderer = new PdfGraphicsRenderer(writer);
		renderer.InitializeStream();
		Matrix transform = new Matrix();
		float[] viewBox = ParseNumbers(root.GetAttribute("viewBox"));
		width = ParseLength(root.GetAttribute("width"), viewBox.Length == 4 ? viewBox[2] : 0f);
		height = ParseLength(root.GetAttribute("height"), viewBox.Length == 4 ? viewBox[3] : 0f);
		if (width > 0 && height > 0)
		{
			renderer.SetViewport(new RectangleF(0f, 0f, width, height));
		}
		if (viewBox.Length == 4 && viewBox[2] > 0 && viewBox[3] > 0)
		{
			transform.Scale(width / viewBox[2], height / viewBox[3]);
			transform.Translate(-viewBox[0], -viewBox[1]);
		}
		DrawChildren(root, transform, ApplyStyle(root, new Style()));
		if (width <= 0 || height <= 0)
		{
			width = renderer.GetWidth();
			height = renderer.GetHeight();
		}
		return renderer.GetContentStream();
	}

	private void DrawChildren(XmlElement parent, Matrix transform, Style style)
	{
		foreach (XmlNode node in parent.ChildNodes)
		{
			XmlElement element = node as XmlElement;
			if (element != null)
			{
				DrawElement(element, transform, style);
			}
		}
	}

	private void DrawElement(XmlElement element, Matrix parentTransform, Style parentStyle)
	{
		if (element.GetAttribute("display") == "none")
		{
			return;
		}
		Matrix transform = parentTransform.Clone();
		string transformText = element.GetAttribute("transform");
		if (transformText.Length > 0)
		{
			transform.Multiply(ParseTransform(transformText), MatrixOrder.Prepend);
		}
		Style style = ApplyStyle(element, parentStyle.Copy());
		GraphicsPath path = null;
		switch (element.LocalName)
		{
			case "g":
			case "svg":
			case "a":
				DrawChildren(element, transform, style);
				return;
			case "rect":
				path = new GraphicsPath();
				float w = Number(element, "width"), h = Number(element, "height");
				if (w > 0 && h > 0)
				{
					path.AddRectangle(new RectangleF(Number(element, "x"), Number(element, "y"), w, h));
				}
				break;
			case "circle":
				path = new GraphicsPath();
				float r = Number(element, "r");
				if (r > 0)
				{
					path.AddEllipse(Number(element, "cx") - r, Number(element, "cy") - r, 2 * r, 2 * r);
				}
				break;
			case "ellipse":
				path = new GraphicsPath();
				float rx = Number(element, "rx"), ry = Number(element, "ry");
				if (rx > 0 && ry > 0)
				{
					path.AddEllipse(Number(element, "cx") - rx, Number(element, "cy") - ry, 2 * rx, 2 * ry);
				}
				break;
			case "line":
				path = new GraphicsPath();
				path.AddLine(Number(element, "x1"), Number(element, "y1"), Number(element, "x2"), Number(element, "y2"));
				style.Fill = null;
				break;
			case "polyline":
			case "polygon":
				path = new GraphicsPath();
				float[] values = ParseNumbers(element.GetAttribute("points"));
				if (values.Length >= 4)
				{
					PointF[] points = new PointF[values.Length / 2];
					for (int i = 0; i < points.Length; i++)
					{
						points[i] = new PointF(values[2 * i], values[2 * i + 1]);
					}
					path.AddLines(points);
					if (element.LocalName == "polygon")
					{
						path.CloseFigure();
					}
				}
				break;
			case "path":
				path = ParsePath(element.GetAttribute("d"));
				break;
			default:
				// text, defs, use, image and other elements are not drawn.
				return;
		}
		if (path == null || path.PointCount == 0)
		{
			return;
		}
		path.Transform(transform);
		path.FillMode = style.FillRule;
		if (style.Fill.HasValue)
		{
			using (SolidBrush brush = new SolidBrush(WithOpacity(style.Fill.Value, style.Opacity)))
			{
				renderer.FillPath(context, brush, path);
			}
		}
		if (style.Stroke.HasValue && style.StrokeWidth > 0)
		{
			float scale = (float)Math.Sqrt(Math.Abs(transform.Elements[0] * transform.Elements[3] - transform.Elements[1] * transform.Elements[2]));
			using (Pen pen = new Pen(WithOpacity(style.Stroke.Value, style.Opacity), style.StrokeWidth * (scale > 0 ? scale : 1f)))
			{
				renderer.DrawPath(context, pen, path);
			}
		}
	}

	private static Color WithOpacity(Color color, float opacity)
	{
		int alpha = (int)Math.Round(color.A * Math.Max(0f, Math.Min(1f, opacity)));
		return Color.FromArgb(alpha, color);
	}

	private Style ApplyStyle(XmlElement element, Style style)
	{
		Dictionary<string, string> values = new Dictionary<string, string>();
		foreach (string name in new string[] { "fill", "fill-rule", "stroke", "stroke-width", "opacity", "fill-opacity" })
		{
			if (element.HasAttribute(name))
			{
				values[name] = element.GetAttribute(name).Trim();
			}
		}
		foreach (string declaration in element.GetAttribute("style").Split(';'))
		{
			int colon = declaration.IndexOf(':');
			if (colon > 0)
			{
				values[declaration.Substring(0, colon).Trim()] = declaration.Substring(colon + 1).Trim();
			}
		}
		string value;
		if (values.TryGetValue("fill", out value))
		{
			style.Fill = ParseColor(value);
		}
		if (values.TryGetValue("fill-rule", out value))
		{
			style.FillRule = value == "evenodd" ? FillMode.Alternate : FillMode.Winding;
		}
		if (values.TryGetValue("stroke", out value))
		{
			style.Stroke = ParseColor(value);
		}
		if (values.TryGetValue("stroke-width", out value))
		{
			style.StrokeWidth = ParseLength(value, 1f);
		}
		if (values.TryGetValue("opacity", out value))
		{
			style.Opacity *= ParseFloat(value);
		}
		if (values.TryGetValue("fill-opacity", out value))
		{
			style.Opacity *= ParseFloat(value);
		}
		return style;
	}

	private static Color? ParseColor(string value)
	{
		if (value.Length == 0 || value == "none" || value == "transparent")
		{
			return null;
		}
		if (value[0] == '#')
		{
			string hex = value.Substring(1);
			if (hex.Length == 3)
			{
				hex = new string(new char[] { hex[0], hex[0], hex[1], hex[1], hex[2], hex[2] });
			}
			int rgb;
			if (hex.Length == 6 && int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
			{
				return Color.FromArgb(255, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
			}
			throw InvalidValue("colour", value);
		}
		Match match = Regex.Match(value, @"^rgb\(\s*([\d.]+)(%?)\s*,\s*([\d.]+)(%?)\s*,\s*([\d.]+)(%?)\s*\)$");
		if (match.Success)
		{
			return Color.FromArgb(255, Channel(match.Groups[1].Value, match.Groups[2].Value), Channel(match.Groups[3].Value, match.Groups[4].Value), Channel(match.Groups[5].Value, match.Groups[6].Value));
		}
		Color named = Color.FromName(value);
		if (named.IsKnownColor)
		{
			return Color.FromArgb(255, named.R, named.G, named.B);
		}
		throw InvalidValue("colour", value);
	}

	private static int Channel(string number, string percent)
	{
		float v = ParseFloat(number);
		if (percent == "%")
		{
			v = v * 255f / 100f;
		}
		return (int)Math.Max(0, Math.Min(255, Math.Round(v)));
	}

	private static SharpVectors.Dom.Svg.SvgException InvalidValue(string what, string value)
	{
		return new SharpVectors.Dom.Svg.SvgException(SharpVectors.Dom.Svg.SvgExceptionType.SvgInvalidValueErr, "invalid " + what + " '" + value + "'");
	}

	private static float ParseFloat(string text)
	{
		float value;
		if (!float.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
		{
			throw InvalidValue("number", text);
		}
		return value;
	}

	/// <summary>A length in SVG pixels; px, pt, pc, mm, cm and in are converted at 96 px per inch.</summary>
	private static float ParseLength(string text, float fallback)
	{
		text = text.Trim();
		if (text.Length == 0 || text.EndsWith("%"))
		{
			return fallback;
		}
		string[] units = { "px", "pt", "pc", "mm", "cm", "in" };
		float[] factors = { 1f, 96f / 72f, 16f, 96f / 25.4f, 96f / 2.54f, 96f };
		for (int i = 0; i < units.Length; i++)
		{
			if (text.EndsWith(units[i]))
			{
				return ParseFloat(text.Substring(0, text.Length - 2)) * factors[i];
			}
		}
		return ParseFloat(text);
	}

	private static float Number(XmlElement element, string name)
	{
		return ParseLength(element.GetAttribute(name), 0f);
	}

	private static float[] ParseNumbers(string text)
	{
		MatchCollection matches = Regex.Matches(text, @"[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?");
		float[] values = new float[matches.Count];
		for (int i = 0; i < values.Length; i++)
		{
			values[i] = ParseFloat(matches[i].Value);
		}
		return values;
	}

	private static Matrix ParseTransform(string text)
	{
		Matrix result = new Matrix();
		foreach (Match match in Regex.Matches(text, @"(\w+)\s*\(([^)]*)\)"))
		{
			float[] a = ParseNumbers(match.Groups[2].Value);
			Matrix step;
			switch (match.Groups[1].Value)
			{
				case "matrix":
					if (a.Length != 6) throw InvalidValue("transform", text);
					step = new Matrix(a[0], a[1], a[2], a[3], a[4], a[5]);
					break;
				case "translate":
					step = new Matrix();
					if (a.Length > 0) step.Translate(a[0], a.Length > 1 ? a[1] : 0f);
					break;
				case "scale":
					step = new Matrix();
					if (a.Length > 0) step.Scale(a[0], a.Length > 1 ? a[1] : a[0]);
					break;
				case "rotate":
					step = new Matrix();
					if (a.Length == 3) step.RotateAt(a[0], new PointF(a[1], a[2]));
					else if (a.Length > 0) step.Rotate(a[0]);
					break;
				case "skewX":
					step = new Matrix(1f, 0f, (float)Math.Tan(a[0] * Math.PI / 180.0), 1f, 0f, 0f);
					break;
				case "skewY":
					step = new Matrix(1f, (float)Math.Tan(a[0] * Math.PI / 180.0), 0f, 1f, 0f, 0f);
					break;
				default:
					throw InvalidValue("transform", text);
			}
			result.Multiply(step, MatrixOrder.Prepend);
		}
		return result;
	}

	/// <summary>Builds a path from SVG path data.</summary>
	private static GraphicsPath ParsePath(string data)
	{
		GraphicsPath path = new GraphicsPath();
		MatchCollection tokens = Regex.Matches(data, @"[MmLlHhVvCcSsQqTtAaZz]|[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?");
		int index = 0;
		char command = 'M';
		PointF current = PointF.Empty, start = PointF.Empty, lastControl = PointF.Empty;
		char lastCommand = ' ';
		Func<float> next = delegate
		{
			if (index >= tokens.Count || char.IsLetter(tokens[index].Value[0]))
			{
				throw InvalidValue("path data", data);
			}
			return ParseFloat(tokens[index++].Value);
		};
		while (index < tokens.Count)
		{
			string token = tokens[index].Value;
			if (char.IsLetter(token[0]))
			{
				command = token[0];
				index++;
				if (command == 'Z' || command == 'z')
				{
					path.CloseFigure();
					current = start;
					lastCommand = 'Z';
					continue;
				}
			}
			bool relative = char.IsLower(command);
			float ox = relative ? current.X : 0f, oy = relative ? current.Y : 0f;
			switch (char.ToUpperInvariant(command))
			{
				case 'M':
					current = new PointF(ox + next(), oy + next());
					path.StartFigure();
					start = current;
					// Further pairs after a moveto are linetos.
					command = relative ? 'l' : 'L';
					break;
				case 'L':
				{
					PointF p = new PointF(ox + next(), oy + next());
					path.AddLine(current, p);
					current = p;
					break;
				}
				case 'H':
				{
					PointF p = new PointF((relative ? current.X : 0f) + next(), current.Y);
					path.AddLine(current, p);
					current = p;
					break;
				}
				case 'V':
				{
					PointF p = new PointF(current.X, (relative ? current.Y : 0f) + next());
					path.AddLine(current, p);
					current = p;
					break;
				}
				case 'C':
				case 'S':
				{
					PointF c1;
					if (char.ToUpperInvariant(command) == 'C')
					{
						c1 = new PointF(ox + next(), oy + next());
					}
					else
					{
						bool reflect = "CcSs".IndexOf(lastCommand) >= 0;
						c1 = reflect ? new PointF(2 * current.X - lastControl.X, 2 * current.Y - lastControl.Y) : current;
					}
					PointF c2 = new PointF(ox + next(), oy + next());
					PointF p = new PointF(ox + next(), oy + next());
					path.AddBezier(current, c1, c2, p);
					lastControl = c2;
					current = p;
					break;
				}
				case 'Q':
				case 'T':
				{
					PointF q;
					if (char.ToUpperInvariant(command) == 'Q')
					{
						q = new PointF(ox + next(), oy + next());
					}
					else
					{
						bool reflect = "QqTt".IndexOf(lastCommand) >= 0;
						q = reflect ? new PointF(2 * current.X - lastControl.X, 2 * current.Y - lastControl.Y) : current;
					}
					PointF p = new PointF(ox + next(), oy + next());
					// A quadratic curve as the equivalent cubic.
					PointF c1 = new PointF(current.X + 2f / 3f * (q.X - current.X), current.Y + 2f / 3f * (q.Y - current.Y));
					PointF c2 = new PointF(p.X + 2f / 3f * (q.X - p.X), p.Y + 2f / 3f * (q.Y - p.Y));
					path.AddBezier(current, c1, c2, p);
					lastControl = q;
					current = p;
					break;
				}
				case 'A':
				{
					next(); next(); next(); next(); next();
					PointF p = new PointF(ox + next(), oy + next());
					path.AddLine(current, p);
					current = p;
					break;
				}
			}
			lastCommand = command;
		}
		return path;
	}
}
