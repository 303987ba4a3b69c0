/**
 * base of the direct PDF values (names, numbers, strings, arrays, references, dictionaries).
 */
internal abstract partial class IPdfEntry : IPdfElement {
	public abstract void writeAsPDF(RenderContext rc);
}
