/// <summary>
/// At orientation 0, each line goes at the set's x and at startY less the depth of the lines before
/// it, and words run rightward from the line's x by the running offset.
/// </summary>
internal class AlignedStackerRot0 : AlignedLineStacker
{
	public AlignedStackerRot0(RenderContext rc) : base(rc, 0)
	{
	}

	override public void positionLine(
		LineBlockArea lineSet, 
		LineArea line, 
		int startX, 
		int startY, 
		int cummulativeBlockProgressionDirectionDepth)
	{
		placeLineAtEnd(lineSet, line, startX, startY, cummulativeBlockProgressionDirectionDepth);
	}
	
	override protected int positionWord(AreaBox lineArea, InlineArea word, int cumulativeInlineDimension)
	{
		return placeWordForward(lineArea, word, cumulativeInlineDimension);
	}
} // AlignedStackerRot0.
