using System.Collections;

/**
 * an indirect object holding a dictionary. Entries keep the order they were first added in;
 * adding a key again replaces its value.
 */
internal partial class IPdfDocumentObject : IPdfIndirectObject {
	private ArrayList keys = new ArrayList();
	private Hashtable values = new Hashtable();

	public IPdfDocumentObject() : base(0) {
	}

	public IPdfDocumentObject(int number) : base(number) {
	}

	public void addEntry(PdfName key, IPdfEntry value) {
		string k = key.GetValue();
		if (!this.values.ContainsKey(k)) this.keys.Add(key);
		this.values[k] = value;
	}

	/**
	** whether the dictionary has the key
	**/
	public bool _1(PdfName key) {
		return this.values.ContainsKey(key.GetValue());
	}

	public IPdfEntry GetEntry(PdfName key) {
		return (IPdfEntry) this.values[key.GetValue()];
	}

	/**
	** writes the entries (without the brackets)
	**/
	public void _1(RenderContext rc) {
		foreach (PdfName key in this.keys) {
			IPdfEntry value = (IPdfEntry) this.values[key.GetValue()];
			if (value == null) continue;
			key.writeAsPDF(rc);
			rc._2();
			value.writeAsPDF(rc);
			rc._3();
		}
	}

	public override void writeAsPDF(RenderContext rc) {
		rc.dup(GetOrAssignNumber(rc));
		rc._7();
		rc._3();
		this._1(rc);
		rc._8();
		rc._6();
	}

	/// <summary>
	/// Writes this object as a stream object: its dictionary, then the data.
	/// </summary>
	protected void WriteStreamObject(RenderContext rc, byte[] data) {
		rc.dup(GetOrAssignNumber(rc));
		rc._7();
		rc._3();
		this._1(rc);
		rc._8();
		rc.BeginStream();
		rc.WriteStream(this, data);
		rc.EndStream();
		rc._6();
	}
}
