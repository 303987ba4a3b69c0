using System;
using System.Collections;
using System.IO;
using System.Text;

/// <summary>
/// Subsetting: a font file that keeps the glyph indexes of the original but holds the outlines and
/// metrics of the given glyphs only (and of the glyphs their composites are built from). The tables a PDF
/// viewer needs for a CIDFontType2 font are kept: head, hhea, hmtx, maxp, loca, glyf, cvt, fpgm,
/// prep and OS/2.
/// </summary>
partial class FontFile
{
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
