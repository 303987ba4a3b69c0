/// <summary>
/// The orientation of the stacker and the content height of a line.
/// </summary>
internal abstract partial class LineStackerBase
{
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
				wordAscent = word.area.aq;
				wordDescent = 0;
			}
			// baseline-shift (93) raises (or, negative, lowers) the word and the line grows with it
			int shift = word.@get(93).getMps(word);
			shifts[index] = shift;
			descents[index] = wordDescent;
			ascents[index++] = wordAscent;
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
					word.spacing.baselineOffset = halfLeading + maxAscent + maxDescent - descents[index];
					break;
				case _295.Middle:
					word.spacing.baselineOffset = halfLeading + (maxAscent + maxDescent - ascents[index] - descents[index]) / 2 + ascents[index];
					break;
				default:
					word.spacing.baselineOffset = halfLeading + maxAscent - shifts[index];
					break;
			}
			word.spacing.verticalOffset = ascents[index++];
		}
		return maxAscent + maxDescent;
	}
}
