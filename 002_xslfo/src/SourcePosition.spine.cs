/// <summary>
/// The short names FlowObject2 uses for the line and the position.
/// </summary>
internal partial class SourcePosition
{
	public int _1
	{
		get { return LineNumber; }
		set { LineNumber = value; }
	}

	public int _2
	{
		get { return LinePosition; }
		set { LinePosition = value; }
	}
}
