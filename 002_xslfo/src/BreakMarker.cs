/// <summary>
/// A line feed kept in the text of a block. The base kind stands for a line feed treated as a
/// space, so it carries one space; the subclasses break the line.
/// </summary>
internal partial class BreakMarker : TextNode
{
	public BreakMarker() : base(" ")
	{
	}
}

/// <summary>
/// A preserved line feed: it becomes a line-break area.
/// </summary>
internal partial class LineBreakMarker : BreakMarker, FlowableNode
{
	public LineBreakMarker()
	{
	}

	public InlineArea make(float fontSize, RenderContext rc)
	{
		SpaceBox area = new SpaceBox(fontSize, rc.dua());
		area.AddChar(' ');
		return area;
	}

	public override bool isLineBreak()
	{
		return true;
	}
}

/// <summary>
/// A preserved line separator other than a line feed. It breaks the line like a line feed; one
/// directly followed by a line feed makes a single break.
/// </summary>
internal partial class SoftHyphenMarker : LineBreakMarker
{
}
