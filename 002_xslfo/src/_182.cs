using System.Text;

/// <summary>
/// The filters FoTreeHandler.characters runs over character data, each reading one array and
/// writing the other and returning the number of characters written, and the split into words.
/// </summary>
internal static class _182
{
	private static bool IsSpace(char c)
	{
		return c == WhitespaceChars.SpaceChar;
	}

	private static bool IsLinefeed(char c)
	{
		return c == WhitespaceChars.NewLineChar || c == WhitespaceChars.LineSeparatorChar;
	}

	/// <summary>
	/// Full filter: tabs and carriage returns become spaces (the XML white space other than
	/// linefeed); other control characters are dropped.
	/// </summary>
	public static int _1(char[] src, int n, char[] dst)
	{
		int length = 0;
		for (int i = 0; i < n; i++)
		{
			char c = src[i];
			if (c == WhitespaceChars.TabChar || c == WhitespaceChars.CarriageReturnChar)
			{
				dst[length++] = WhitespaceChars.SpaceChar;
			}
			else if (c < ' ' && c != WhitespaceChars.NewLineChar)
			{
				// dropped
			}
			else
			{
				dst[length++] = c;
			}
		}
		return length;
	}

	/// <summary>
	/// white-space-treatment: removes spaces everywhere (ignore), or before, after or around a
	/// linefeed, or keeps them (preserve).
	/// </summary>
	public static int _1(char[] src, int n, char[] dst, WhitespaceTreatment treatment)
	{
		if (treatment == WhitespaceTreatment.Preserve)
		{
			System.Array.Copy(src, dst, n);
			return n;
		}
		bool before = treatment == WhitespaceTreatment.IgnoreIfBeforeLinefeed || treatment == WhitespaceTreatment.IgnoreIfSurroundingLinefeed;
		bool after = treatment == WhitespaceTreatment.IgnoreIfAfterLinefeed || treatment == WhitespaceTreatment.IgnoreIfSurroundingLinefeed;
		int length = 0;
		for (int i = 0; i < n; i++)
		{
			char c = src[i];
			if (!IsSpace(c))
			{
				dst[length++] = c;
				continue;
			}
			if (treatment == WhitespaceTreatment.Ignore)
			{
				continue;
			}
			if (before)
			{
				// the run of spaces this one belongs to ends at a linefeed
				int j = i;
				while (j < n && IsSpace(src[j]))
				{
					j++;
				}
				if (j < n && IsLinefeed(src[j]))
				{
					continue;
				}
			}
			if (after)
			{
				int j = i;
				while (j >= 0 && IsSpace(src[j]))
				{
					j--;
				}
				if (j >= 0 && IsLinefeed(src[j]))
				{
					continue;
				}
			}
			dst[length++] = c;
		}
		return length;
	}

	/// <summary>
	/// linefeed-treatment: a linefeed becomes a space (treat-as-space), is dropped (ignore) or is
	/// kept (preserve).
	/// </summary>
	public static int _1(char[] src, int n, char[] dst, LinefeedTreatment treatment)
	{
		int length = 0;
		for (int i = 0; i < n; i++)
		{
			char c = src[i];
			if (c == WhitespaceChars.NewLineChar)
			{
				if (treatment == LinefeedTreatment.TreatAsSpace)
				{
					dst[length++] = WhitespaceChars.SpaceChar;
				}
				else if (treatment == LinefeedTreatment.Preserve)
				{
					dst[length++] = c;
				}
				continue;
			}
			dst[length++] = c;
		}
		return length;
	}

	/// <summary>
	/// white-space-collapse: with collapse on, a run of spaces becomes one space.
	/// </summary>
	public static int _1(char[] src, int n, char[] dst, bool collapse)
	{
		if (!collapse)
		{
			System.Array.Copy(src, dst, n);
			return n;
		}
		int length = 0;
		for (int i = 0; i < n; i++)
		{
			char c = src[i];
			if (IsSpace(c) && length > 0 && IsSpace(dst[length - 1]))
			{
				continue;
			}
			dst[length++] = c;
		}
		return length;
	}

	/// <summary>
	/// Splits the first n characters into words: runs of non-space characters, runs of spaces, and
	/// each linefeed or line separator as a word of its own. words is cleared first; sb is the
	/// scratch buffer.
	/// </summary>
	public static void _1(StringBuilder sb, char[] chars, int n, ObjectList words)
	{
		words.Clear();
		sb.Length = 0;
		bool inSpaces = false;
		for (int i = 0; i < n; i++)
		{
			char c = chars[i];
			if (IsLinefeed(c))
			{
				if (sb.Length > 0)
				{
					words.Add(sb.ToString());
					sb.Length = 0;
				}
				words.Add(c.ToString());
				continue;
			}
			bool space = IsSpace(c);
			if (sb.Length > 0 && space != inSpaces)
			{
				words.Add(sb.ToString());
				sb.Length = 0;
			}
			inSpaces = space;
			sb.Append(c);
		}
		if (sb.Length > 0)
		{
			words.Add(sb.ToString());
			sb.Length = 0;
		}
	}
}
