internal abstract partial class LineStackerBase
{
	/// <summary>
	/// Line height taken from stackBlockLines; leading is this less the content height.
	/// </summary>
	protected int blockSpacing;
	/// <summary>
	/// Half the leading, added above each word's baseline in getSpaceWidth.
	/// </summary>
	protected int halfLeading;
	/// <summary>
	/// Property 66 of the block times 1000, set in stackBlockLines.
	/// </summary>
	protected int lineHeightMpt;
	/// <summary>
	/// Block font from the font manager; the fallback for words with no font of their own.
	/// </summary>
	protected FontInfo fontInfo;
	/// <summary>
	/// Ascent and descent of the block font at its size, used when a word has no font at all.
	/// </summary>
	protected int ascent;
	protected int descent;
	protected RenderContext renderContext;

	private static readonly int[] relatedPropertyIds = new int[] { 91, 92, 93, 95 };

	/// <summary>
	/// Sets each line's depth; stackBlockLines calls it after the leading is known.
	/// </summary>
	public abstract void stackImpl(Block block, ObjectList lines);

	/// <summary>
	/// Places one line given the depth of the lines before it; each orientation subclass picks one
	/// placeLine helper.
	/// </summary>
	public abstract void positionLine(
		LineBlockArea lineSet,
		LineArea line,
		int startX,
		int startY,
		int cummulativeBlockProgressionDirectionDepth);

	/// <summary>
	/// Places one word at the running offset and returns the offset for the next word.
	/// </summary>
	protected abstract int positionWord(AreaBox lineArea, InlineArea word, int cumulativeInlineDimension);

	protected LineStackerBase(RenderContext rc, Orientation orientation)
	{
		renderContext = rc;
		this.orientation = orientation;
	}

	public void stackBlockLines(Block block, ObjectList lines)
	{
		// All metrics are set here before stackImpl, which relies on them.
		fontInfo = renderContext.getFontManager().getFont(block);
		float fontSize = block.@get(66).getPts(block);
		lineHeightMpt = (int)(fontSize * 1000f);
		ascent = (int)(fontInfo.getAscender() * fontSize);
		// The descender is negated so that descent counts as positive.
		descent = (int)(-(fontInfo.getDescender() * fontSize));
		int contentHeight = ascent + descent;
		LineHeight lineHeight = (LineHeight)block.@get(111);
		SpaceOptimumProperty optimum = (SpaceOptimumProperty)lineHeight.@get(283);
		blockSpacing = optimum.getMps((FlowObject2)block);
		// Line height 14400 with ascent 9000 and descent 3000 gives leading 2400, half 1200; a
		// negative leading becomes 0 unless AllowNegativeLeading.
		int leading = blockSpacing - contentHeight;
		if (leading < 0 && !xslfo.UserAgent.AllowNegativeLeading) {
			leading = 0;
		}
		// Integer halving: an odd leading loses one unit.
		halfLeading = leading / 2;
		stackImpl(block, lines);
		// After stacking, lines taller than the enclosing RegionArea's height are cut to it.
		FlowObject2 region = block.FindAncestorOfType(typeof(RegionArea));
		if (region != null) {
			foreach (LineArea line in lines) {
				if (line.area.bpd > region.area.an.height) {
					line.area.bpd = region.area.an.height;
				}
			}
		}
	}

	protected void placeLineAtEnd(LineBlockArea lineSet, LineArea line, int startX, int startY, int cumulativeDepth)
	{
		// Lines step down from startY; x comes from the set's anchor.
		line.area.an.y = line.area.y = startY - cumulativeDepth;
		line.area.an.x = line.area.x = lineSet.area.an.x;
	}

	protected void placeLineAtStart(LineBlockArea lineSet, LineArea line, int startX, int startY, int cumulativeDepth)
	{
		line.area.an.x = line.area.x = startX + cumulativeDepth;
		line.area.an.y = line.area.y = startY;
	}

	protected void placeLineCentered(LineBlockArea lineSet, LineArea line, int startX, int startY, int cumulativeDepth)
	{
		// With set depth 3600 and three 1200 lines from startY 10000, the y values are 7600, 8800
		// and 10000.
		line.area.an.y = line.area.y = startY - lineSet.area.bpd + cumulativeDepth + line.area.bpd;
		line.area.an.x = line.area.x = lineSet.area.an.x;
	}

	protected void placeLineReversed(LineBlockArea lineSet, LineArea line, int startX, int startY, int cumulativeDepth)
	{
		// With the same numbers from startX 0, the x values are 2400, 1200 and 0.
		line.area.x = line.area.an.x = startX + lineSet.area.bpd - line.area.bpd - cumulativeDepth;
		line.area.an.y = line.area.y = startY;
	}

	protected int placeWordForward(AreaBox lineArea, InlineArea word, int offset)
	{
		// The baseline sits baselineOffset below the line's y; the word's y adds verticalOffset,
		// its x the running offset and start indent.
		word.area.baselineY = lineArea.y - word.spacing.baselineOffset;
		word.spacing.rotated = false;
		word.area.y = word.area.baselineY + word.spacing.verticalOffset;
		word.area.an.y = word.area.y;
		word.area.an.x = lineArea.an.x + offset + word.spacing.startIndent;
		word.area.x = word.area.an.x;
		offset += word.GetEndOffset();
		return offset;
	}

	protected int placeWordBackward(AreaBox lineArea, InlineArea word, int offset)
	{
		word.area.x = lineArea.x;
		word.area.baselineX = word.area.x + word.spacing.baselineOffset;
		word.spacing.rotated = true;
		word.area.an.x = word.area.x;
		// A rotated word's y starts at the line's y less its width and rises by the offset, so
		// positionLines must set the width first.
		word.area.y = word.area.an.y = lineArea.y - lineArea.ipd + offset;
		offset += word.GetEndOffset();
		return offset;
	}

	protected int placeWordUpward(AreaBox lineArea, InlineArea word, int offset)
	{
		word.area.baselineY = lineArea.y - lineArea.bpd + word.spacing.baselineOffset;
		word.area.y = word.area.baselineY - word.spacing.verticalOffset;
		word.spacing.rotated = false;
		word.area.an.y = word.area.y;
		// x falls from the line's right edge, an.x plus an.width, as the offset grows.
		word.area.an.x = lineArea.an.x + lineArea.an.width + word.spacing.startIndent - offset;
		word.area.x = word.area.an.x;
		offset += word.GetEndOffset();
		return offset;
	}

	protected int placeWordDownward(AreaBox lineArea, InlineArea word, int offset)
	{
		word.area.x = lineArea.x;
		word.spacing.rotated = true;
		word.area.baselineX = word.area.x + lineArea.bpd - word.spacing.baselineOffset;
		word.area.an.x = word.area.x;
		// A rotated word's y falls from the line's y by the offset.
		word.area.y = word.area.an.y = lineArea.y - offset;
		offset += word.GetEndOffset();
		return offset;
	}

	public void positionWordsOfLine(LineArea line)
	{
		// Words start at the line's start offset; each positionWord returns the next offset,
		// advanced by the word's end offset.
		int offset = line.getStartOffset();
		foreach (InlineArea word in line.getInlineItems()) {
			word.SetLayoutContext(orientation);
			offset = positionWord(line.area, word, offset);
		}
	}

	public void positionLines(LineBlockArea lineSet, int startX, int startY)
	{
		ObjectList lines = lineSet.getPendingLines();
		if (lines == null || lines.Count == 0) {
			return;
		}
		int cumulativeDepth = 0;
		foreach (LineArea line in lines) {
			positionLine(lineSet, line, startX, startY, cumulativeDepth);
			// Width is set before the words are placed, since placeWordBackward and
			// placeWordUpward read it.
			line.area.ipd = line.area.an.width = lineSet.area.ipd;
			positionWordsOfLine(line);
			// Depth accumulates after the line is placed, so the first line gets 0.
			cumulativeDepth += line.area.bpd;
		}
	}

	// The orientation of the stacker and the content height of a line.
	protected Orientation orientation;

	/// <summary>
	/// The height of the content of a line: the largest ascent plus the largest descent of its
	/// words. Text takes them from its font and size, images and other boxes their own height.
	/// Each word's baseline offset is set to the half-leading plus the largest ascent, so the
	/// baselines of a line coincide, and its vertical offset to its own ascent (from the baseline
	/// to the top of the word).
	/// </summary>
	protected int getSpaceWidth(LineArea line)
	{
		int maxAscent = 0;
		int maxDescent = 0;
		ObjectList words = line.getInlineItems();
		if (words == null)
		{
			return 0;
		}
		int[] ascents = new int[words.Count];
		int[] shifts = new int[words.Count];
		int[] descents = new int[words.Count];
		int index = 0;
		foreach (InlineArea word in words)
		{
			int wordAscent;
			int wordDescent;
			if (word.getHeightSource() == HeightSource.FontSize)
			{
				FontInfo font = word.GetFont();
				if (font == null)
				{
					font = fontInfo;
				}
				float size = word.GetFontSize();
				if (font == null)
				{
					wordAscent = ascent;
					wordDescent = descent;
				}
				else
				{
					wordAscent = (int)(font.getAscender() * size);
					wordDescent = (int)(-(font.getDescender() * size));
				}
			}
			else
			{
				// Non-font words stand wholly above the baseline: their aq as ascent, no descent.
				wordAscent = word.area.aq;
				wordDescent = 0;
			}
			// baseline-shift (93) raises (or, negative, lowers) the word and the line grows with it
			int shift = word.@get(93).getMps(word);
			shifts[index] = shift;
			descents[index] = wordDescent;
			ascents[index++] = wordAscent;
			// Two words with ascents 800 and 600, descents 200 and 100, the second shifted 300:
			// maxAscent 900, maxDescent 200, result 1100.
			if (wordAscent + shift > maxAscent)
			{
				maxAscent = wordAscent + shift;
			}
			if (wordDescent - shift > maxDescent)
			{
				maxDescent = wordDescent - shift;
			}
		}
		index = 0;
		foreach (InlineArea word in words)
		{
			// alignment-baseline (92, from vertical-align): the top, bottom or middle of the word
			// goes to the top, bottom or middle of the line
			switch (word.ComputeVerticalAlign())
			{
				case _295.BeforeEdge:
				case _295.TextBeforeEdge:
					word.spacing.baselineOffset = halfLeading + ascents[index];
					break;
				case _295.AfterEdge:
				case _295.TextAfterEdge:
					// The bottom edge aligns: the word's descent ends at the line's full content
					// depth.
					word.spacing.baselineOffset = halfLeading + maxAscent + maxDescent - descents[index];
					break;
				case _295.Middle:
					// The middle aligns: the word is centred in the content depth, with its
					// baseline at that top plus its ascent.
					word.spacing.baselineOffset = halfLeading + (maxAscent + maxDescent - ascents[index] - descents[index]) / 2 + ascents[index];
					break;
				default:
					// Baselines line up at halfLeading + maxAscent, less the shift: in the example
					// above, 900 for the first word and 600 for the second, plus halfLeading.
					word.spacing.baselineOffset = halfLeading + maxAscent - shifts[index];
					break;
			}
			word.spacing.verticalOffset = ascents[index++];
		}
		// The content height, without leading; the caller adds leading as its strategy needs.
		return maxAscent + maxDescent;
	}
}
