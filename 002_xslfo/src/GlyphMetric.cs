/// <summary>
/// The horizontal metrics of one glyph of a TrueType font, in design units.
/// </summary>
internal partial class GlyphMetric
{
	private int advanceWidth;
	private int leftSideBearing;

	public GlyphMetric(int advanceWidth, int leftSideBearing)
	{
		this.advanceWidth = advanceWidth;
		this.leftSideBearing = leftSideBearing;
	}

	/// <summary>
	/// The advance width.
	/// </summary>
	public int _1()
	{
		return advanceWidth;
	}

	public int getLeftSideBearing()
	{
		return leftSideBearing;
	}
}
