/// <summary>
/// Both fields stay zero when the reader gives no line information.
/// </summary>
internal partial class SourcePosition
{
	public int LineNumber;
	public int LinePosition;

	public SourcePosition()
	{
	}
}
