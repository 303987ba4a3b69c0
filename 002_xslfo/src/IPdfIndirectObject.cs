/**
 * an indirect object of the PDF file: "n 0 obj ... endobj". Number 0 means not yet numbered;
 * a number is taken when the object is first referenced or queued for output.
 */
internal partial class IPdfIndirectObject : IPdfElement {
	private int number;

	public IPdfIndirectObject(int number) {
		this.number = number;
	}

	public int getNumber() {
		return this.number;
	}

	public void setNumber(int n) {
		this.number = n;
	}

	public void SetObjectNumber(int n) {
		this.number = n;
	}

	/**
	** returns the number, taking a new one from the context when the object has none yet.
	**/
	public int GetOrAssignNumber(RenderContext rc) {
		if (this.number == 0) this.number = rc.NextObjectNumber();
		return this.number;
	}

	/**
	** the objects to write for this one: by default only itself.
	**/
	public virtual ObjectList getRenderedObjects(RenderContext rc) {
		ObjectList l = new ObjectList();
		l.Add(new RenderedObjectEntry(rc, this));
		return l;
	}

	public virtual void writeAsPDF(RenderContext rc) {
		rc.dup(GetOrAssignNumber(rc));
		rc._1("null");
		rc._6();
	}
}
