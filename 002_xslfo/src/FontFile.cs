using System;
using System.Collections;
using System.IO;
using System.Text;
using xslfo.collections;

/// <summary>
/// A TrueType font file: reads the tables layout and the PDF font need (head, hhea, maxp, hmtx,
/// cmap formats 4 and 12, OS/2, post, name and kern). Values are kept in design units; dmx scales
/// them to 1000 units of the em. The whole file is embedded as FontFile2.
/// </summary>
internal class FontFile : BinaryDataBuffer
{
	private Hashtable tableOffsets = new Hashtable();
	private Hashtable tableLengths = new Hashtable();

	private int unitsPerEm = 1000;
	private int macStyle;
	private int xMin, yMin, xMax, yMax;
	private int ascender;
	private int descender;
	private int lineGap;
	private int numberOfHMetrics;
	private int numGlyphs;
	private int capHeight;
	private int weightClass = 400;
	private int fsSelection;
	private int fsType;
	private float italicAngle;
	private bool fixedPitch;
	private string familyName;
	private string subfamilyName;
	private string fullName;
	private string postscriptName;
	private GlyphMetric[] glyphMetrics;
	private GenericMap charToGlyph = new GenericMap();
	private GenericMap glyphToChar = new GenericMap();
	private KerningTableSet kerning;
	private Hashtable kerningPairs = new Hashtable();

	public FontFile(byte[] data, string fileName)
		: this(data, fileName, 0)
	{
	}

	/// <summary>
	/// The font of the given index in a TrueType collection (.ttc); 0 for a single font file.
	/// </summary>
	public FontFile(byte[] data, string fileName, int index)
		: base(data, fileName)
	{
		readTables(index);
	}

	/// <summary>
	/// Reads and parses the file at the path.
	/// </summary>
	public static FontFile Load(string path)
	{
		return Load(path, 0);
	}

	public static FontFile Load(string path, int index)
	{
		return new FontFile(File.ReadAllBytes(path), path, index);
	}

	/// <summary>
	/// The scaler from design units to 1000 units of the em: the file itself.
	/// </summary>
	public FontFile dzh()
	{
		return this;
	}

	/// <summary>
	/// Scales a value in design units to 1000 units of the em.
	/// </summary>
	public int dmx(int value)
	{
		return (int)((long)value * 1000 / unitsPerEm);
	}

	/// <summary>
	/// The path of the file.
	/// </summary>
	public string dzl()
	{
		return GetFileName();
	}

	public int getUnitsPerEm() { return unitsPerEm; }
	public int getNumGlyphs() { return numGlyphs; }
	public int getAscender() { return ascender; }
	public int getDescender() { return descender; }
	public int getCapHeight() { return capHeight; }
	public int getWeightClass() { return weightClass; }
	public float getItalicAngle() { return italicAngle; }
	public bool isFixedPitch() { return fixedPitch; }
	public int[] getBoundingBox() { return new int[] { xMin, yMin, xMax, yMax }; }
	public string getFamilyName() { return familyName; }
	public string getSubfamilyName() { return subfamilyName; }
	public string getFullName() { return fullName; }
	public string getPostscriptName() { return postscriptName; }
	public GlyphMetric[] getGlyphMetrics() { return glyphMetrics; }
	public GenericMap getCharToGlyph() { return charToGlyph; }
	public GenericMap getGlyphToChar() { return glyphToChar; }
	public KerningTableSet getKerningTables() { return kerning; }
	public int getFsType() { return fsType; }

	/// <summary>
	/// Bold from the OS/2 selection flags or the head style bits.
	/// </summary>
	public bool isBold()
	{
		return (fsSelection & 0x20) != 0 || (macStyle & 1) != 0;
	}

	public bool isItalic()
	{
		return (fsSelection & 0x01) != 0 || (macStyle & 2) != 0;
	}

	/// <summary>
	/// The glyph index of a character, 0 (.notdef) when the font has none.
	/// </summary>
	public int getGlyph(int ch)
	{
		Object o = charToGlyph[ch];
		return o == null ? 0 : (int)o;
	}

	/// <summary>
	/// The pair kerning of two glyphs in design units, 0 when the pair is not kerned.
	/// </summary>
	public int getKerning(int left, int right)
	{
		Object o = kerningPairs[(left << 16) | right];
		return o == null ? 0 : (int)o;
	}

	/// <summary>
	/// Metrics for layout, joined to this file.
	/// </summary>
	public FontMetricsSource createMetrics()
	{
		FontMetricsSource metrics = new FontMetricsSource();
		metrics.setFontFile(this);
		metrics.setBaseFont(postscriptName);
		metrics.setWindowsName(familyName);
		metrics.setGlyphMetrics(glyphMetrics);
		metrics.setGlyphMaps(charToGlyph, glyphToChar);
		metrics.setMetricsScale(unitsPerEm);
		return metrics;
	}

	private int u8(int pos) { return data[pos]; }
	private int u16(int pos) { return (data[pos] << 8) | data[pos + 1]; }
	private int s16(int pos) { return (short)u16(pos); }
	private long u32(int pos) { return ((long)data[pos] << 24) | ((long)data[pos + 1] << 16) | ((long)data[pos + 2] << 8) | data[pos + 3]; }

	private int table(string tag)
	{
		Object o = tableOffsets[tag];
		return o == null ? -1 : (int)o;
	}

	private void readTables(int index)
	{
		int directory = 0;
		if (u32(0) == 0x74746366)
		{
			// 'ttcf': a collection, with the offsets of its fonts' table directories
			directory = (int)u32(12 + 4 * index);
		}
		long version = u32(directory);
		if (version != 0x00010000 && version != 0x74727565)
		{
			throw new torbera.exceptions.TORBERAException("not a TrueType font file: " + GetFileName());
		}
		int numTables = u16(directory + 4);
		for (int i = 0; i < numTables; i++)
		{
			int entry = directory + 12 + i * 16;
			string tag = Encoding.ASCII.GetString(data, entry, 4);
			tableOffsets[tag] = (int)u32(entry + 8);
			tableLengths[tag] = (int)u32(entry + 12);
		}
		readHead();
		readHhea();
		readMaxp();
		readHmtx();
		readCmap();
		readOS2();
		readPost();
		readName();
		readKern();
	}

	private void readHead()
	{
		int p = table("head");
		if (p < 0)
		{
			return;
		}
		unitsPerEm = u16(p + 18);
		xMin = s16(p + 36);
		yMin = s16(p + 38);
		xMax = s16(p + 40);
		yMax = s16(p + 42);
		macStyle = u16(p + 44);
	}

	private void readHhea()
	{
		int p = table("hhea");
		if (p < 0)
		{
			return;
		}
		ascender = s16(p + 4);
		descender = s16(p + 6);
		lineGap = s16(p + 8);
		numberOfHMetrics = u16(p + 34);
	}

	private void readMaxp()
	{
		int p = table("maxp");
		numGlyphs = p < 0 ? numberOfHMetrics : u16(p + 4);
	}

	/// <summary>
	/// Glyphs after the last full metric repeat its advance width.
	/// </summary>
	private void readHmtx()
	{
		int p = table("hmtx");
		int count = Math.Max(numGlyphs, numberOfHMetrics);
		glyphMetrics = new GlyphMetric[count];
		if (p < 0)
		{
			for (int i = 0; i < count; i++)
			{
				glyphMetrics[i] = new GlyphMetric(unitsPerEm, 0);
			}
			return;
		}
		int advance = 0;
		for (int i = 0; i < count; i++)
		{
			if (i < numberOfHMetrics)
			{
				advance = u16(p + i * 4);
				glyphMetrics[i] = new GlyphMetric(advance, s16(p + i * 4 + 2));
			}
			else
			{
				int lsbPos = p + numberOfHMetrics * 4 + (i - numberOfHMetrics) * 2;
				int lsb = lsbPos + 2 <= data.Length ? s16(lsbPos) : 0;
				glyphMetrics[i] = new GlyphMetric(advance, lsb);
			}
		}
	}

	/// <summary>
	/// Prefers the Windows full Unicode subtable (format 12), then Windows Unicode BMP (format 4),
	/// then any Unicode platform subtable, then the Windows symbol subtable.
	/// </summary>
	private void readCmap()
	{
		int p = table("cmap");
		if (p < 0)
		{
			return;
		}
		int count = u16(p + 2);
		int best = -1;
		int bestRank = 0;
		bool symbol = false;
		for (int i = 0; i < count; i++)
		{
			int platform = u16(p + 4 + i * 8);
			int encoding = u16(p + 6 + i * 8);
			int offset = p + (int)u32(p + 8 + i * 8);
			int format = u16(offset);
			int rank = 0;
			if (platform == 3 && encoding == 10 && format == 12) rank = 5;
			else if (platform == 3 && encoding == 1 && format == 4) rank = 4;
			else if (platform == 0 && format == 12) rank = 3;
			else if (platform == 0 && format == 4) rank = 2;
			else if (platform == 3 && encoding == 0 && format == 4) rank = 1;
			if (rank > bestRank)
			{
				bestRank = rank;
				best = offset;
				symbol = (rank == 1);
			}
		}
		if (best < 0)
		{
			return;
		}
		if (u16(best) == 4)
		{
			readCmap4(best, symbol);
		}
		else
		{
			readCmap12(best);
		}
	}

	private void addMapping(int ch, int glyph)
	{
		if (glyph == 0 || glyph >= glyphMetrics.Length)
		{
			return;
		}
		charToGlyph[ch] = glyph;
		if (glyphToChar[glyph] == null)
		{
			glyphToChar[glyph] = ch;
		}
	}

	private void readCmap4(int p, bool symbol)
	{
		int segCount = u16(p + 6) / 2;
		int endCodes = p + 14;
		int startCodes = endCodes + segCount * 2 + 2;
		int idDeltas = startCodes + segCount * 2;
		int idRangeOffsets = idDeltas + segCount * 2;
		for (int s = 0; s < segCount; s++)
		{
			int end = u16(endCodes + s * 2);
			int start = u16(startCodes + s * 2);
			int delta = s16(idDeltas + s * 2);
			int rangeOffsetPos = idRangeOffsets + s * 2;
			int rangeOffset = u16(rangeOffsetPos);
			if (start == 0xFFFF)
			{
				continue;
			}
			for (int c = start; c <= end; c++)
			{
				int glyph;
				if (rangeOffset == 0)
				{
					glyph = (c + delta) & 0xFFFF;
				}
				else
				{
					int glyphPos = rangeOffsetPos + rangeOffset + (c - start) * 2;
					if (glyphPos + 1 >= data.Length)
					{
						continue;
					}
					glyph = u16(glyphPos);
					if (glyph != 0)
					{
						glyph = (glyph + delta) & 0xFFFF;
					}
				}
				addMapping(c, glyph);
				// Symbol fonts map their codes into F000-F0FF; the single-byte code reaches them too.
				if (symbol && c >= 0xF000 && c <= 0xF0FF && charToGlyph[c - 0xF000] == null)
				{
					addMapping(c - 0xF000, glyph);
				}
			}
		}
	}

	private void readCmap12(int p)
	{
		long groups = u32(p + 12);
		for (long g = 0; g < groups; g++)
		{
			int entry = p + 16 + (int)g * 12;
			long start = u32(entry);
			long end = u32(entry + 4);
			long glyph = u32(entry + 8);
			for (long c = start; c <= end; c++)
			{
				addMapping((int)c, (int)(glyph + (c - start)));
			}
		}
	}

	private void readOS2()
	{
		int p = table("OS/2");
		if (p < 0)
		{
			capHeight = ascender;
			return;
		}
		int version = u16(p);
		weightClass = u16(p + 4);
		fsType = u16(p + 8);
		fsSelection = u16(p + 62);
		if (version >= 2 && (int)tableLengths["OS/2"] >= 90)
		{
			capHeight = s16(p + 88);
		}
		else
		{
			capHeight = ascender;
		}
	}

	private void readPost()
	{
		int p = table("post");
		if (p < 0)
		{
			return;
		}
		italicAngle = s16(p + 4) + u16(p + 6) / 65536.0f;
		fixedPitch = u32(p + 12) != 0;
	}

	/// <summary>
	/// Takes the English (or first) Windows Unicode names, else the Macintosh Roman ones.
	/// </summary>
	private void readName()
	{
		int p = table("name");
		if (p < 0)
		{
			return;
		}
		int count = u16(p + 2);
		int strings = p + u16(p + 4);
		string[] names = new string[7];
		int[] ranks = new int[7];
		for (int i = 0; i < count; i++)
		{
			int r = p + 6 + i * 12;
			int platform = u16(r);
			int encoding = u16(r + 2);
			int language = u16(r + 4);
			int nameId = u16(r + 6);
			int length = u16(r + 8);
			int offset = u16(r + 10);
			if (nameId < 1 || nameId > 6 || strings + offset + length > data.Length)
			{
				continue;
			}
			int rank;
			string s;
			if (platform == 3 && (encoding == 1 || encoding == 0))
			{
				rank = language == 0x409 ? 3 : 2;
				s = Encoding.BigEndianUnicode.GetString(data, strings + offset, length);
			}
			else if (platform == 1 && encoding == 0)
			{
				rank = 1;
				s = Encoding.ASCII.GetString(data, strings + offset, length);
			}
			else
			{
				continue;
			}
			if (rank > ranks[nameId])
			{
				ranks[nameId] = rank;
				names[nameId] = s;
			}
		}
		familyName = names[1];
		subfamilyName = names[2];
		fullName = names[4];
		postscriptName = names[6];
		if (postscriptName == null)
		{
			postscriptName = fullName != null ? fullName : familyName;
		}
		if (postscriptName == null && GetFileName() != null)
		{
			postscriptName = Path.GetFileNameWithoutExtension(GetFileName());
		}
		if (postscriptName != null)
		{
			postscriptName = postscriptName.Replace(" ", "");
		}
	}

	/// <summary>
	/// Reads the kern subtables into KerningTables; the horizontal format 0 pairs are also kept in a
	/// lookup by glyph pair.
	/// </summary>
	private void readKern()
	{
		int p = table("kern");
		if (p < 0)
		{
			return;
		}
		kerning = new KerningTableSet();
		if (u16(p) != 0)
		{
			// the Apple layout of the table: no Windows subtables
			kerning.KerningTables = new KerningTable[0];
			return;
		}
		kerning.TableCount = u16(p + 2);
		kerning.KerningTables = new KerningTable[kerning.TableCount];
		int pos = p + 4;
		for (int t = 0; t < kerning.TableCount; t++)
		{
			KerningTable table = new KerningTable();
			table.Version = u16(pos);
			table.Length = u16(pos + 2);
			table.CoverageFormat = u16(pos + 4);
			kerning.KerningTables[t] = table;
			int format = table.CoverageFormat >> 8;
			if (format == 0)
			{
				int pairs = u16(pos + 6);
				table.AllocateKerningValues(pairs);
				bool horizontal = (table.CoverageFormat & 1) != 0;
				bool cross = (table.CoverageFormat & 4) != 0;
				bool overrideValues = (table.CoverageFormat & 8) != 0;
				for (int i = 0; i < pairs; i++)
				{
					int e = pos + 14 + i * 6;
					int left = u16(e);
					int right = u16(e + 2);
					int value = s16(e + 4);
					table.KerningValues[i * 3] = left;
					table.KerningValues[i * 3 + 1] = right;
					table.KerningValues[i * 3 + 2] = value;
					if (horizontal && !cross)
					{
						int key = (left << 16) | right;
						Object old = kerningPairs[key];
						kerningPairs[key] = (old == null || overrideValues) ? value : (int)old + value;
					}
				}
			}
			// a subtable's length field overflows for big tables; format 0 tables are sized by their pairs
			int length = table.Length;
			if (format == 0)
			{
				length = 14 + table.KerningValues.Length * 2;
			}
			pos += length;
		}
	}

	/// <summary>
	/// Reads the family names and styles of the fonts in a font file (one, or several for a
	/// collection) without reading the whole file. Each entry: family, bold, italic, index. Empty
	/// when the file holds no TrueType font.
	/// </summary>
	public static ArrayList ReadFaceNames(string path)
	{
		ArrayList faces = new ArrayList();
		try
		{
			using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				byte[] header = new byte[12];
				if (fs.Read(header, 0, 12) < 12)
				{
					return faces;
				}
				if (header[0] == 't' && header[1] == 't' && header[2] == 'c' && header[3] == 'f')
				{
					int count = (int)(((long)header[8] << 24) | ((long)header[9] << 16) | ((long)header[10] << 8) | header[11]);
					byte[] offsets = new byte[count * 4];
					fs.Read(offsets, 0, offsets.Length);
					for (int i = 0; i < count; i++)
					{
						long offset = ((long)offsets[i * 4] << 24) | ((long)offsets[i * 4 + 1] << 16) | ((long)offsets[i * 4 + 2] << 8) | offsets[i * 4 + 3];
						Object[] face = ReadFace(fs, offset, i);
						if (face != null)
						{
							faces.Add(face);
						}
					}
				}
				else
				{
					Object[] face = ReadFace(fs, 0, 0);
					if (face != null)
					{
						faces.Add(face);
					}
				}
			}
		}
		catch (Exception)
		{
		}
		return faces;
	}

	private static Object[] ReadFace(FileStream fs, long directory, int index)
	{
		try
		{
			byte[] header = new byte[12];
			fs.Seek(directory, SeekOrigin.Begin);
			if (fs.Read(header, 0, 12) < 12)
			{
				return null;
			}
			long version = ((long)header[0] << 24) | ((long)header[1] << 16) | ((long)header[2] << 8) | header[3];
			if (version != 0x00010000 && version != 0x74727565)
			{
				return null;
			}
			int numTables = (header[4] << 8) | header[5];
			byte[] dir = new byte[numTables * 16];
			fs.Read(dir, 0, dir.Length);
			string family = null;
			string subfamily = null;
			int style = -1;
			for (int i = 0; i < numTables; i++)
			{
				string tag = Encoding.ASCII.GetString(dir, i * 16, 4);
				int offset = (int)(((long)dir[i * 16 + 8] << 24) | ((long)dir[i * 16 + 9] << 16) | ((long)dir[i * 16 + 10] << 8) | dir[i * 16 + 11]);
				int length = (int)(((long)dir[i * 16 + 12] << 24) | ((long)dir[i * 16 + 13] << 16) | ((long)dir[i * 16 + 14] << 8) | dir[i * 16 + 15]);
				if (tag == "name" || tag == "OS/2")
				{
					byte[] buf = new byte[length];
					fs.Seek(offset, SeekOrigin.Begin);
					fs.Read(buf, 0, length);
					if (tag == "OS/2" && length > 63)
					{
						style = (buf[62] << 8) | buf[63];
					}
					else if (tag == "name")
					{
						FontFile names = new FontFile(buf);
						names.readNameAt(0);
						family = names.familyName;
						subfamily = names.subfamilyName;
					}
				}
			}
			if (family == null)
			{
				return null;
			}
			bool bold, italic;
			if (style >= 0)
			{
				bold = (style & 0x20) != 0;
				italic = (style & 0x01) != 0;
			}
			else
			{
				// the English style words, or those of the current culture (CultureFontStrings)
				string s = subfamily == null ? "" : subfamily.ToLower();
				string culture = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
				bold = s.IndexOf("bold") >= 0 || HasWord(s, xslfo.CultureFontStrings.bold[culture]);
				italic = s.IndexOf("italic") >= 0 || s.IndexOf("oblique") >= 0
					|| HasWord(s, xslfo.CultureFontStrings.italic[culture]) || HasWord(s, xslfo.CultureFontStrings.oblique[culture]);
			}
			return new Object[] { family, bold, italic, index };
		}
		catch (Exception)
		{
			return null;
		}
	}

	private static bool HasWord(string s, object word)
	{
		return word != null && s.IndexOf((string)word) >= 0;
	}

	private FontFile(byte[] nameTable)
		: base(nameTable, null)
	{
	}

	private void readNameAt(int p)
	{
		tableOffsets["name"] = p;
		readName();
	}

	// Subsetting: a font file that keeps the glyph indexes of the original but holds the outlines and
	// metrics of the given glyphs only (and of the glyphs their composites are built from). The tables a PDF
	// viewer needs for a CIDFontType2 font are kept: head, hhea, hmtx, maxp, loca, glyf, cvt, fpgm,
	// prep and OS/2.
	private static readonly string[] subsetTables = new string[] { "OS/2", "cvt ", "fpgm", "glyf", "head", "hhea", "hmtx", "loca", "maxp", "prep" };

	/// <summary>
	/// The subset font file holding the glyphs (int indexes) given; null when the font has no
	/// glyf table (then the whole file is embedded).
	/// </summary>
	public byte[] CreateSubset(ICollection glyphs)
	{
		int glyf = table("glyf");
		int loca = table("loca");
		int head = table("head");
		if (glyf < 0 || loca < 0 || head < 0)
		{
			return null;
		}
		bool longOffsets = s16(head + 50) != 0;
		int count = numGlyphs;
		int[] offsets = new int[count + 1];
		for (int i = 0; i <= count; i++)
		{
			offsets[i] = longOffsets ? (int)u32(loca + i * 4) : u16(loca + i * 2) * 2;
		}

		// the glyphs to keep: those asked for, .notdef and the components of composites
		Hashtable keep = new Hashtable();
		Stack work = new Stack();
		work.Push(0);
		foreach (object g in glyphs)
		{
			work.Push((int)g);
		}
		while (work.Count > 0)
		{
			int g = (int)work.Pop();
			if (g < 0 || g >= count || keep.ContainsKey(g))
			{
				continue;
			}
			keep[g] = true;
			int start = glyf + offsets[g];
			if (offsets[g + 1] <= offsets[g] || s16(start) >= 0)
			{
				continue;
			}
			// a composite glyph: flags, glyph index, arguments and transform per component
			int p = start + 10;
			while (true)
			{
				int flags = u16(p);
				work.Push(u16(p + 2));
				p += 4;
				p += (flags & 0x1) != 0 ? 4 : 2;
				if ((flags & 0x8) != 0) p += 2;
				else if ((flags & 0x40) != 0) p += 4;
				else if ((flags & 0x80) != 0) p += 8;
				if ((flags & 0x20) == 0)
				{
					break;
				}
			}
		}

		MemoryStream newGlyf = new MemoryStream();
		byte[] newLoca = new byte[(count + 1) * 4];
		for (int g = 0; g < count; g++)
		{
			PutU32(newLoca, g * 4, (long)newGlyf.Length);
			if (keep.ContainsKey(g) && offsets[g + 1] > offsets[g])
			{
				newGlyf.Write(data, glyf + offsets[g], offsets[g + 1] - offsets[g]);
				while (newGlyf.Length % 4 != 0)
				{
					newGlyf.WriteByte(0);
				}
			}
		}
		PutU32(newLoca, count * 4, (long)newGlyf.Length);

		Hashtable tables = new Hashtable();
		foreach (string tag in subsetTables)
		{
			int p = table(tag);
			if (p >= 0)
			{
				int length = (int)tableLengths[tag];
				byte[] t = new byte[length];
				Array.Copy(data, p, t, 0, length);
				tables[tag] = t;
			}
		}
		tables["glyf"] = newGlyf.ToArray();
		tables["loca"] = newLoca;
		// the metrics of the glyphs left out are cleared too (the last long metric also serves the glyphs after it)
		byte[] hmtx = (byte[])tables["hmtx"];
		for (int g = 0; hmtx != null && g < numberOfHMetrics - 1 && g * 4 + 4 <= hmtx.Length; g++)
		{
			if (!keep.ContainsKey(g))
			{
				Array.Clear(hmtx, g * 4, 4);
			}
		}
		byte[] newHead = (byte[])tables["head"];
		PutU32(newHead, 8, 0);
		newHead[50] = 0;
		newHead[51] = 1;
		return WriteFontFile(tables);
	}

	private static void PutU32(byte[] b, int pos, long v)
	{
		b[pos] = (byte)(v >> 24);
		b[pos + 1] = (byte)(v >> 16);
		b[pos + 2] = (byte)(v >> 8);
		b[pos + 3] = (byte)v;
	}

	private static long Checksum(byte[] b)
	{
		long sum = 0;
		for (int i = 0; i < b.Length; i += 4)
		{
			long v = 0;
			for (int j = 0; j < 4; j++)
			{
				v = (v << 8) | (i + j < b.Length ? b[i + j] : 0);
			}
			sum = (sum + v) & 0xFFFFFFFFL;
		}
		return sum;
	}

	/// <summary>
	/// A TrueType file of the tables (tag -> bytes): the table directory sorted by tag, each table
	/// on a 4-byte boundary, and the head checksum adjustment set.
	/// </summary>
	private static byte[] WriteFontFile(Hashtable tables)
	{
		ArrayList tags = new ArrayList(tables.Keys);
		tags.Sort(StringComparer.Ordinal);
		int n = tags.Count;
		int entrySelector = 0;
		while ((1 << (entrySelector + 1)) <= n)
		{
			entrySelector++;
		}
		int searchRange = (1 << entrySelector) * 16;
		byte[] header = new byte[12 + n * 16];
		PutU32(header, 0, 0x00010000);
		header[4] = (byte)(n >> 8);
		header[5] = (byte)n;
		header[6] = (byte)(searchRange >> 8);
		header[7] = (byte)searchRange;
		header[8] = (byte)(entrySelector >> 8);
		header[9] = (byte)entrySelector;
		int rangeShift = n * 16 - searchRange;
		header[10] = (byte)(rangeShift >> 8);
		header[11] = (byte)rangeShift;
		long offset = header.Length;
		for (int i = 0; i < n; i++)
		{
			string tag = (string)tags[i];
			byte[] t = (byte[])tables[tag];
			int e = 12 + i * 16;
			Encoding.ASCII.GetBytes(tag, 0, 4, header, e);
			PutU32(header, e + 4, Checksum(t));
			PutU32(header, e + 8, offset);
			PutU32(header, e + 12, t.Length);
			offset += (t.Length + 3) & ~3;
		}
		MemoryStream output = new MemoryStream();
		output.Write(header, 0, header.Length);
		long headOffset = -1;
		foreach (string tag in tags)
		{
			byte[] t = (byte[])tables[tag];
			if (tag == "head")
			{
				headOffset = output.Length;
			}
			output.Write(t, 0, t.Length);
			while (output.Length % 4 != 0)
			{
				output.WriteByte(0);
			}
		}
		byte[] file = output.ToArray();
		if (headOffset >= 0)
		{
			PutU32(file, (int)headOffset + 8, (0xB1B0AFBAL - Checksum(file)) & 0xFFFFFFFFL);
		}
		return file;
	}
}
