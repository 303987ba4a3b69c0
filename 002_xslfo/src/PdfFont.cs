using System;
using System.Collections;
using System.IO;
using System.Text;

/// <summary>
/// A font resource of the PDF file. A built-in font is a Type1 font in WinAnsiEncoding (Symbol and
/// ZapfDingbats keep their own encoding). A TrueType font is a Type0 font with Identity-H encoding:
/// text is written as glyph indexes, its CIDFontType2 descendant carries the widths (W) and the
/// font file (FontFile2), and a ToUnicode map makes the text extractable. With SubsetFonts the
/// TrueType fonts are written at the end of the document (WriteDeferred) and hold only the glyphs
/// the document used; otherwise each is written whole after the first page that uses it.
/// </summary>
internal partial class PdfFont : PdfObjectBase, IPdfResource
{
	/// <summary>
	/// Embed subsets of the TrueType fonts (PdfFile.endPDFFile calls WriteDeferred at the end).
	/// </summary>
	public static bool SubsetFonts = true;

	private FontInfo font;
	private PdfName resourceName;
	private bool writtenToFile = false;
	/// <summary>
	/// The glyphs written with this font: glyph index -> the character shown with it.
	/// </summary>
	private Hashtable usedGlyphs = new Hashtable();

	public PdfFont(FontInfo font, string name)
		: base(0)
	{
		this.font = font;
		this.resourceName = new PdfName(name);
	}

	/// <summary>
	/// The font of a FontInfo, named by its unique name.
	/// </summary>
	public static PdfFont Create(FontInfo font, int index)
	{
		string name = null;
		if (font is FontMetricsBase)
		{
			name = ((FontMetricsBase)font).getUniqueName();
		}
		if (name == null)
		{
			name = "F" + index;
		}
		return new PdfFont(font, name);
	}

	/// <summary>
	/// The resource name as it is written before Tf, e.g. "/Helv".
	/// </summary>
	public string getUniqueName()
	{
		return "/" + resourceName.GetValue();
	}

	public PdfName GetResourceName()
	{
		return resourceName;
	}

	public FontInfo getFont()
	{
		return font;
	}

	public bool isUnicode()
	{
		return font.isUnicode() && font is FontMetricsSource;
	}

	/// <summary>
	/// Writes one character as it is shown by this font: a glyph index in hex for TrueType fonts,
	/// else a byte of a literal string (without the brackets).
	/// </summary>
	public void WriteChar(StringBuilder sb, char c)
	{
		if (isUnicode())
		{
			int glyph = ((FontMetricsSource)font).getGlyphIndex(c);
			if (!usedGlyphs.ContainsKey(glyph))
			{
				usedGlyphs[glyph] = (int)c;
			}
			sb.Append(glyph.ToString("X4"));
			return;
		}
		int code = c;
		if (code > 255)
		{
			code = '?';
		}
		if (code == '(' || code == ')' || code == '\\')
		{
			sb.Append('\\').Append((char)code);
		}
		else if (code < 32 || code > 126)
		{
			sb.Append('\\').Append(Convert.ToString(code, 8).PadLeft(3, '0'));
		}
		else
		{
			sb.Append((char)code);
		}
	}

	/// <summary>
	/// A TrueType font to be subset counts as written until the end of the document.
	/// </summary>
	public bool hasBeenWrittenToFile()
	{
		return writtenToFile || (SubsetFonts && isUnicode());
	}

	/// <summary>
	/// Writes the fonts kept for the end of the document (the TrueType subsets): adds their objects
	/// to objs.
	/// </summary>
	public static void WriteDeferred(RenderContext rc, ObjectList objs)
	{
		PdfPageWriter writer = rc as PdfPageWriter;
		if (writer == null)
		{
			return;
		}
		ArrayList fonts = new ArrayList();
		foreach (DictionaryEntry entry in writer._1())
		{
			PdfFont pf = entry.Value as PdfFont;
			if (pf != null && !pf.writtenToFile)
			{
				fonts.Add(pf);
			}
		}
		foreach (PdfFont pf in fonts)
		{
			objs.AddRange(pf.getRenderedObjects(rc));
			pf.writtenToFile = true;
			pf.freeSpace();
		}
	}

	public void setWrittenToFile(bool b)
	{
		writtenToFile = b;
	}

	public override ObjectList getRenderedObjects(RenderContext rc)
	{
		ObjectList list = new ObjectList();
		if (!isUnicode())
		{
			addEntry(PdfNames.Type, PdfNames.Font);
			addEntry(PdfNames.Subtype, PdfNames.Type1);
			addEntry(PdfNames.BaseFont, new PdfName(font.getBaseFont()));
			string baseFont = font.getBaseFont();
			if (!"Symbol".Equals(baseFont) && !"ZapfDingbats".Equals(baseFont))
			{
				addEntry(PdfNames.Encoding, PdfNames.WinAnsiEncoding);
			}
			list.Add(new RenderedObjectEntry(rc, this));
			return list;
		}

		FontMetricsSource metrics = (FontMetricsSource)font;
		FontFile file = ((FontBase2)metrics).getFontFile();
		byte[] fontBytes = null;
		ICollection glyphs = null;
		string prefix = "";
		if (SubsetFonts)
		{
			fontBytes = file.CreateSubset(usedGlyphs.Keys);
			if (fontBytes != null)
			{
				glyphs = usedGlyphs.Keys;
				prefix = SubsetTag() + "+";
			}
		}
		if (fontBytes == null)
		{
			fontBytes = file.GetData();
		}
		PdfName baseName = new PdfName(prefix + metrics.getBaseFont());

		FontStream fontFile = new FontStream(fontBytes);
		fontFile.addEntry(PdfNames.Length1, new PdfNumber(fontBytes.Length));

		IPdfDocumentObject descriptor = new IPdfDocumentObject();
		descriptor.addEntry(PdfNames.Type, PdfNames.FontDescriptor);
		descriptor.addEntry(PdfNames.FontName, baseName);
		int flags = 32;
		if (file.isFixedPitch())
		{
			flags |= 1;
		}
		if (file.getItalicAngle() != 0 || file.isItalic())
		{
			flags |= 64;
		}
		descriptor.addEntry(PdfNames.Flags, new PdfNumber(flags));
		PdfArray bbox = new PdfArray();
		foreach (int v in file.getBoundingBox())
		{
			bbox.Add(new PdfNumber(file.dmx(v)));
		}
		descriptor.addEntry(PdfNames.FontBBox, bbox);
		descriptor.addEntry(PdfNames.ItalicAngle, new PdfNumber(file.getItalicAngle()));
		descriptor.addEntry(new PdfName("Ascent"), new PdfNumber(file.dmx(file.getAscender())));
		descriptor.addEntry(PdfNames.Descent, new PdfNumber(file.dmx(file.getDescender())));
		descriptor.addEntry(PdfNames.CapHeight, new PdfNumber(file.dmx(file.getCapHeight())));
		descriptor.addEntry(PdfNames.StemV, new PdfNumber(file.isBold() ? 120 : 80));
		descriptor.addEntry(PdfNames.FontFile2, new ObjectReference(fontFile));

		IPdfDocumentObject descendant = new IPdfDocumentObject();
		descendant.addEntry(PdfNames.Type, PdfNames.Font);
		descendant.addEntry(PdfNames.Subtype, PdfNames.CIDFontType2);
		descendant.addEntry(PdfNames.BaseFont, baseName);
		descendant.addEntry(PdfNames.CIDSystemInfo, new RawEntry("<< /Registry (Adobe) /Ordering (Identity) /Supplement 0 >>"));
		descendant.addEntry(PdfNames.FontDescriptor, new ObjectReference(descriptor));
		descendant.addEntry(PdfNames.DefaultWidth, new PdfNumber(1000));
		descendant.addEntry(PdfNames.KeyW, new RawEntry(glyphs == null ? CreateWidths(file) : CreateWidths(file, glyphs)));
		descendant.addEntry(PdfNames.CIDToGIDMap, PdfNames.Identity);

		FontStream toUnicode = new FontStream(Formats._1(CreateToUnicode(glyphs == null ? file.getGlyphToChar() : (IDictionary)usedGlyphs)));

		PdfArray descendants = new PdfArray();
		descendants.Add(new ObjectReference(descendant));
		addEntry(PdfNames.Type, PdfNames.Font);
		addEntry(PdfNames.Subtype, PdfNames.Type0);
		addEntry(PdfNames.BaseFont, baseName);
		addEntry(PdfNames.Encoding, PdfNames.IdentityH);
		addEntry(PdfNames.DescendantFonts, descendants);
		addEntry(PdfNames.ToUnicode, new ObjectReference(toUnicode));

		list.Add(new RenderedObjectEntry(rc, this));
		list.Add(new RenderedObjectEntry(rc, descendant));
		list.Add(new RenderedObjectEntry(rc, descriptor));
		list.Add(new RenderedObjectEntry(rc, fontFile));
		list.Add(new RenderedObjectEntry(rc, toUnicode));
		return list;
	}

	/// <summary>
	/// The widths of all glyphs, per 1000 units of the em: [0 [w0 w1 ...]].
	/// </summary>
	private static string CreateWidths(FontFile file)
	{
		StringBuilder sb = new StringBuilder("[0 [");
		GlyphMetric[] glyphs = file.getGlyphMetrics();
		for (int i = 0; i < glyphs.Length; i++)
		{
			if (i > 0)
			{
				sb.Append(i % 16 == 0 ? '\n' : ' ');
			}
			sb.Append(file.dmx(glyphs[i]._1()));
		}
		sb.Append("]]");
		return sb.ToString();
	}

	/// <summary>
	/// The widths of the glyphs given, per 1000 units of the em, in runs of consecutive glyphs:
	/// [g [w w ...] g [w ...] ...].
	/// </summary>
	private static string CreateWidths(FontFile file, ICollection glyphs)
	{
		ArrayList sorted = new ArrayList(glyphs);
		sorted.Sort();
		GlyphMetric[] metrics = file.getGlyphMetrics();
		StringBuilder sb = new StringBuilder("[");
		int last = -2;
		foreach (int g in sorted)
		{
			if (g < 0 || g >= metrics.Length)
			{
				continue;
			}
			if (g != last + 1)
			{
				if (last >= 0)
				{
					sb.Append("]\n");
				}
				sb.Append(g).Append(" [");
			}
			else
			{
				sb.Append(' ');
			}
			sb.Append(file.dmx(metrics[g]._1()));
			last = g;
		}
		if (last >= 0)
		{
			sb.Append(']');
		}
		sb.Append(']');
		return sb.ToString();
	}

	/// <summary>
	/// A tag of six capital letters for the name of a subset, made from the resource name.
	/// </summary>
	private string SubsetTag()
	{
		uint h = 2166136261;
		foreach (char c in resourceName.GetValue())
		{
			h = (h ^ c) * 16777619;
		}
		char[] tag = new char[6];
		for (int i = 0; i < 6; i++)
		{
			tag[i] = (char)('A' + h % 26);
			h /= 26;
		}
		return new string(tag);
	}

	/// <summary>
	/// A CMap from glyph indexes to the Unicode characters shown with them (glyph -> int).
	/// </summary>
	private static string CreateToUnicode(IDictionary glyphToChar)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("/CIDInit /ProcSet findresource begin\n12 dict begin\nbegincmap\n");
		sb.Append("/CIDSystemInfo << /Registry (Adobe) /Ordering (UCS) /Supplement 0 >> def\n");
		sb.Append("/CMapName /Adobe-Identity-UCS def\n/CMapType 2 def\n");
		sb.Append("1 begincodespacerange\n<0000> <FFFF>\nendcodespacerange\n");
		ArrayList glyphs = new ArrayList(glyphToChar.Keys);
		glyphs.Sort();
		for (int start = 0; start < glyphs.Count; start += 100)
		{
			int count = Math.Min(100, glyphs.Count - start);
			sb.Append(count).Append(" beginbfchar\n");
			for (int i = start; i < start + count; i++)
			{
				int glyph = (int)glyphs[i];
				int ch = (int)glyphToChar[glyph];
				sb.Append('<').Append(glyph.ToString("X4")).Append("> <");
				if (ch > 0xFFFF)
				{
					string pair = char.ConvertFromUtf32(ch);
					sb.Append(((int)pair[0]).ToString("X4")).Append(((int)pair[1]).ToString("X4"));
				}
				else
				{
					sb.Append(ch.ToString("X4"));
				}
				sb.Append(">\n");
			}
			sb.Append("endbfchar\n");
		}
		sb.Append("endcmap\nCMapName currentdict /CMap defineresource pop\nend\nend\n");
		return sb.ToString();
	}

	/// <summary>
	/// A stream object of the font, compressed: the font file or the ToUnicode map.
	/// </summary>
	private class FontStream : PdfObjectBase
	{
		public FontStream(byte[] bytes)
			: base(0)
		{
			al = new MemoryStream(Compressor.Compress(bytes));
			addEntry(PdfNames.Filter, PdfNames.FlateDecode);
		}

		public override void writeAsPDF(RenderContext rc)
		{
			byte[] bytes = _1(this, al);
			addEntry(PdfNames.Length, new PdfNumber(bytes.Length));
			WriteStreamObject(rc, bytes);
		}
	}
}
