using System;

/// <summary>
/// Kerning and vertical metrics of a TrueType font, read from its FontFile.
/// </summary>
partial class FontMetricsSource
{
	/// <summary>
	/// The pair kerning per 1000 units of the em; 0 when a character has no glyph.
	/// </summary>
	public override float getKerningX(char first, char second)
	{
		FontFile file = base.getFontFile();
		if (file == null || charToGlyph == null)
		{
			return 0;
		}
		Object left = charToGlyph[(int)first];
		Object right = charToGlyph[(int)second];
		if (left == null || right == null)
		{
			return 0;
		}
		int value = file.getKerning((int)left, (int)right);
		if (value == 0)
		{
			return 0;
		}
		return value * 1000f / file.getUnitsPerEm();
	}

	public override int getAscender()
	{
		FontFile file = base.getFontFile();
		return file == null ? base.getAscender() : file.dmx(file.getAscender());
	}

	public override int getDescender()
	{
		FontFile file = base.getFontFile();
		return file == null ? base.getDescender() : file.dmx(file.getDescender());
	}

	/// <summary>
	/// The glyph index of a character, 0 (.notdef) when the font has none.
	/// </summary>
	public int getGlyphIndex(char ch)
	{
		Object o = charToGlyph == null ? null : charToGlyph[(int)ch];
		return o == null ? 0 : (int)o;
	}
}
