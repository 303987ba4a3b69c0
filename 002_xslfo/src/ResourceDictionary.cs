using System.Collections;

/**
 * a direct dictionary value.
 */
internal partial interface IPdfDictionary {
	/** whether the dictionary is empty **/
	bool _1();

	/** puts an entry **/
	void _1(PdfName key, IPdfEntry value);
}

/**
 * a direct dictionary: a Resources dictionary, the XObject names of a page... Entries keep the
 * order they were first added in.
 */
internal partial class ResourceDictionary : IPdfEntry, IPdfDictionary {
	private ArrayList keys = new ArrayList();
	private Hashtable values = new Hashtable();

	public ResourceDictionary() {
	}

	/** whether the dictionary has the key **/
	public bool _1(PdfName key) {
		return this.values.ContainsKey(key.GetValue());
	}

	/** puts an entry, replacing an existing one **/
	public void _1(PdfName key, IPdfEntry value) {
		string k = key.GetValue();
		if (!this.values.ContainsKey(k)) this.keys.Add(key);
		this.values[k] = value;
	}

	/** a new ProcSet array **/
	public PdfArray _1() {
		return new PdfArray();
	}

	bool IPdfDictionary._1() {
		return IsEmpty();
	}

	public bool IsEmpty() {
		return this.keys.Count == 0;
	}

	public IPdfEntry Get(PdfName key) {
		return (IPdfEntry) this.values[key.GetValue()];
	}

	public ICollection GetKeys() {
		return this.keys;
	}

	public override void writeAsPDF(RenderContext rc) {
		rc._7();
		foreach (PdfName key in this.keys) {
			IPdfEntry value = (IPdfEntry) this.values[key.GetValue()];
			if (value == null) continue;
			rc._2();
			key.writeAsPDF(rc);
			rc._2();
			value.writeAsPDF(rc);
		}
		rc._2();
		rc._8();
	}
}

/**
 * extra resources merged into a resource dictionary when a content object is written.
 */
internal partial class ResourceSet {
	private ResourceDictionary entries = new ResourceDictionary();

	public ResourceSet() {
	}

	public void Add(PdfName key, IPdfEntry value) {
		this.entries._1(key, value);
	}

	/**
	** merges the entries into the dictionary; keys it already has are kept.
	**/
	public void _1(ResourceDictionary target) {
		foreach (PdfName key in this.entries.GetKeys()) {
			if (!target._1(key)) target._1(key, this.entries.Get(key));
		}
	}
}
