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
			ascents[index++] = wordAscent;
			if (wordAscent > maxAscent)
			{
				maxAscent = wordAscent;
			}
			if (wordDescent > maxDescent)
			{
				maxDescent = wordDescent;
			}
		}
		index = 0;
		foreach (InlineArea word in words)
		{
			word.spacing.baselineOffset = halfLeading + maxAscent;
			word.spacing.verticalOffset = ascents[index++];
		}
		return maxAscent + maxDescent;
	}
}
