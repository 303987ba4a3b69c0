/// <summary>
/// At orientation 180, a line's y is startY less the set's depth plus the depth of the lines up to
/// and including it, and words step leftward from the line's right edge.
/// </summary>
internal class AlignedStackerRot180 : AlignedLineStacker
{
	public AlignedStackerRot180(RenderContext rc) : base(rc, 180)
	{
	}
	
	override public void positionLine(
		LineBlockArea lineSet, 
		LineArea line, 
		int startX, 
		int startY, 
		int cummulativeBlockProgressionDirectionDepth)
	{
		placeLineCentered(lineSet, line, startX, startY, cummulativeBlockProgressionDirectionDepth);
	}
	
	override protected int positionWord(AreaBox lineArea, InlineArea word, int cumulativeInlineDimension)
	{
		return placeWordUpward(lineArea, word, cumulativeInlineDimension);
	}
}
