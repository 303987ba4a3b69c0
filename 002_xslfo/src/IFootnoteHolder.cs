/// <summary>
/// An area that keeps the items (markers) collected from its committed content.
/// </summary>
internal partial interface IFootnoteHolder
{
	ObjectList GetFootnotes();

	void finalCommit();

	void ClearState();
}
