using System.IO;

/**
 * an indirect dictionary object that may carry a stream body (al). Resources (images, forms,
 * fonts) derive from it.
 */
internal partial class PdfObjectBase : IPdfDocumentObject {
	/** the stream body; null when the object has no stream **/
	protected MemoryStream al;

	/** the default Decode array [0 1] **/
	public static float[] DefaultDecode = new float[2];

	public PdfObjectBase() : base(0) {
	}

	public PdfObjectBase(int number) : base(number) {
	}

	/**
	** returns the bytes of the stream body of owner as they go into the file.
	**/
	public byte[] _1(object owner, MemoryStream ms) {
		if (ms == null) return new byte[0];
		return ms.ToArray();
	}

	public void AddArrayEntry(PdfName key, ObjectList values) {
		PdfArray a = new PdfArray();
		foreach (object o in values) {
			if (o is IPdfElement) a.Add((IPdfElement) o);
			else if (o is int) a.Add(new PdfNumber((int) o));
			else if (o is long) a.Add(new PdfNumber((long) o));
			else if (o is float) a.Add(new PdfNumber((float) o));
			else if (o is double) a.Add(new PdfNumber((float) (double) o));
		}
		addEntry(key, a);
	}

	public void AddArrayEntry(PdfName key, float[] values) {
		PdfArray a = new PdfArray();
		foreach (float f in values) a.Add(new PdfNumber(f));
		addEntry(key, a);
	}

	/**
	** releases the data once the object has been written.
	**/
	public virtual void freeSpace() {
		this.al = null;
	}
}

/**
 * a stream dictionary object (functions and shadings): the stream part of PdfObjectBase.
 */
internal partial class PdfStreamDictionary : PdfObjectBase {
	public PdfStreamDictionary() : base(0) {
	}
}
