using System;
using System.Text;

/// <summary>
/// A text object on a page: one run of characters in one font and size, written as a TJ array at
/// its origin. Where the advance layout gave a character (kerning, letter and word spacing,
/// justification) differs from its advance in the font, the difference becomes a TJ offset. A shape without a font
/// or characters marks a position only (destinations, link areas) and writes nothing.
/// </summary>
internal partial class PdfShape : IDrawable, IRenderable
{
	private const short COLOR = 131;

	/// <summary>
	/// The origin in points.
	/// </summary>
	public float ctc;
	public float ctd;

	private float fontSize;
	private FontInfo fontInfo;
	private PdfFont font;
	private int kind;
	private int x;
	private int y;
	private int width;
	private int height;
	private ObjectList chars;
	private Orientation orientation = Orientation.zn;
	private ColorValue color;

	public PdfShape(float size, FontInfo font, int kind)
	{
		this.fontSize = size;
		this.fontInfo = font;
		this.kind = kind;
	}

	/// <summary>
	/// Sets the origin, in millipoints.
	/// </summary>
	public void _1(int x, int y)
	{
		this.x = x;
		this.y = y;
		this.ctc = x / 1000f;
		this.ctd = y / 1000f;
	}

	/// <summary>
	/// Sets the font resource the text is shown in.
	/// </summary>
	public void _1(PdfFont font)
	{
		this.font = font;
	}

	/// <summary>
	/// Sets the characters (the _1210 entries of the inline), the width of the run in millipoints
	/// and the orientation the text is drawn in; takes the colour and height of the inline.
	/// </summary>
	public void _1(RenderContext rc, int width, ObjectList chars, Orientation orientation, InlineArea inline)
	{
		this.width = width;
		this.chars = chars;
		this.orientation = orientation;
		if (inline != null)
		{
			ApplyStyle(rc, inline);
		}
	}

	/// <summary>
	/// Takes the text colour and the height of an inline.
	/// </summary>
	public void ApplyStyle(RenderContext rc, InlineArea inline)
	{
		_2(rc, inline);
		if (inline != null && inline.area.ao > width)
		{
			width = inline.area.ao;
		}
	}

	/// <summary>
	/// Takes the text colour and the height of a node; a null node changes nothing.
	/// </summary>
	public void _2(RenderContext rc, FlowObject2 node)
	{
		if (node == null)
		{
			return;
		}
		color = node.@get(COLOR).getColor(node);
		height = node.area.aq;
	}

	/// <summary>
	/// Sets the origin from block-progression and inline-progression positions in points.
	/// </summary>
	public void SetPosition(float bp, float ip)
	{
		this.ctc = ip;
		this.ctd = bp;
		this.x = (int)(ip * 1000f);
		this.y = (int)(bp * 1000f);
	}

	/// <summary>
	/// True when nothing would be written.
	/// </summary>
	public bool dyp()
	{
		return font == null || chars == null || chars.Count == 0;
	}

	public PdfFont getFont()
	{
		return font;
	}

	public float GetFontSize()
	{
		return fontSize;
	}

	public FontInfo GetFontInfo()
	{
		return fontInfo;
	}

	public int GetKind()
	{
		return kind;
	}

	/// <summary>
	/// Width and height of the run in millipoints.
	/// </summary>
	public int GetWidth()
	{
		return width;
	}

	public int GetHeight()
	{
		return height;
	}

	public string GetText()
	{
		if (chars == null)
		{
			return "";
		}
		StringBuilder sb = new StringBuilder();
		foreach (_1210 info in chars)
		{
			sb.Append(info.cye);
		}
		return sb.ToString();
	}

	public void writeAsPDF(RenderContext rc, PdfGraphicsWriter pts)
	{
		if (dyp())
		{
			return;
		}
		pts.EnsurePathStarted(rc);
		if (color != null && !color.IsTransparent())
		{
			pts.SetNonStrokingColor(rc, color);
		}
		pts.SetFont(rc, font, fontSize);
		int degrees = (int)orientation;
		if (degrees == 0)
		{
			pts.WritePosition(rc, ctc, ctd);
		}
		else
		{
			pts.WriteRotation(rc, ctc, ctd, degrees);
		}
		bool hex = font.isUnicode();
		FontInfo metrics = font.getFont();
		StringBuilder run = new StringBuilder();
		rc.WriteSpace();
		rc.Write("[");
		// The glyph of a character stands at the start of its box moved by its kerning; whatever the
		// box holds beyond the glyph's own advance (spacing, justification) follows it.
		int remainder = 0;
		foreach (_1210 info in chars)
		{
			int offset = remainder + info.cyg;
			if (offset != 0 && fontSize > 0)
			{
				WriteRun(rc, run, hex);
				pts.WriteNegatedOffset(rc, offset / fontSize);
			}
			font.WriteChar(run, info.cye);
			remainder = info._1() - info.cyg - metrics.getWidthOf(info.cye, fontSize);
		}
		WriteRun(rc, run, hex);
		rc.Write("]");
		pts.WriteEndTextBlock(rc);
	}

	private static void WriteRun(RenderContext rc, StringBuilder run, bool hex)
	{
		if (run.Length == 0)
		{
			return;
		}
		rc.Write(hex ? "<" : "(");
		if (hex)
		{
			rc.Write(run.ToString());
		}
		else
		{
			// literal strings carry single-byte codes, written byte for byte
			string s = run.ToString();
			byte[] bytes = new byte[s.Length];
			for (int i = 0; i < s.Length; i++)
			{
				bytes[i] = (byte)s[i];
			}
			rc.Write(bytes);
		}
		rc.Write(hex ? ">" : ")");
		run.Length = 0;
	}
}
