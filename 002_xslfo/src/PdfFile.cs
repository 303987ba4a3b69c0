using System;
using System.Collections;
using System.Text;
using xslfo.collections;

/**
 * the PDF file: header, numbered objects, cross-reference table and trailer.
 *
 * Initialise writes the header. Objects are queued as RenderedObjectEntry lists (already turned
 * into bytes) and WriteObjects puts them into the file, recording the offset of each for the
 * xref table. endPDFFile completes the page tree, writes the outlines, the named destinations,
 * the Info and Catalog objects, the xref table and the trailer.
 */
internal partial class PdfFile {

	private static readonly string header = "%PDF-1.4\n%\u00E2\u00E3\u00CF\u00D3\n";

	private RenderContext rc;

	/** offsets of the objects written: object number -> file offset **/
	private Hashtable offsets = new Hashtable();

	/** the named destinations of the document (name tree /Dests) **/
	private NamedResourceCollection namedDestinations;
	private int namedDestinationCount = 0;

	private bool started = false;
	private bool ended = false;

	public PdfFile() {
	}

	/**
	** starts the file for the context: writes the header (once).
	**/
	public void Initialise(RenderContext rc) {
		if (this.started && this.rc == rc) return;
		this.rc = rc;
		if (rc.getDestinationStream() == null) return;
		this.started = true;
		this.ended = false;
		this.offsets.Clear();
		rc.Write(header);
	}

	/**
	** writes queued objects (RenderedObjectEntry) to the file now
	**/
	public void WriteObjects(RenderContext rc, ObjectList objects) {
		if (objects == null) return;
		if (!this.started) Initialise(rc);
		foreach (object o in objects) {
			RenderedObjectEntry entry = o as RenderedObjectEntry;
			if (entry == null || entry.GetBytes() == null) continue;
			this.offsets[entry.getNumber()] = rc.GetPosition();
			rc.Write(entry.GetBytes());
			entry.Release();
		}
	}

	/**
	** registers a named destination: dest is [page /XYZ x y zoom]; the first one of a name is kept.
	**/
	public void AddNamedDestination(string name, PdfArray dest) {
		if (name == null || dest == null) return;
		if (this.namedDestinations == null) {
			this.namedDestinations = new NamedResourceCollection(this.rc == null ? null : this.rc.dtp());
		}
		if (this.namedDestinationNames.Contains(name)) return;
		this.namedDestinationNames.Add(name);
		this.namedDestinations.AddNamedEntry(name, dest);
		this.namedDestinationCount++;
	}

	private ArrayList namedDestinationNames = new ArrayList();

	/**
	** finishes the file (once)
	**/
	public void endPDFFile() {
		if (this.ended || this.rc == null) return;
		RenderContext rc = this.rc;
		if (!this.started) Initialise(rc);
		if (!this.started) return;
		this.ended = true;

		DocumentBase doc = rc.dtp();
		ObjectList objs = new ObjectList();

		// page tree
		ContentBlock pageRoot;
		PageTracker tracker = rc.dtr();
		if (tracker != null) {
			tracker.Finish(rc);
			pageRoot = tracker.GetPageRoot(rc);
		}
		else {
			pageRoot = new ContentBlock(rc.dtq());
			objs.AddRange(pageRoot.CompleteRendering(rc));
		}
		if (!this.offsets.ContainsKey(pageRoot.getNumber()) && tracker != null) {
			// the tracker had nothing to finish: write the (empty) root now
			objs.AddRange(pageRoot.CompleteRendering(rc));
		}

		// fonts kept back until the end (TrueType subsets hold only the glyphs used)
		PdfFont.WriteDeferred(rc, objs);

		// outlines
		OutlineRoot outlines = null;
		if (doc != null && doc.GetOutlines() != null && !doc.GetOutlines().IsEmpty()) {
			outlines = doc.GetOutlines().MakeOutlineRoot(rc);
			if (outlines != null && !outlines.IsEmpty()) {
				outlines.MakeObjects(rc, objs, tracker);
			}
			else {
				outlines = null;
			}
		}

		// named destinations
		IPdfDocumentObject names = null;
		if (this.namedDestinations != null && this.namedDestinationCount > 0) {
			this.namedDestinations.CollectEntries(rc, objs);
			names = this.namedDestinations;
		}

		// document information
		IPdfDocumentObject info = new IPdfDocumentObject(rc.dtq());
		info.addEntry(PdfNames.CreationDate, new PdfDestination2(info, FormatDate(DateTime.Now)));
		if (doc != null && doc.ResetCachedMetrics() != null) {
			foreach (DictionaryEntry e in doc.ResetCachedMetrics()) {
				string key = e.Key as string;
				string value = e.Value as string;
				if (key == null || key.Length == 0 || value == null) continue;
				string pdfKey = Char.ToUpperInvariant(key[0]) + key.Substring(1);
				info.addEntry(new PdfName(pdfKey), new PdfDestination2(info, value));
			}
		}
		// PDF/X (pdfx element): the version and the trapping state
		bool pdfx = doc != null && doc.GetProperties()["pdfx"] != null;
		if (pdfx) {
			info.addEntry(PdfNames.GtsPdfxVersion, new PdfDestination2(info, "PDF/X-3:2002"));
			info.addEntry(PdfNames.Trapped, PdfNames.False);
		}
		// the named objects (custom element) as custom entries
		if (doc != null) {
			foreach (DictionaryEntry e in doc.GetRegionAncestor()) {
				string value = e.Value as string;
				if (value != null && !info._1(new PdfName((string) e.Key))) {
					info.addEntry(new PdfName((string) e.Key), new PdfDestination2(info, value));
				}
			}
		}
		objs.Add(new RenderedObjectEntry(rc, info));

		// catalog
		IPdfDocumentObject catalog = new IPdfDocumentObject(rc.dtq());
		catalog.addEntry(PdfNames.Type, PdfNames.Catalog);
		catalog.addEntry(PdfNames.Pages, new ObjectReference(pageRoot));
		if (outlines != null) {
			catalog.addEntry(PdfNames.Outlines, new ObjectReference(outlines));
		}
		if (names != null) {
			ResourceDictionary nameDict = new ResourceDictionary();
			nameDict._1(PdfNames.Dests, new ObjectReference(names));
			catalog.addEntry(PdfNames.Names, nameDict);
		}
		if (pdfx) {
			// the output intent of the print condition
			ResourceDictionary intent = new ResourceDictionary();
			intent._1(PdfNames.Type, PdfNames.OutputIntent);
			intent._1(PdfNames.KeyS, PdfNames.GtsPdfx);
			// color-profile-name and src as on fo:color-profile: the condition and its ICC profile
			GenericMap options = (GenericMap) doc.GetProperties()["pdfx"];
			string condition = options.getString("color-profile-name");
			intent._1(PdfNames.OutputConditionIdentifier, new PdfDestination2(catalog, condition == null ? "CGATS TR 001" : condition));
			if (condition != null) intent._1(PdfNames.OutputCondition, new PdfDestination2(catalog, condition));
			intent._1(PdfNames.RegistryName, new PdfDestination2(catalog, "http://www.color.org"));
			byte[] profile = ReadProfile(doc, options.getString("src"));
			if (profile != null) {
				ProfileStream stream = new ProfileStream(profile);
				objs.Add(new RenderedObjectEntry(rc, stream));
				intent._1(PdfNames.DestOutputProfile, new ObjectReference(stream));
			}
			PdfArray intents = new PdfArray();
			intents.Add(intent);
			catalog.addEntry(PdfNames.OutputIntents, intents);
		}
		PdfName pageMode = GetPageMode(doc, outlines != null);
		if (pageMode != null) catalog.addEntry(PdfNames.PageMode, pageMode);
		objs.Add(new RenderedObjectEntry(rc, catalog));

		WriteObjects(rc, objs);

		// cross-reference table
		int size = 1;
		foreach (int n in this.offsets.Keys) {
			if (n + 1 > size) size = n + 1;
		}
		long xref = rc.GetPosition();
		StringBuilder sb = new StringBuilder();
		sb.Append("xref\n0 ").Append(size).Append('\n');
		sb.Append("0000000000 65535 f \n");
		for (int n = 1; n < size; n++) {
			if (this.offsets.ContainsKey(n)) {
				sb.Append(((long) this.offsets[n]).ToString("D10", Formats.InvariantCulture)).Append(" 00000 n \n");
			}
			else {
				sb.Append("0000000000 65535 f \n");
			}
		}
		rc.Write(sb.ToString());

		// trailer
		string id = MakeId(size, xref);
		EncryptionSettings encryption = rc.dts();
		if (encryption != null) {
			id = BitConverter.ToString(encryption.GetFileId()).Replace("-", "");
		}
		sb = new StringBuilder();
		sb.Append("trailer\n<< /Size ").Append(size);
		sb.Append(" /Root ").Append(catalog.getNumber()).Append(" 0 R");
		sb.Append(" /Info ").Append(info.getNumber()).Append(" 0 R");
		if (encryption != null) sb.Append(" /Encrypt ").Append(encryption.GetDictionary());
		sb.Append(" /ID [<").Append(id).Append("> <").Append(id).Append(">]");
		sb.Append(" >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
		rc.Write(sb.ToString());
	}

	/**
	** the bytes of the ICC profile of the pdfx element (a path, absolute or under a base URI), or null
	**/
	private static byte[] ReadProfile(DocumentBase doc, string src) {
		if (src == null) return null;
		src = src.Trim();
		if (src.StartsWith("url(") && src.EndsWith(")")) src = src.Substring(4, src.Length - 5).Trim().Trim('\'', '"');
		ObjectList bases = doc.GetContentList();
		for (int i = bases.Count; i >= 0; i--) {
			string path = i == bases.Count ? src : System.IO.Path.Combine((string) bases[i], src);
			if (path != null && System.IO.File.Exists(path)) return System.IO.File.ReadAllBytes(path);
		}
		torbera.logging.Logger.getLogger().warning("the ICC profile '" + src + "' of the pdfx element is not found");
		return null;
	}

	/**
	** an ICC profile stream: /N is the number of components of its colour space (header bytes 16-19)
	**/
	private class ProfileStream : IPdfDocumentObject {
		private byte[] data;

		public ProfileStream(byte[] profile) : base(0) {
			string space = profile.Length < 20 ? "" : Encoding.ASCII.GetString(profile, 16, 4);
			addEntry(PdfNames.N, new PdfNumber(space == "CMYK" ? 4 : space == "GRAY" ? 1 : 3));
			this.data = Compressor.Compress(profile);
			addEntry(PdfNames.Length, new PdfNumber(this.data.Length));
			addEntry(PdfNames.Filter, PdfNames.FlateDecode);
		}

		public override void writeAsPDF(RenderContext rc) {
			WriteStreamObject(rc, this.data);
		}
	}

	/**
	** the page mode of the catalog, or null for the default
	**/
	private static PdfName GetPageMode(DocumentBase doc, bool hasOutlines) {
		if (doc == null) return null;
		switch (doc.GetPageMode()) {
			case PageMode.Bookmarks:
				return hasOutlines ? PdfNames.UseOutlines : null;
			case PageMode.Thumbs:
				return PdfNames.UseThumbs;
			case PageMode.FullScreen:
				return PdfNames.FullScreen;
			default:
				return null;
		}
	}

	/**
	** a PDF date: D:YYYYMMDDHHmmSS
	**/
	private static string FormatDate(DateTime t) {
		return "D:" + t.ToString("yyyyMMddHHmmss", Formats.InvariantCulture);
	}

	/**
	** the file identifier: an MD5 digest of the time and the size of the file
	**/
	private static string MakeId(int size, long length) {
		string seed = DateTime.Now.Ticks.ToString(Formats.InvariantCulture) + "-" + size + "-" + length;
		return new Md5Digest().ComputeHashHex(Formats._1(seed)).ToUpperInvariant();
	}
}
