/**
 * the short names of PdfArray (declared in PdfObjectList.cs).
 */
internal partial class PdfArray {
	/** adds an element **/
	public void _1(IPdfElement entry) {
		Add(entry);
	}

	/** whether the array is empty **/
	public bool _1() {
		return IsEmpty();
	}
}
