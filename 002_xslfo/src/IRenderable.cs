/// <summary>
/// Something drawn onto a page content stream through a PdfGraphicsWriter.
/// </summary>
internal partial interface IRenderable
{
	void writeAsPDF(RenderContext rc, PdfGraphicsWriter pts);
}
