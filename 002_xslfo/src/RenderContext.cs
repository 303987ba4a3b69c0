using System;
using System.IO;
using System.Text;
using xslfo;
using xslfo.collections;
using xslfo.utils.security;

/**
 * the rendering context: writes the bytes of the PDF file, numbers its objects and holds the
 * document state while a document is rendered. Other areas add their services in RenderContext.*.cs.
 *
 * Bytes go to the innermost open buffer (see PushBuffer), else to the destination stream. Only
 * bytes written to the destination stream count towards the file position used by the xref table.
 */
internal partial class RenderContext {

	private static readonly byte[] spaceBytes = Formats._1(" ");
	private static readonly byte[] newlineBytes = Formats._1("\n");
	private static readonly byte[] beginObjBytes = Formats._1(" 0 obj\n");
	private static readonly byte[] endObjBytes = Formats._1("endobj\n");
	private static readonly byte[] beginDictBytes = Formats._1("<<");
	private static readonly byte[] endDictBytes = Formats._1(">>");
	private static readonly byte[] beginArrayBytes = Formats._1("[");
	private static readonly byte[] endArrayBytes = Formats._1("]");
	private static readonly byte[] beginStreamBytes = Formats._1("\nstream\n");
	private static readonly byte[] endStreamBytes = Formats._1("\nendstream\n");
	private static readonly byte[] endPathBytes = Formats._1(" n");

	/** the document being rendered **/
	private DocumentBase document;

	/** the stream the PDF file is written to **/
	private Stream destination;

	/** bytes written to the destination stream so far **/
	private long position = 0;

	/** open buffers, innermost last **/
	private ObjectList buffers = new ObjectList();

	/** object numbers of the file **/
	private IdGenerator ids = new IdGenerator();

	/** document properties (addProperty/getProperty) **/
	private GenericMap properties = new GenericMap();

	/** network credentials by URL prefix **/
	private GenericMap credentials = new GenericMap();

	/** encryption settings, null when the file is not encrypted **/
	private EncryptionSettings encryption;

	/** named destinations: id -> logical page number **/
	private GenericMap destinationPages = new GenericMap();

	/** links registered on pages: reference -> first logical page number **/
	private GenericMap linkPages = new GenericMap();

	/** whether bookmarks are shown open **/
	private bool bookmarksOpen = false;

	/** set once terminate has finished the file **/
	private bool terminated = false;

	public RenderContext(DocumentBase document) {
		this.document = document;
	}

	// ---------------------------------------------------------------------------------------
	// output
	// ---------------------------------------------------------------------------------------

	/**
	** sets the stream the PDF file is written to and starts the file.
	**/
	public void setDestinationStream(Stream s) {
		this.destination = s;
		this.position = 0;
		if (this.document != null) {
			this.document.initialiseRenderer();
		}
	}

	public Stream getDestinationStream() {
		return this.destination;
	}

	/**
	** bytes written to the destination stream so far: the offset of the next byte.
	**/
	public long GetPosition() {
		return this.position;
	}

	/**
	** sends all further output to a new buffer until PopBuffer.
	**/
	public void PushBuffer() {
		this.buffers.Add(new MemoryStream());
	}

	/**
	** closes the innermost buffer and returns its bytes.
	**/
	public byte[] PopBuffer() {
		MemoryStream ms = (MemoryStream) this.buffers[this.buffers.Count - 1];
		this.buffers.RemoveAt(this.buffers.Count - 1);
		return ms.ToArray();
	}

	/**
	** writes bytes to the current output.
	**/
	public RenderContext Write(byte[] b) {
		if (b == null) return this;
		if (this.buffers.Count > 0) {
			((MemoryStream) this.buffers[this.buffers.Count - 1]).Write(b, 0, b.Length);
		}
		else {
			if (this.destination == null) {
				throw new InvalidOperationException("no destination stream for the PDF output");
			}
			this.destination.Write(b, 0, b.Length);
			this.position += b.Length;
		}
		return this;
	}

	public RenderContext Write(string s) {
		if (s == null) return this;
		return Write(Formats._1(s));
	}

	public RenderContext Write(float f) {
		PdfNumberWriter.WriteFloat(this, f);
		return this;
	}

	public RenderContext Write(int i) {
		return Write(Convert.ToString(i, Formats.InvariantCulture));
	}

	public RenderContext _1(byte[] b) {
		return Write(b);
	}

	public RenderContext _1(string s) {
		return Write(s);
	}

	/**
	** writes an integer
	**/
	public RenderContext _1(int i) {
		return Write(i);
	}

	public void WriteSpace() {
		Write(spaceBytes);
	}

	/**
	** writes a space
	**/
	public void _2() {
		Write(spaceBytes);
	}

	/**
	** writes a newline
	**/
	public void _3() {
		Write(newlineBytes);
	}

	/**
	** starts the stream body of the object being written
	**/
	public void BeginStream() {
		Write(beginStreamBytes);
	}

	public void _4() {
		BeginStream();
	}

	/**
	** writes the (already encoded) bytes of a stream body.
	**/
	public void WriteStream(object owner, byte[] bytes) {
		Write(bytes);
	}

	public void _1(object owner, byte[] bytes) {
		WriteStream(owner, bytes);
	}

	/**
	** ends the stream body
	**/
	public void EndStream() {
		Write(endStreamBytes);
	}

	public void _5() {
		EndStream();
	}

	/**
	** opens indirect object n: "n 0 obj"
	**/
	public void dup(int n) {
		Write(n);
		Write(beginObjBytes);
	}

	/**
	** closes an indirect object: "endobj"
	**/
	public void _6() {
		Write(newlineBytes);
		Write(endObjBytes);
	}

	/** opens a dictionary **/
	public void _7() {
		Write(beginDictBytes);
	}

	/** closes a dictionary **/
	public void _8() {
		Write(endDictBytes);
	}

	/** opens an array **/
	public void _9() {
		Write(beginArrayBytes);
	}

	/** closes an array **/
	public void _10() {
		Write(endArrayBytes);
	}

	/**
	** ends the current path without filling or stroking it (used after a clipping rectangle).
	**/
	public void ClearPath() {
		Write(endPathBytes);
	}

	// ---------------------------------------------------------------------------------------
	// numbering
	// ---------------------------------------------------------------------------------------

	/**
	** the object number generator of the file
	**/
	public IdGenerator dtn() {
		return this.ids;
	}

	/**
	** returns a new object number
	**/
	public int NextObjectNumber() {
		return this.ids.NextId();
	}

	public int dtq() {
		return NextObjectNumber();
	}

	// ---------------------------------------------------------------------------------------
	// document
	// ---------------------------------------------------------------------------------------

	/**
	** the document being rendered
	**/
	public DocumentBase dtp() {
		return this.document;
	}

	/**
	** finishes the PDF file (once).
	**/
	public void terminate() {
		if (this.terminated) return;
		this.terminated = true;
		if (this.document != null && this.destination != null) {
			this.document.render();
		}
		if (this.destination != null) {
			this.destination.Flush();
		}
	}

	public object getProperty(string key) {
		return this.properties[key];
	}

	public void addProperty(string key, string value) {
		this.properties[key] = value;
	}

	/**
	** the options of the document (its properties) handed to the layout of deferred lines
	**/
	public GenericMap GetLayoutOptions() {
		return this.properties;
	}

	/**
	** sets the network credentials used for URLs starting with the prefix
	**/
	public void SetDocumentInfo(string prefix, string user, string password, string domain) {
		Credentials c = new Credentials();
		c.userName = user;
		c.password = password;
		c.domain = domain;
		this.credentials[prefix == null ? "" : prefix] = c;
	}

	/**
	** returns the credentials registered for the longest prefix of the url, or null
	**/
	public Credentials duv(string url) {
		if (url == null) return null;
		Credentials found = null;
		int foundLength = -1;
		foreach (System.Collections.DictionaryEntry e in this.credentials) {
			string prefix = (string) e.Key;
			if (url.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && prefix.Length > foundLength) {
				found = (Credentials) e.Value;
				foundLength = prefix.Length;
			}
		}
		return found;
	}

	public EncryptionSettings dts() {
		return this.encryption;
	}

	public void _1(EncryptionSettings settings) {
		this.encryption = settings;
	}

	/**
	** whether bookmarks are shown open
	**/
	public bool AreBookmarksOpen() {
		return this.bookmarksOpen;
	}

	public void SetBookmarksOpen(bool open) {
		this.bookmarksOpen = open;
	}

	// ---------------------------------------------------------------------------------------
	// destinations and links
	// ---------------------------------------------------------------------------------------

	/**
	** registers a named destination (an id) on a logical page; the first page seen is kept.
	**/
	public void _1(string name, int page) {
		if (name == null) return;
		if (this.destinationPages[name] == null) {
			this.destinationPages[name] = page;
		}
	}

	/**
	** returns the logical page number of an id, or 0 when unknown
	**/
	public int dus(string id) {
		if (id == null) return 0;
		object o = this.destinationPages[id];
		return o == null ? 0 : (int) o;
	}

	/**
	** registers a link to a reference from a logical page; first tells whether the linking
	** node starts on that page.
	**/
	public void _1(string reference, int page, bool first) {
		if (reference == null) return;
		if (first || this.linkPages[reference] == null) this.linkPages[reference] = page;
		// the reference is an index-key: the page is a citation of that key
		AddIndexCitation(reference, new TextNode2(page, page));
	}

	/** page-number references: reference -> object[] {name, logical page} **/
	private GenericMap pageNumberReferences = new GenericMap();

	/** page-count references: reference -> object[] {value, logical page} **/
	private GenericMap pageCountReferences = new GenericMap();

	/**
	** records a page-number inline: its reference and id, on a logical page. The number is
	** resolved when the reference is drawn.
	**/
	public void dvl(string reference, string name, int page) {
		if (reference == null) return;
		this.pageNumberReferences[reference] = new object[] { name, page };
	}

	/**
	** records a page-count inline: its reference and value, on a logical page.
	**/
	public void _2(string reference, string value, int page) {
		if (reference == null) return;
		this.pageCountReferences[reference] = new object[] { value, page };
	}

	public GenericMap GetPageNumberReferences() {
		return this.pageNumberReferences;
	}

	public GenericMap GetPageCountReferences() {
		return this.pageCountReferences;
	}

	public GenericMap GetDestinationPages() {
		return this.destinationPages;
	}

	// ---------------------------------------------------------------------------------------
	// borders and backgrounds
	// ---------------------------------------------------------------------------------------

	public BorderRenderer CreateBorderRenderer(FlowObject2 area, AreaBox box, Traits traits, ContentAppender append) {
		return new BorderRenderer(area, box, traits, append);
	}

	public BackgroundRenderer CreateBackgroundRenderer(FlowObject2 area, AreaBox box, Traits traits, ContentAppender append, ObjectList images) {
		return new BackgroundRenderer(area, box, traits, append, images);
	}

	public BorderRenderer _1(FlowObject2 area, AreaBox box, Traits traits, ContentAppender append) {
		return CreateBorderRenderer(area, box, traits, append);
	}

	public BackgroundRenderer _1(FlowObject2 area, AreaBox box, Traits traits, ContentAppender append, ObjectList images) {
		return CreateBackgroundRenderer(area, box, traits, append, images);
	}
}
