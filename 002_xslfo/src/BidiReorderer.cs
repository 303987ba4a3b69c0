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
}
