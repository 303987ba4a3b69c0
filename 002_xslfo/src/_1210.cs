/// <summary>
/// One character of a word and the widths that make up its advance, in millipoints.
/// </summary>
internal partial class _1210
{
	/// <summary>the character</summary>
	public char cye;
	/// <summary>glyph width</summary>
	public int cyf;
	/// <summary>kerning against the previous character</summary>
	public int cyg;
	/// <summary>letter spacing</summary>
	public int _3;
	/// <summary>shrink (negative)</summary>
	public int _4;
	/// <summary>extra width added by justification</summary>
	public int _5;
	/// <summary>stretch factor of the glyph width; 0 means none</summary>
	public float cyl;

	public _1210()
	{
	}

	public _1210(_1210 other)
	{
		cye = other.cye;
		cyf = other.cyf;
		cyg = other.cyg;
		_3 = other._3;
		_4 = other._4;
		_5 = other._5;
		cyl = other.cyl;
	}

	/// <summary>the total advance of the character</summary>
	public int _1()
	{
		int width = cyf;
		if (cyl != 0f)
		{
			width = (int)(cyf * cyl);
		}
		return width + cyg + _3 + _4 + _5;
	}

	/// <summary>the character is white space</summary>
	public bool eav()
	{
		return cye == ' ' || cye == '\t' || cye == '\n' || cye == '\r';
	}
}
