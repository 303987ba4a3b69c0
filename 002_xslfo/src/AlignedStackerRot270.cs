/// <summary>
/// At orientation 270, a line's x is startX plus the set's depth less its own and the earlier
/// lines' depths, and each word's y falls from the line's y by the running offset.
/// </summary>
internal class AlignedStackerRot270 : AlignedLineStacker
{
	public AlignedStackerRot270(RenderContext rc) : base(rc, 270)
	{
	}
	
	override public void positionLine(
		LineBlockArea lineSet,
		LineArea line, 
		int startX, 
		int startY, 
		int cummulativeBlockProgressionDirectionDepth)
	{
		placeLineReversed(lineSet, line, startX, startY, cummulativeBlockProgressionDirectionDepth);
	}
	
	override protected int positionWord(AreaBox lineArea, InlineArea word, int cumulativeInlineDimension)
	{
		return placeWordDownward(lineArea, word, cumulativeInlineDimension);
	}
}
