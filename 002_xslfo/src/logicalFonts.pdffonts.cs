/// <summary>
/// The file a TrueType face is read from; its metrics are made when the face is first used.
/// </summary>
partial class FontEntry
{
	public string fileName;
}
