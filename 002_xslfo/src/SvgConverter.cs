using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Xml;
using torbera.logging;

/// <summary>
/// Converts the SVG of an fo:instream-foreign-object into a vector image (SvgImage), drawn as a
/// form XObject. A subset of SVG is drawn: the shapes (rect, circle, ellipse, line, polyline,
/// polygon, path), groups and nested svg elements, transforms, viewBox, and fill and stroke with
/// plain colours. Text, images, gradients, patterns, clipping, markers and opacity are left out.
/// The content is in points with the y axis pointing down from the top of the image; px are 1/96
/// inch unless the element gives a resolution.
/// </summary>
internal partial class SvgConverter
{
	private StringBuilder content = new StringBuilder();
	private float pxToPt = 0.75f;
	private bool warnedText = false;

	public static ImageSource Convert(RenderContext rc, string id, string svg, int dpi)
	{
		try
		{
			return new SvgConverter().Run(id, svg, dpi);
		}
		catch (Exception e)
		{
			Logger.getLogger().warning("cannot draw the SVG of instream-foreign-object '" + id + "': " + e.Message);
			return null;
		}
	}

	private ImageSource Run(string id, string svg, int dpi)
	{
		if (svg == null)
		{
			return null;
		}
		if (dpi > 0)
		{
			pxToPt = 72f / dpi;
		}
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(svg);
		XmlElement root = doc.DocumentElement;
		if (root == null || root.LocalName != "svg")
		{
			return null;
		}
		float[] viewBox = ParseNumbers(root.GetAttribute("viewBox"));
		float width = Length(root.GetAttribute("width"), viewBox.Length == 4 ? viewBox[2] * pxToPt : 100 * pxToPt, viewBox.Length == 4 ? viewBox[2] * pxToPt : 0);
		float height = Length(root.GetAttribute("height"), viewBox.Length == 4 ? viewBox[3] * pxToPt : 100 * pxToPt, viewBox.Length == 4 ? viewBox[3] * pxToPt : 0);
		// the form's origin is the top left corner of the image, y down (see SvgImage)
		content.Append("1 0 0 -1 0 1 cm\n");
		Style style = new Style();
		DrawSvg(root, style, width, height, viewBox, true);
		SvgImage image = new SvgImage(Formats._1(content.ToString()));
		image.SetIntrinsicSize((int)(width * 1000), (int)(height * 1000));
		return image;
	}

	/// <summary>
	/// An svg element: its viewBox mapped onto its width and height (uniform scale, centred, as
	/// preserveAspectRatio xMidYMid meet), then its children.
	/// </summary>
	private void DrawSvg(XmlElement e, Style parent, float width, float height, float[] viewBox, bool outer)
	{
		Style style = parent.Derive(e);
		if (style.hidden)
		{
			return;
		}
		content.Append("q\n");
		if (!outer)
		{
			Cm(1, 0, 0, 1, Length(e.GetAttribute("x"), 0, 0) / pxToPt, Length(e.GetAttribute("y"), 0, 0) / pxToPt);
		}
		if (viewBox.Length == 4 && viewBox[2] > 0 && viewBox[3] > 0)
		{
			float sx = width / viewBox[2];
			float sy = height / viewBox[3];
			string aspect = e.GetAttribute("preserveAspectRatio");
			if (aspect == null || aspect.Trim() != "none")
			{
				float s = Math.Min(sx, sy);
				Cm(1, 0, 0, 1, (width - viewBox[2] * s) / 2, (height - viewBox[3] * s) / 2);
				sx = sy = s;
			}
			Cm(sx, 0, 0, sy, -viewBox[0] * sx, -viewBox[1] * sy);
		}
		else if (outer)
		{
			// user units are px
			Cm(pxToPt, 0, 0, pxToPt, 0, 0);
		}
		DrawChildren(e, style);
		content.Append("Q\n");
	}

	private void DrawChildren(XmlElement e, Style style)
	{
		foreach (XmlNode n in e.ChildNodes)
		{
			XmlElement child = n as XmlElement;
			if (child != null)
			{
				Draw(child, style);
			}
		}
	}

	private void Draw(XmlElement e, Style parent)
	{
		string name = e.LocalName;
		if (name == "defs" || name == "title" || name == "desc" || name == "metadata" || name == "style"
			|| name == "clipPath" || name == "mask" || name == "linearGradient" || name == "radialGradient"
			|| name == "pattern" || name == "marker" || name == "symbol")
		{
			return;
		}
		if (name == "svg")
		{
			float[] viewBox = ParseNumbers(e.GetAttribute("viewBox"));
			float w = Length(e.GetAttribute("width"), viewBox.Length == 4 ? viewBox[2] : 100, 0);
			float h = Length(e.GetAttribute("height"), viewBox.Length == 4 ? viewBox[3] : 100, 0);
			DrawSvg(e, parent, w / pxToPt, h / pxToPt, viewBox, false);
			return;
		}
		if (name == "text" || name == "image" || name == "use" || name == "foreignObject")
		{
			if (!warnedText)
			{
				Logger.getLogger().warning("SVG element '" + name + "' is not drawn");
				warnedText = true;
			}
			return;
		}
		Style style = parent.Derive(e);
		if (style.hidden)
		{
			return;
		}
		content.Append("q\n");
		Transform(e.GetAttribute("transform"));
		if (name == "g" || name == "a" || name == "switch")
		{
			DrawChildren(e, style);
		}
		else
		{
			StringBuilder path = new StringBuilder();
			bool closed = Shape(e, name, path);
			if (path.Length > 0)
			{
				Paint(path, style, closed);
			}
		}
		content.Append("Q\n");
	}

	/// <summary>
	/// The path of a shape element; returns whether it is closed (lines and polylines are not
	/// filled).
	/// </summary>
	private bool Shape(XmlElement e, string name, StringBuilder p)
	{
		switch (name)
		{
			case "rect":
			{
				float x = Num(e, "x"), y = Num(e, "y"), w = Num(e, "width"), h = Num(e, "height");
				if (w <= 0 || h <= 0)
				{
					return true;
				}
				float rx = Num(e, "rx"), ry = Num(e, "ry");
				if (rx <= 0 && ry > 0) rx = ry;
				if (ry <= 0 && rx > 0) ry = rx;
				rx = Math.Min(rx, w / 2);
				ry = Math.Min(ry, h / 2);
				if (rx <= 0)
				{
					p.Append(F(x)).Append(' ').Append(F(y)).Append(' ').Append(F(w)).Append(' ').Append(F(h)).Append(" re\n");
					return true;
				}
				float kx = rx * Kappa, ky = ry * Kappa;
				MoveTo(p, x + rx, y);
				LineTo(p, x + w - rx, y);
				CurveTo(p, x + w - rx + kx, y, x + w, y + ry - ky, x + w, y + ry);
				LineTo(p, x + w, y + h - ry);
				CurveTo(p, x + w, y + h - ry + ky, x + w - rx + kx, y + h, x + w - rx, y + h);
				LineTo(p, x + rx, y + h);
				CurveTo(p, x + rx - kx, y + h, x, y + h - ry + ky, x, y + h - ry);
				LineTo(p, x, y + ry);
				CurveTo(p, x, y + ry - ky, x + rx - kx, y, x + rx, y);
				p.Append("h\n");
				return true;
			}
			case "circle":
			{
				float r = Num(e, "r");
				Ellipse(p, Num(e, "cx"), Num(e, "cy"), r, r);
				return true;
			}
			case "ellipse":
				Ellipse(p, Num(e, "cx"), Num(e, "cy"), Num(e, "rx"), Num(e, "ry"));
				return true;
			case "line":
				MoveTo(p, Num(e, "x1"), Num(e, "y1"));
				LineTo(p, Num(e, "x2"), Num(e, "y2"));
				return false;
			case "polyline":
			case "polygon":
			{
				float[] pts = ParseNumbers(e.GetAttribute("points"));
				for (int i = 0; i + 1 < pts.Length; i += 2)
				{
					if (i == 0) MoveTo(p, pts[i], pts[i + 1]);
					else LineTo(p, pts[i], pts[i + 1]);
				}
				if (name == "polygon" && pts.Length >= 4)
				{
					p.Append("h\n");
					return true;
				}
				return false;
			}
			case "path":
				new PathParser(e.GetAttribute("d"), p).Parse();
				return true;
		}
		return true;
	}

	private const float Kappa = 0.5522848f;

	private static void Ellipse(StringBuilder p, float cx, float cy, float rx, float ry)
	{
		if (rx <= 0 || ry <= 0)
		{
			return;
		}
		float kx = rx * Kappa, ky = ry * Kappa;
		MoveTo(p, cx + rx, cy);
		CurveTo(p, cx + rx, cy + ky, cx + kx, cy + ry, cx, cy + ry);
		CurveTo(p, cx - kx, cy + ry, cx - rx, cy + ky, cx - rx, cy);
		CurveTo(p, cx - rx, cy - ky, cx - kx, cy - ry, cx, cy - ry);
		CurveTo(p, cx + kx, cy - ry, cx + rx, cy - ky, cx + rx, cy);
		p.Append("h\n");
	}

	private void Paint(StringBuilder path, Style style, bool closed)
	{
		bool fill = closed && style.fill != null;
		bool stroke = style.stroke != null && style.strokeWidth > 0;
		if (!fill && !stroke)
		{
			return;
		}
		if (fill)
		{
			content.Append(Colour(style.fill)).Append(" rg\n");
		}
		if (stroke)
		{
			content.Append(Colour(style.stroke)).Append(" RG\n");
			content.Append(F(style.strokeWidth)).Append(" w\n");
			content.Append(style.lineCap).Append(" J ").Append(style.lineJoin).Append(" j\n");
		}
		content.Append(path);
		if (fill && stroke)
		{
			content.Append(style.evenOdd ? "B*\n" : "B\n");
		}
		else if (fill)
		{
			content.Append(style.evenOdd ? "f*\n" : "f\n");
		}
		else
		{
			content.Append("S\n");
		}
	}

	private static string Colour(float[] c)
	{
		return F(c[0]) + " " + F(c[1]) + " " + F(c[2]);
	}

	private void Cm(float a, float b, float c, float d, float e, float f)
	{
		content.Append(F(a)).Append(' ').Append(F(b)).Append(' ').Append(F(c)).Append(' ').Append(F(d)).Append(' ')
			.Append(F(e)).Append(' ').Append(F(f)).Append(" cm\n");
	}

	/// <summary>
	/// The transform attribute: a list of matrix, translate, scale, rotate, skewX and skewY.
	/// </summary>
	private void Transform(string t)
	{
		if (t == null || t.Trim().Length == 0)
		{
			return;
		}
		int pos = 0;
		while (pos < t.Length)
		{
			int open = t.IndexOf('(', pos);
			if (open < 0)
			{
				break;
			}
			int close = t.IndexOf(')', open);
			if (close < 0)
			{
				break;
			}
			string name = t.Substring(pos, open - pos).Trim(' ', ',', '\t', '\n', '\r');
			float[] a = ParseNumbers(t.Substring(open + 1, close - open - 1));
			pos = close + 1;
			switch (name)
			{
				case "matrix":
					if (a.Length == 6) Cm(a[0], a[1], a[2], a[3], a[4], a[5]);
					break;
				case "translate":
					if (a.Length >= 1) Cm(1, 0, 0, 1, a[0], a.Length > 1 ? a[1] : 0);
					break;
				case "scale":
					if (a.Length >= 1) Cm(a[0], 0, 0, a.Length > 1 ? a[1] : a[0], 0, 0);
					break;
				case "rotate":
					if (a.Length >= 1)
					{
						double r = a[0] * Math.PI / 180;
						float cos = (float)Math.Cos(r), sin = (float)Math.Sin(r);
						if (a.Length >= 3) Cm(1, 0, 0, 1, a[1], a[2]);
						Cm(cos, sin, -sin, cos, 0, 0);
						if (a.Length >= 3) Cm(1, 0, 0, 1, -a[1], -a[2]);
					}
					break;
				case "skewX":
					if (a.Length >= 1) Cm(1, 0, (float)Math.Tan(a[0] * Math.PI / 180), 1, 0, 0);
					break;
				case "skewY":
					if (a.Length >= 1) Cm(1, (float)Math.Tan(a[0] * Math.PI / 180), 0, 1, 0, 0);
					break;
			}
		}
	}

	private float Num(XmlElement e, string attr)
	{
		return Length(e.GetAttribute(attr), 0, 0) / pxToPt;
	}

	/// <summary>
	/// A length in points: px (or none), pt, pc, mm, cm, in, em (12pt) or % of the reference.
	/// </summary>
	private float Length(string s, float fallback, float reference)
	{
		if (s == null)
		{
			return fallback;
		}
		s = s.Trim();
		if (s.Length == 0)
		{
			return fallback;
		}
		int end = s.Length;
		while (end > 0 && (char.IsLetter(s[end - 1]) || s[end - 1] == '%'))
		{
			end--;
		}
		float v;
		if (!float.TryParse(s.Substring(0, end), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
		{
			return fallback;
		}
		switch (s.Substring(end))
		{
			case "pt": return v;
			case "pc": return v * 12;
			case "mm": return v * 72 / 25.4f;
			case "cm": return v * 72 / 2.54f;
			case "in": return v * 72;
			case "em": return v * 12;
			case "%": return v * reference / 100;
			default: return v * pxToPt;
		}
	}

	private static float[] ParseNumbers(string s)
	{
		ArrayList list = new ArrayList();
		if (s != null)
		{
			NumberScanner scanner = new NumberScanner(s);
			float v;
			while (scanner.Next(out v))
			{
				list.Add(v);
			}
		}
		return (float[])list.ToArray(typeof(float));
	}

	private static string F(float v)
	{
		if (Math.Abs(v) < 0.00005f)
		{
			return "0";
		}
		return Math.Round(v, 4).ToString("0.####", CultureInfo.InvariantCulture);
	}

	private static void MoveTo(StringBuilder p, float x, float y)
	{
		p.Append(F(x)).Append(' ').Append(F(y)).Append(" m\n");
	}

	private static void LineTo(StringBuilder p, float x, float y)
	{
		p.Append(F(x)).Append(' ').Append(F(y)).Append(" l\n");
	}

	private static void CurveTo(StringBuilder p, float x1, float y1, float x2, float y2, float x, float y)
	{
		p.Append(F(x1)).Append(' ').Append(F(y1)).Append(' ').Append(F(x2)).Append(' ').Append(F(y2)).Append(' ')
			.Append(F(x)).Append(' ').Append(F(y)).Append(" c\n");
	}

	/// <summary>
	/// Reads numbers separated by spaces or commas, also written together as in "1-2.5.5".
	/// </summary>
	private class NumberScanner
	{
		private string s;
		public int pos;

		public NumberScanner(string s)
		{
			this.s = s;
		}

		public bool AtNumber()
		{
			SkipSeparators();
			return pos < s.Length && (char.IsDigit(s[pos]) || s[pos] == '-' || s[pos] == '+' || s[pos] == '.');
		}

		public void SkipSeparators()
		{
			while (pos < s.Length && (char.IsWhiteSpace(s[pos]) || s[pos] == ','))
			{
				pos++;
			}
		}

		public bool Next(out float v)
		{
			v = 0;
			if (!AtNumber())
			{
				return false;
			}
			int start = pos;
			if (s[pos] == '-' || s[pos] == '+') pos++;
			bool dot = false;
			while (pos < s.Length && (char.IsDigit(s[pos]) || (s[pos] == '.' && !dot)))
			{
				if (s[pos] == '.') dot = true;
				pos++;
			}
			if (pos < s.Length && (s[pos] == 'e' || s[pos] == 'E'))
			{
				int mark = pos;
				pos++;
				if (pos < s.Length && (s[pos] == '-' || s[pos] == '+')) pos++;
				if (pos < s.Length && char.IsDigit(s[pos]))
				{
					while (pos < s.Length && char.IsDigit(s[pos])) pos++;
				}
				else
				{
					pos = mark;
				}
			}
			return float.TryParse(s.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out v);
		}

		/// <summary>
		/// A flag of an arc: a single 0 or 1, which may stand right before the next number.
		/// </summary>
		public bool NextFlag(out float v)
		{
			SkipSeparators();
			v = 0;
			if (pos < s.Length && (s[pos] == '0' || s[pos] == '1'))
			{
				v = s[pos] - '0';
				pos++;
				return true;
			}
			return false;
		}

		public char NextCommand()
		{
			SkipSeparators();
			if (pos < s.Length && char.IsLetter(s[pos]) && s[pos] != 'e' && s[pos] != 'E')
			{
				return s[pos++];
			}
			return '\0';
		}

		public bool AtEnd()
		{
			SkipSeparators();
			return pos >= s.Length;
		}
	}

	/// <summary>
	/// The path data of a path element, to PDF path operators.
	/// </summary>
	private class PathParser
	{
		private NumberScanner scanner;
		private StringBuilder p;
		private float x, y, startX, startY, lastCx, lastCy;
		private char lastCommand;

		public PathParser(string d, StringBuilder p)
		{
			this.scanner = new NumberScanner(d == null ? "" : d);
			this.p = p;
		}

		private float N()
		{
			float v;
			if (!scanner.Next(out v))
			{
				throw new FormatException("bad path data");
			}
			return v;
		}

		public void Parse()
		{
			char command = '\0';
			while (!scanner.AtEnd())
			{
				char c = scanner.NextCommand();
				if (c != '\0')
				{
					command = c;
				}
				else if (command == '\0' || !scanner.AtNumber())
				{
					return;
				}
				else if (command == 'M')
				{
					command = 'L';
				}
				else if (command == 'm')
				{
					command = 'l';
				}
				Segment(command);
				lastCommand = command;
				if (command == 'Z' || command == 'z')
				{
					command = '\0';
				}
			}
		}

		private void Segment(char c)
		{
			bool rel = char.IsLower(c);
			float ox = rel ? x : 0, oy = rel ? y : 0;
			switch (char.ToUpper(c))
			{
				case 'M':
					x = ox + N(); y = oy + N();
					startX = x; startY = y;
					MoveTo(p, x, y);
					lastCx = x; lastCy = y;
					break;
				case 'L':
					x = ox + N(); y = oy + N();
					LineTo(p, x, y);
					lastCx = x; lastCy = y;
					break;
				case 'H':
					x = ox + N();
					LineTo(p, x, y);
					lastCx = x; lastCy = y;
					break;
				case 'V':
					y = oy + N();
					LineTo(p, x, y);
					lastCx = x; lastCy = y;
					break;
				case 'C':
				{
					float x1 = ox + N(), y1 = oy + N(), x2 = ox + N(), y2 = oy + N();
					x = ox + N(); y = oy + N();
					CurveTo(p, x1, y1, x2, y2, x, y);
					lastCx = x2; lastCy = y2;
					break;
				}
				case 'S':
				{
					float x1 = x, y1 = y;
					char last = char.ToUpper(lastCommand);
					if (last == 'C' || last == 'S')
					{
						x1 = 2 * x - lastCx; y1 = 2 * y - lastCy;
					}
					float x2 = ox + N(), y2 = oy + N();
					x = ox + N(); y = oy + N();
					CurveTo(p, x1, y1, x2, y2, x, y);
					lastCx = x2; lastCy = y2;
					break;
				}
				case 'Q':
				{
					float qx = ox + N(), qy = oy + N();
					float ex = ox + N(), ey = oy + N();
					Quad(qx, qy, ex, ey);
					break;
				}
				case 'T':
				{
					float qx = x, qy = y;
					char last = char.ToUpper(lastCommand);
					if (last == 'Q' || last == 'T')
					{
						qx = 2 * x - lastCx; qy = 2 * y - lastCy;
					}
					float ex = ox + N(), ey = oy + N();
					Quad(qx, qy, ex, ey);
					break;
				}
				case 'A':
				{
					float rx = N(), ry = N(), angle = N(), large, sweep;
					if (!scanner.NextFlag(out large) || !scanner.NextFlag(out sweep))
					{
						throw new FormatException("bad arc flags");
					}
					float ex = ox + N(), ey = oy + N();
					Arc(rx, ry, angle, large != 0, sweep != 0, ex, ey);
					x = ex; y = ey;
					lastCx = x; lastCy = y;
					break;
				}
				case 'Z':
					p.Append("h\n");
					x = startX; y = startY;
					lastCx = x; lastCy = y;
					break;
				default:
					throw new FormatException("unknown path command " + c);
			}
		}

		private void Quad(float qx, float qy, float ex, float ey)
		{
			CurveTo(p, x + 2f / 3 * (qx - x), y + 2f / 3 * (qy - y), ex + 2f / 3 * (qx - ex), ey + 2f / 3 * (qy - ey), ex, ey);
			x = ex; y = ey;
			lastCx = qx; lastCy = qy;
		}

		/// <summary>
		/// An elliptical arc (SVG endpoint form) as cubic Bézier curves of at most 90 degrees.
		/// </summary>
		private void Arc(float rx, float ry, float angle, bool large, bool sweep, float ex, float ey)
		{
			if (rx == 0 || ry == 0)
			{
				LineTo(p, ex, ey);
				return;
			}
			if (ex == x && ey == y)
			{
				return;
			}
			rx = Math.Abs(rx);
			ry = Math.Abs(ry);
			double phi = angle * Math.PI / 180;
			double cos = Math.Cos(phi), sin = Math.Sin(phi);
			double dx = (x - ex) / 2, dy = (y - ey) / 2;
			double x1 = cos * dx + sin * dy, y1 = -sin * dx + cos * dy;
			double lambda = (x1 * x1) / (rx * rx) + (y1 * y1) / (ry * ry);
			if (lambda > 1)
			{
				rx = (float)(rx * Math.Sqrt(lambda));
				ry = (float)(ry * Math.Sqrt(lambda));
			}
			double num = rx * rx * ry * ry - rx * rx * y1 * y1 - ry * ry * x1 * x1;
			double den = rx * rx * y1 * y1 + ry * ry * x1 * x1;
			double coef = den == 0 ? 0 : Math.Sqrt(Math.Max(0, num / den));
			if (large == sweep)
			{
				coef = -coef;
			}
			double cx1 = coef * rx * y1 / ry, cy1 = -coef * ry * x1 / rx;
			double cx = cos * cx1 - sin * cy1 + (x + ex) / 2;
			double cy = sin * cx1 + cos * cy1 + (y + ey) / 2;
			double theta1 = Math.Atan2((y1 - cy1) / ry, (x1 - cx1) / rx);
			double theta2 = Math.Atan2((-y1 - cy1) / ry, (-x1 - cx1) / rx);
			double delta = theta2 - theta1;
			if (sweep && delta < 0) delta += 2 * Math.PI;
			else if (!sweep && delta > 0) delta -= 2 * Math.PI;
			int segments = (int)Math.Ceiling(Math.Abs(delta) / (Math.PI / 2) - 1e-7);
			if (segments < 1) segments = 1;
			double step = delta / segments;
			double t = 4.0 / 3.0 * Math.Tan(step / 4);
			double a = theta1;
			for (int i = 0; i < segments; i++)
			{
				double ca = Math.Cos(a), sa = Math.Sin(a), cb = Math.Cos(a + step), sb = Math.Sin(a + step);
				double p1x = ca - t * sa, p1y = sa + t * ca;
				double p2x = cb + t * sb, p2y = sb - t * cb;
				CurveTo(p,
					(float)(cx + rx * p1x * cos - ry * p1y * sin), (float)(cy + rx * p1x * sin + ry * p1y * cos),
					(float)(cx + rx * p2x * cos - ry * p2y * sin), (float)(cy + rx * p2x * sin + ry * p2y * cos),
					(float)(cx + rx * cb * cos - ry * sb * sin), (float)(cy + rx * cb * sin + ry * sb * cos));
				a += step;
			}
		}
	}

	/// <summary>
	/// The inherited painting properties of an element.
	/// </summary>
	private class Style
	{
		public float[] fill = new float[] { 0, 0, 0 };
		public float[] stroke = null;
		public float strokeWidth = 1;
		public bool evenOdd = false;
		public int lineCap = 0;
		public int lineJoin = 0;
		public bool hidden = false;

		public Style Derive(XmlElement e)
		{
			Style s = (Style)MemberwiseClone();
			s.hidden = false;
			Hashtable values = new Hashtable();
			foreach (string name in new string[] { "fill", "stroke", "stroke-width", "fill-rule", "stroke-linecap", "stroke-linejoin", "display", "visibility" })
			{
				if (e.HasAttribute(name))
				{
					values[name] = e.GetAttribute(name);
				}
			}
			string style = e.GetAttribute("style");
			if (style != null)
			{
				foreach (string decl in style.Split(';'))
				{
					int colon = decl.IndexOf(':');
					if (colon > 0)
					{
						values[decl.Substring(0, colon).Trim()] = decl.Substring(colon + 1).Trim();
					}
				}
			}
			foreach (DictionaryEntry v in values)
			{
				string value = ((string)v.Value).Trim();
				switch ((string)v.Key)
				{
					case "fill": if (value != "inherit") s.fill = ParseColour(value, s.fill); break;
					case "stroke": if (value != "inherit") s.stroke = ParseColour(value, s.stroke); break;
					case "stroke-width":
						float w;
						string number = value.EndsWith("px") ? value.Substring(0, value.Length - 2) : value;
						if (float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out w)) s.strokeWidth = w;
						break;
					case "fill-rule": s.evenOdd = value == "evenodd"; break;
					case "stroke-linecap": s.lineCap = value == "round" ? 1 : value == "square" ? 2 : 0; break;
					case "stroke-linejoin": s.lineJoin = value == "round" ? 1 : value == "bevel" ? 2 : 0; break;
					case "display": if (value == "none") s.hidden = true; break;
					case "visibility": if (value == "hidden" || value == "collapse") s.hidden = true; break;
				}
			}
			return s;
		}
	}

	/// <summary>
	/// An SVG colour as RGB from 0 to 1; null for none. Colours not understood (gradients,
	/// patterns, unknown names) keep the current value.
	/// </summary>
	private static float[] ParseColour(string v, float[] current)
	{
		v = v.Trim().ToLowerInvariant();
		if (v == "none" || v == "transparent")
		{
			return null;
		}
		if (v == "currentcolor")
		{
			return new float[] { 0, 0, 0 };
		}
		if (v.StartsWith("#"))
		{
			string h = v.Substring(1);
			if (h.Length == 3)
			{
				h = new string(new char[] { h[0], h[0], h[1], h[1], h[2], h[2] });
			}
			int rgb;
			if (h.Length == 6 && int.TryParse(h, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
			{
				return new float[] { ((rgb >> 16) & 255) / 255f, ((rgb >> 8) & 255) / 255f, (rgb & 255) / 255f };
			}
			return current;
		}
		if (v.StartsWith("rgb(") && v.EndsWith(")"))
		{
			string[] parts = v.Substring(4, v.Length - 5).Split(',');
			if (parts.Length == 3)
			{
				float[] c = new float[3];
				for (int i = 0; i < 3; i++)
				{
					string part = parts[i].Trim();
					bool percent = part.EndsWith("%");
					float n;
					float.TryParse(percent ? part.Substring(0, part.Length - 1) : part, NumberStyles.Float, CultureInfo.InvariantCulture, out n);
					c[i] = Math.Max(0, Math.Min(1, percent ? n / 100 : n / 255));
				}
				return c;
			}
			return current;
		}
		object named = namedColours[v];
		if (named != null)
		{
			int rgb = (int)named;
			return new float[] { ((rgb >> 16) & 255) / 255f, ((rgb >> 8) & 255) / 255f, (rgb & 255) / 255f };
		}
		return current;
	}

	private static Hashtable namedColours = new Hashtable();

	static SvgConverter()
	{
		string[] names = { "black", "silver", "gray", "grey", "white", "maroon", "red", "purple", "fuchsia", "magenta", "green", "lime", "olive",
			"yellow", "navy", "blue", "teal", "aqua", "cyan", "orange", "pink", "brown", "gold", "lightgray", "lightgrey", "darkgray",
			"darkgrey", "darkblue", "darkred", "darkgreen", "lightblue", "lightgreen", "steelblue", "skyblue", "indigo", "violet" };
		int[] values = { 0x000000, 0xc0c0c0, 0x808080, 0x808080, 0xffffff, 0x800000, 0xff0000, 0x800080, 0xff00ff, 0xff00ff, 0x008000, 0x00ff00, 0x808000,
			0xffff00, 0x000080, 0x0000ff, 0x008080, 0x00ffff, 0x00ffff, 0xffa500, 0xffc0cb, 0xa52a2a, 0xffd700, 0xd3d3d3, 0xd3d3d3, 0xa9a9a9,
			0xa9a9a9, 0x00008b, 0x8b0000, 0x006400, 0xadd8e6, 0x90ee90, 0x4682b4, 0x87ceeb, 0x4b0082, 0xee82ee };
		for (int i = 0; i < names.Length; i++)
		{
			namedColours[names[i]] = values[i];
		}
	}
}
