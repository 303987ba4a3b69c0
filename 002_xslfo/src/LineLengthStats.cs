/// <summary>
/// The longest line and the longest word of a block, for the table auto layout.
/// </summary>
internal partial class LineLengthStats
{
	public int maxLength;
	public int minLength;
}
