/// <summary>
/// Line-height stacker at orientation 90: line x grows from startX by the depth of the earlier
/// lines at y startY, and words rise from the line's y less its width.
/// </summary>
internal class JustifiedStackerRot90 : JustifiedLineStacker
{
	public JustifiedStackerRot90(RenderContext rc) : base(rc, 90)
	{
	}

	override public void positionLine(
		LineBlockArea lineSet,
		LineArea line, 
		int startX, 
		int startY, 
		int cummulativeBlockProgressionDirectionDepth)
	{
		placeLineAtStart(lineSet, line, startX, startY, cummulativeBlockProgressionDirectionDepth);
	}
	
	override protected int positionWord(AreaBox lineArea, InlineArea word, int cumulativeInlineDimension)
	{
		return placeWordBackward(lineArea, word, cumulativeInlineDimension);
	}
}
