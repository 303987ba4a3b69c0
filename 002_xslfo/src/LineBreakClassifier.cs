/// <summary>
/// Character classes for line building: the bidi type of a character (by Unicode block, the
/// common ranges only) and whether a line may break between any two of its characters.
/// </summary>
internal partial class LineBreakClassifier
{
	public LineBreakClassifier()
	{
	}

	/// <summary>
	/// The bidi type of a character.
	/// </summary>
	public _1203 _1(char c)
	{
		// ASCII is settled here without reaching the non-ASCII range tests or
		// char.IsLetterOrDigit, so a result for any code below 0x80 comes only from this branch.
		if (c < 0x80)
		{
			// Digits are tested before letters, so '7' returns EN and 'x' returns L.
			if (c >= '0' && c <= '9')
			{
				return _1203.EN;
			}
			if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z'))
			{
				return _1203.L;
			}
			switch (c)
			{
				case ' ':
				case '\f':
					return _1203.WS;
				case '\t':
				case '\u000B':
				case '\u001F':
					return _1203.S;
				case '\n':
				case '\r':
				case '\u001C':
				case '\u001D':
				case '\u001E':
					return _1203.B;
				case '+':
				case '-':
					return _1203.ES;
				case '#':
				case '$':
				case '%':
					return _1203.ET;
				case ',':
				case '.':
				case '/':
				case ':':
					return _1203.CS;
			}
			if (c < 0x20 || c == 0x7F)
			{
				return _1203.BN;
			}
			return _1203.ON;
		}
		if (c == '\u00A0' || c == '\u060C' || c == '\u202F')
		{
			return _1203.CS;
		}
		if (c == '\u00A2' || c == '\u00A3' || c == '\u00A4' || c == '\u00A5' || c == '\u00B0' || c == '\u00B1' || (c >= '\u20A0' && c <= '\u20CF'))
		{
			return _1203.ET;
		}
		if (c == '\u00B2' || c == '\u00B3' || c == '\u00B9' || (c >= '\u2070' && c <= '\u2079') || (c >= '\u2080' && c <= '\u2089'))
		{
			return _1203.EN;
		}
		if ((c >= '\u0300' && c <= '\u036F') || (c >= '\u0591' && c <= '\u05BD') || c == '\u05BF' || c == '\u05C1' || c == '\u05C2' || c == '\u05C4' || c == '\u05C5' || c == '\u05C7' || (c >= '\u0610' && c <= '\u061A') || (c >= '\u064B' && c <= '\u065F') || c == '\u0670' || (c >= '\u06D6' && c <= '\u06DC') || (c >= '\u06DF' && c <= '\u06E4') || c == '\u06E7' || c == '\u06E8' || (c >= '\u06EA' && c <= '\u06ED') || (c >= '\u20D0' && c <= '\u20FF') || (c >= '\uFE20' && c <= '\uFE2F'))
		{
			return _1203.NSM;
		}
		// 0600-0605 are tested here, ahead of the AL block that contains them, so they come out
		// AN.
		if ((c >= '\u0660' && c <= '\u0669') || (c >= '\u066B' && c <= '\u066C') || (c >= '\u0600' && c <= '\u0605'))
		{
			return _1203.AN;
		}
		// 06F0-06F9 lie inside the AL block 0600-07BF, so this test must stay above it to return
		// EN.
		if (c >= '\u06F0' && c <= '\u06F9')
		{
			return _1203.EN;
		}
		if ((c >= '\u0590' && c <= '\u05FF') || (c >= '\u07C0' && c <= '\u085F') || (c >= '\uFB1D' && c <= '\uFB4F'))
		{
			return _1203.R;
		}
		if ((c >= '\u0600' && c <= '\u07BF') || (c >= '\u0860' && c <= '\u08FF') || (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFE'))
		{
			return _1203.AL;
		}
		switch (c)
		{
			case '\u200E':
				return _1203.L;
			case '\u200F':
				return _1203.R;
			case '\u202A':
				return _1203.LRE;
			case '\u202B':
				return _1203.RLE;
			case '\u202C':
				return _1203.PDF;
			case '\u202D':
				return _1203.LRO;
			case '\u202E':
				return _1203.RLO;
			case '\u2028':
				return _1203.WS;
			case '\u2029':
			case '\u0085':
				return _1203.B;
			case '\u200B':
			case '\u200C':
			case '\u200D':
			case '\u2060':
			case '\uFEFF':
			case '\u00AD':
				return _1203.BN;
		}
		if ((c >= '\u2000' && c <= '\u200A') || c == '\u3000' || c == '\u205F')
		{
			return _1203.WS;
		}
		if (char.IsLetterOrDigit(c) || char.GetUnicodeCategory(c) == System.Globalization.UnicodeCategory.SpacingCombiningMark)
		{
			return _1203.L;
		}
		return _1203.ON;
	}

	/// <summary>
	/// True for the ideographic scripts, where a line may break between any two characters.
	/// </summary>
	public bool dfq(char c)
	{
		return (c >= '\u2E80' && c <= '\u9FFF') || (c >= '\uAC00' && c <= '\uD7AF') || (c >= '\uF900' && c <= '\uFAFF') || (c >= '\uFF00' && c <= '\uFFEF');
	}
}
