/// <summary>
/// The calls common to the public document facade and the document it drives.
/// </summary>
public partial interface IRenderableDocument
{
	void setBaseURI_XML(string value);

	void setBaseURI_XSL(string value);

	int getPageCount();
}
