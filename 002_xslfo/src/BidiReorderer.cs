using System;


internal partial class BidiReorderer
{
    // input
    private int[] em;
    private int en;
    private int eo;

    private int[] er;

    /// <summary>
    /// The levels array starts as -1 until it is validated; the input types are cloned so the
    /// caller's array is never changed.
    /// </summary>
    public BidiReorderer(_1203[] types, int paragraphEmbeddingLevel)
    {
        en = -1;
        _1(types);
        ValidateParagraphEmbeddingLevel(paragraphEmbeddingLevel);
        el = (_1203[])(types.Clone()); // clone input
        en = paragraphEmbeddingLevel;
    }

    /// <summary>
    /// Resolves embedding levels: the paragraph level, explicit levels, then weak, neutral and
    /// implicit types for each level run. A level of -1 means it is worked out from the text.
    /// </summary>
    public void ResolveLevels()
    {
        eo = el.Length;
        eq = (_1203[])(el.Clone()); // clone of input
        if (en == -1)
        {
            _2();
        }
        er = new int[eo];
        _1(0, eo, en);
        _3();
        eo = dfj();
        int previousLevel = en;
        for (int start = 0; start < eo; )
        {
            int level = er[start];
            // Each run's boundary type comes from the higher of its own level and the neighbouring
            // level: odd gives one type, even the other.
            _1203 startType = dfm(System.Math.Max(previousLevel, level));
            int limit = start + 1;
            for (; limit < eo && er[limit] == level; limit++)
            {
                // do nothing
            }
            // The last run is bounded by the paragraph level.
            int nextLevel = limit < eo ? er[limit] : en;
            _1203 endType = dfm(System.Math.Max(nextLevel, level));
            this._1(start, limit, level, startType, endType);
            this._2(start, limit, level, startType, endType);
            this._3(start, limit, level, startType, endType);
            previousLevel = level;
            start = limit;
        }
        eo = this._1(eo);
    }

    /// <summary>
    /// Each line break is the exclusive end of a line, and the last one must equal the text length.
    /// </summary>
    public int[] GetVisualOrder(int[] linebreaks)
    {
        ValidateLineBreaks(linebreaks, eo); // sanity check
        int[] levels = this._1(linebreaks);
        return ComputeMultilineReordering(levels, linebreaks);
    }

    // reorders an array of arbitrary objects (doesn't have to be one run yet)
    // based on info of previously computed line break array
    private static int[] ComputeMultilineReordering(int[] levels, int[] linebreaks)
    {
        int[] result = new int[levels.Length];
        int start = 0;
        for (int i = 0; i < linebreaks.Length; i++)
        {
            // linebreaks[i] = limit of line i
            int limit = linebreaks[i];
            int[] lineLevels = new int[limit - start];
            System.Array.Copy(levels, start, lineLevels, 0, lineLevels.Length);
            int[] lineOrder = ComputeReordering(lineLevels);
            for (int j = 0; j < lineOrder.Length; j++)
            {
                result[start + j] = lineOrder[j] + start;
            }
            start = limit;
        }
        return result;
    }

    // reorders an array of arbitrary ordinal numbers,
    // specifically, the levels array
    private static int[] ComputeReordering(int[] levels)
    {
        int length = levels.Length;
        int[] result = new int[length];
        int i;
        for (i = 0; i < length; i++)
        {
            result[i] = i;
        }
        // determine highest and lowest level
        int highestLevel = 0;
        // 63 is above any valid level here, so any odd level found replaces it. If none is found,
        // the reversal loop never runs.
        int lowestOddLevel = 63;
        for (int j = 0; j < length; j++)
        {
            int level = levels[j];
            if (level > highestLevel)
            {
                highestLevel = level;
            }
            if ((level & 1) != 0 && level < lowestOddLevel)
            { // odd and lower level
                lowestOddLevel = level;
            }
        }
        // reverse
        for (int level = highestLevel; level >= lowestOddLevel; level--)
        {
            for (int start = 0; start < length; start++)
            {
                if (levels[start] >= level)
                {
                    int limit;
                    for (limit = start + 1; limit < length && levels[limit] >= level; limit++)
                    {
                        // do nothing
                    }
                    // reverse from start to limit exclusive
                    int low = start;
                    int high = limit - 1;
                    while (low < high)
                    {
                        int temp = result[low];
                        result[low] = result[high];
                        result[high] = temp;
                        low++;
                        high--;
                    }
                    start = limit; // skip already reversed range
                }
            }
        }
        return result;
    }

    public int GetParagraphLevel()
    {
        return en;
    }

    private static _1203 dfm(int level)
    {
        return ((level & 1) != 0) ? _1203.cxw : _1203.cxv;
    }

    private void _1(int start, int limit, int level)
    {
        for (int i = start; i < limit; i++)
        {
            er[i] = level;
        }
    }

    /// <summary>
    /// Only -1, for automatic detection, or 0 and 1 are accepted.
    /// </summary>
    private static void ValidateParagraphEmbeddingLevel(int level)
    {
        if (level != -1 && level != 0 && level != 1)
        {
            throw new System.ArgumentException("illegal paragraph embedding level: " + level);
        }
    }

    /// <summary>
    /// Breaks must strictly increase, but a 0 before the first real break is tolerated.
    /// </summary>
    private static void ValidateLineBreaks(int[] linebreaks, int textLength)
    {
        int previous = 0;
        for (int i = 0; i < linebreaks.Length; i++)
        {
            int next = linebreaks[i];
            if (next <= previous && previous != 0)
            {
                throw new System.ArgumentException("bad linebreak: " + next + " at index: " + i);
            }
            previous = next;
        }
        if (previous != textLength)
        {
            throw new System.ArgumentException("last linebreak must be at " + textLength);
        }
    }

    public _1203[] GetResolvedTypes()
    {
        return eq;
    }

	// The rules of the Unicode bidi algorithm: paragraph level (P2, P3), explicit levels (X1-X9),
	// weak types (W1-W7), neutrals (N1, N2), implicit levels (I1, I2) and the line rule L1.
	/// <summary>the input types</summary>
	private _1203[] el;
	/// <summary>the resolved types</summary>
	private _1203[] eq;

	private const int MaxDepth = 61;

	/// <summary>
	/// The resolved levels of the text, broken into lines at the given limits (rule L1 applied).
	/// </summary>
	public int[] GetLevels(int[] linebreaks)
	{
		ValidateLineBreaks(linebreaks, eo);
		return this._1(linebreaks);
	}

	/// <summary>
	/// The types must be given, one per character.
	/// </summary>
	private static void _1(_1203[] types)
	{
		if (types == null)
		{
			throw new ArgumentException("types is null");
		}
		for (int i = 0; i < types.Length; i++)
		{
			if (types[i] < _1203.L || types[i] > _1203.PDF)
			{
				throw new ArgumentException("illegal type value at " + i + ": " + types[i]);
			}
		}
	}

	/// <summary>
	/// P2, P3: the paragraph level is 1 when the first strong character is right to left, else 0.
	/// </summary>
	private void _2()
	{
		en = 0;
		for (int i = 0; i < eo; i++)
		{
			_1203 t = eq[i];
			if (t == _1203.L)
			{
				break;
			}
			if (t == _1203.R || t == _1203.AL)
			{
				en = 1;
				break;
			}
		}
	}

	/// <summary>
	/// X1-X8: levels from the embedding and override codes; overridden characters take the
	/// override direction as their type.
	/// </summary>
	private void _3()
	{
		int[] levelStack = new int[MaxDepth + 2];
		_1203[] overrideStack = new _1203[MaxDepth + 2];
		int depth = 0;
		int overflow = 0;
		int level = en;
		_1203 overrideType = _1203.ON;
		for (int i = 0; i < eo; i++)
		{
			_1203 t = eq[i];
			switch (t)
			{
				case _1203.RLE:
				case _1203.LRE:
				case _1203.RLO:
				case _1203.LRO:
					{
						bool odd = t == _1203.RLE || t == _1203.RLO;
						int next = odd ? ((level + 1) | 1) : ((level + 2) & ~1);
						if (next <= MaxDepth && overflow == 0)
						{
							levelStack[depth] = level;
							overrideStack[depth] = overrideType;
							depth++;
							level = next;
							if (t == _1203.RLO)
							{
								overrideType = _1203.R;
							}
							else if (t == _1203.LRO)
							{
								overrideType = _1203.L;
							}
							else
							{
								overrideType = _1203.ON;
							}
						}
						else
						{
							overflow++;
						}
						er[i] = level;
						break;
					}
				case _1203.PDF:
					if (overflow > 0)
					{
						overflow--;
					}
					else if (depth > 0)
					{
						depth--;
						level = levelStack[depth];
						overrideType = overrideStack[depth];
					}
					er[i] = level;
					break;
				case _1203.B:
					// A paragraph separator ends every embedding.
					depth = 0;
					overflow = 0;
					level = en;
					overrideType = _1203.ON;
					er[i] = en;
					break;
				default:
					er[i] = level;
					if (overrideType != _1203.ON && t != _1203.BN)
					{
						eq[i] = overrideType;
					}
					break;
			}
		}
	}

	/// <summary>
	/// X9: the embedding codes and boundary neutrals are taken out; the rest moves to the front.
	/// em keeps the original index of each kept character. Returns the new length.
	/// </summary>
	private int dfj()
	{
		em = new int[eo];
		int n = 0;
		for (int i = 0; i < eo; i++)
		{
			_1203 t = eq[i];
			if (t == _1203.RLE || t == _1203.LRE || t == _1203.RLO || t == _1203.LRO || t == _1203.PDF || t == _1203.BN)
			{
				continue;
			}
			eq[n] = eq[i];
			er[n] = er[i];
			em[n] = i;
			n++;
		}
		return n;
	}

	/// <summary>
	/// Puts the characters removed by X9 back: each takes the level of the character before it
	/// (the paragraph level at the start) and its own input type. Returns the full length.
	/// </summary>
	private int _1(int length)
	{
		int full = el.Length;
		_1203[] types = new _1203[full];
		int[] levels = new int[full];
		bool[] kept = new bool[full];
		for (int i = 0; i < length; i++)
		{
			int original = em[i];
			types[original] = eq[i];
			levels[original] = er[i];
			kept[original] = true;
		}
		int previous = en;
		for (int i = 0; i < full; i++)
		{
			if (kept[i])
			{
				previous = levels[i];
			}
			else
			{
				types[i] = el[i];
				levels[i] = previous;
			}
		}
		eq = types;
		er = levels;
		return full;
	}

	private static bool IsStrongOrNumber(_1203 t)
	{
		return t == _1203.L || t == _1203.R || t == _1203.AL || t == _1203.EN || t == _1203.AN;
	}

	/// <summary>
	/// W1-W7: the weak types of one level run.
	/// </summary>
	private void _1(int start, int limit, int level, _1203 sor, _1203 eor)
	{
		// W1: a non-spacing mark takes the type of the character before it.
		for (int i = start; i < limit; i++)
		{
			if (eq[i] == _1203.NSM)
			{
				eq[i] = i == start ? sor : eq[i - 1];
			}
		}
		// W2: a European number after Arabic letters is an Arabic number.
		for (int i = start; i < limit; i++)
		{
			if (eq[i] == _1203.EN)
			{
				for (int j = i - 1; j >= start - 1; j--)
				{
					_1203 t = j < start ? sor : eq[j];
					if (t == _1203.L || t == _1203.R || t == _1203.AL)
					{
						if (t == _1203.AL)
						{
							eq[i] = _1203.AN;
						}
						break;
					}
				}
			}
		}
		// W3: Arabic letters are right to left.
		for (int i = start; i < limit; i++)
		{
			if (eq[i] == _1203.AL)
			{
				eq[i] = _1203.R;
			}
		}
		// W4: a single separator between two numbers of one kind takes that kind.
		for (int i = start + 1; i < limit - 1; i++)
		{
			if (eq[i] == _1203.ES || eq[i] == _1203.CS)
			{
				_1203 before = eq[i - 1];
				_1203 after = eq[i + 1];
				if (before == _1203.EN && after == _1203.EN)
				{
					eq[i] = _1203.EN;
				}
				else if (eq[i] == _1203.CS && before == _1203.AN && after == _1203.AN)
				{
					eq[i] = _1203.AN;
				}
			}
		}
		// W5: terminators next to European numbers are European numbers.
		for (int i = start; i < limit; i++)
		{
			if (eq[i] == _1203.ET)
			{
				int runStart = i;
				int runLimit = i;
				while (runLimit < limit && eq[runLimit] == _1203.ET)
				{
					runLimit++;
				}
				_1203 before = runStart == start ? sor : eq[runStart - 1];
				_1203 after = runLimit == limit ? eor : eq[runLimit];
				if (before == _1203.EN || after == _1203.EN)
				{
					for (int j = runStart; j < runLimit; j++)
					{
						eq[j] = _1203.EN;
					}
				}
				i = runLimit - 1;
			}
		}
		// W6: remaining separators and terminators are neutral.
		for (int i = start; i < limit; i++)
		{
			_1203 t = eq[i];
			if (t == _1203.ES || t == _1203.ET || t == _1203.CS)
			{
				eq[i] = _1203.ON;
			}
		}
		// W7: a European number after left-to-right text is left to right.
		for (int i = start; i < limit; i++)
		{
			if (eq[i] == _1203.EN)
			{
				_1203 previousStrong = sor;
				for (int j = i - 1; j >= start; j--)
				{
					_1203 t = eq[j];
					if (t == _1203.L || t == _1203.R)
					{
						previousStrong = t;
						break;
					}
				}
				if (previousStrong == _1203.L)
				{
					eq[i] = _1203.L;
				}
			}
		}
	}

	/// <summary>
	/// N1, N2: a run of neutrals between two characters of one direction takes it (numbers count
	/// as right to left); other neutrals take the embedding direction.
	/// </summary>
	private void _2(int start, int limit, int level, _1203 sor, _1203 eor)
	{
		for (int i = start; i < limit; i++)
		{
			_1203 t = eq[i];
			if (t == _1203.WS || t == _1203.ON || t == _1203.B || t == _1203.S)
			{
				int runStart = i;
				int runLimit = i;
				while (runLimit < limit)
				{
					_1203 u = eq[runLimit];
					if (u != _1203.WS && u != _1203.ON && u != _1203.B && u != _1203.S)
					{
						break;
					}
					runLimit++;
				}
				_1203 before = runStart == start ? sor : Direction(eq[runStart - 1]);
				_1203 after = runLimit == limit ? eor : Direction(eq[runLimit]);
				_1203 resolved;
				if (before == after)
				{
					resolved = before;
				}
				else
				{
					resolved = (level & 1) != 0 ? _1203.R : _1203.L;
				}
				for (int j = runStart; j < runLimit; j++)
				{
					eq[j] = resolved;
				}
				i = runLimit - 1;
			}
		}
	}

	private static _1203 Direction(_1203 t)
	{
		if (t == _1203.L)
		{
			return _1203.L;
		}
		// R, and numbers, which count as right to left here.
		return _1203.R;
	}

	/// <summary>
	/// I1, I2: the final level of each character from its type and the run level.
	/// </summary>
	private void _3(int start, int limit, int level, _1203 sor, _1203 eor)
	{
		for (int i = start; i < limit; i++)
		{
			_1203 t = eq[i];
			if ((level & 1) == 0)
			{
				if (t == _1203.R)
				{
					er[i] = level + 1;
				}
				else if (t == _1203.AN || t == _1203.EN)
				{
					er[i] = level + 2;
				}
				else
				{
					er[i] = level;
				}
			}
			else
			{
				if (t == _1203.L || t == _1203.EN || t == _1203.AN)
				{
					er[i] = level + 1;
				}
				else
				{
					er[i] = level;
				}
			}
		}
	}

	/// <summary>
	/// L1: segment and paragraph separators, and white space before them or at the end of a line,
	/// go back to the paragraph level. Returns the levels of the text.
	/// </summary>
	private int[] _1(int[] linebreaks)
	{
		int[] result = (int[])er.Clone();
		for (int i = 0; i < result.Length; i++)
		{
			_1203 t = el[i];
			if (t == _1203.B || t == _1203.S)
			{
				result[i] = en;
				for (int j = i - 1; j >= 0; j--)
				{
					if (IsWhitespaceForL1(el[j]))
					{
						result[j] = en;
					}
					else
					{
						break;
					}
				}
			}
		}
		int start = 0;
		for (int k = 0; k < linebreaks.Length; k++)
		{
			int limit = linebreaks[k];
			for (int j = limit - 1; j >= start; j--)
			{
				if (IsWhitespaceForL1(el[j]))
				{
					result[j] = en;
				}
				else
				{
					break;
				}
			}
			start = limit;
		}
		return result;
	}

	private static bool IsWhitespaceForL1(_1203 t)
	{
		return t == _1203.WS || t == _1203.BN || t == _1203.RLE || t == _1203.LRE || t == _1203.RLO || t == _1203.LRO || t == _1203.PDF;
	}
}
