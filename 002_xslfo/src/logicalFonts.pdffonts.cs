/// <summary>
/// The file a TrueType face is read from; its metrics are made when the face is first used.
/// </summary>
partial class FontEntry
{
	public string fileName;
	/// <summary>
	/// The index of the face in a font collection (.ttc); 0 for a single font file.
	/// </summary>
	public int fileIndex;
}
