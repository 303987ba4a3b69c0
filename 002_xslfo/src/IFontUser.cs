using xslfo.collections;

/// <summary>
/// Marks objects that take part in font collection.
/// </summary>
internal interface IFontUser {
	/// <summary>
	/// Adds the fonts the object uses to the map, resource name -> PdfFont.
	/// </summary>
	void getFonts(RenderContext rc, GenericMap putHere);
}
