/// <summary>
/// Both fields stay zero when the reader gives no line information.
/// </summary>
internal class SourcePosition
{
	public int LineNumber;
	public int LinePosition;

	public SourcePosition()
	{
	}

	// The short names FlowObject2 uses for the line and the position.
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
