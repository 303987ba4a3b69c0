using System.Collections;

/// <summary>
/// The single-byte encoding of the built-in fonts (WinAnsiEncoding): codes 0-255 are Latin-1,
/// except 128-159, which hold the typographic characters below.
/// </summary>
internal static partial class CharacterEncoding
{
	private static Hashtable winAnsi = new Hashtable();

	static CharacterEncoding()
	{
		Add('\u20ac', 0x80);
		Add('\u201a', 0x82);
		Add('\u0192', 0x83);
		Add('\u201e', 0x84);
		Add('\u2026', 0x85);
		Add('\u2020', 0x86);
		Add('\u2021', 0x87);
		Add('\u02c6', 0x88);
		Add('\u2030', 0x89);
		Add('\u0160', 0x8a);
		Add('\u2039', 0x8b);
		Add('\u0152', 0x8c);
		Add('\u017d', 0x8e);
		Add('\u2018', 0x91);
		Add('\u2019', 0x92);
		Add('\u201c', 0x93);
		Add('\u201d', 0x94);
		Add('\u2022', 0x95);
		Add('\u2013', 0x96);
		Add('\u2014', 0x97);
		Add('\u02dc', 0x98);
		Add('\u2122', 0x99);
		Add('\u0161', 0x9a);
		Add('\u203a', 0x9b);
		Add('\u0153', 0x9c);
		Add('\u017e', 0x9e);
		Add('\u0178', 0x9f);
	}

	private static void Add(char unicode, int code)
	{
		winAnsi[unicode] = (char)code;
	}

	/// <summary>
	/// The WinAnsiEncoding code of a character above 255, 0 when it has none.
	/// </summary>
	public static char _1(char c)
	{
		if (c < 256)
		{
			return c;
		}
		object code = winAnsi[c];
		return code == null ? (char)0 : (char)code;
	}
}
