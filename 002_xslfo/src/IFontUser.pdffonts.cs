using xslfo.collections;

partial interface IFontUser
{
	/// <summary>
	/// Adds the fonts the object uses to the map, resource name -> PdfFont.
	/// </summary>
	void getFonts(RenderContext rc, GenericMap putHere);
}
