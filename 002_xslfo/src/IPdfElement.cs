/**
 * anything that can write itself in PDF syntax.
 */
internal partial interface IPdfElement {
	void writeAsPDF(RenderContext rc);
}
