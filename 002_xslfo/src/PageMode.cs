/// <summary>
/// How the viewer opens the document (the page-mode of the properties extension element).
/// </summary>
internal enum PageMode
{
	None,
	Bookmarks,
	Thumbs,
	FullScreen
}
