/**
 * an indirect object queued for the file. The object is written out (to bytes) when the entry
 * is made, so it may drop its data right after; PdfFile later puts the bytes into the file and
 * records their offset in the xref table.
 */
internal partial class RenderedObjectEntry {
	private int number;
	private byte[] bytes;

	public RenderedObjectEntry(RenderContext rc, IPdfIndirectObject obj) {
		this.number = obj.GetOrAssignNumber(rc);
		rc.PushBuffer();
		try {
			obj.writeAsPDF(rc);
		}
		finally {
			this.bytes = rc.PopBuffer();
		}
		// in an encrypted file its strings and stream data are encrypted with the object's key
		if (rc.dts() != null) {
			this.bytes = rc.dts().EncryptObject(this.number, this.bytes);
		}
	}

	public int getNumber() {
		return this.number;
	}

	public byte[] GetBytes() {
		return this.bytes;
	}

	/** drops the bytes once they are in the file **/
	public void Release() {
		this.bytes = null;
	}
}
