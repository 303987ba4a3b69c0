using System;
using System.IO;
using System.Text;
using xslfo;
using xslfo.collections;
using xslfo.utils.security;
using System.Drawing;
using Svg;
using torbera.logging;

/**
 * the rendering context: writes the bytes of the PDF file, numbers its objects and holds the
 * document state while a document is rendered. Other areas add their services in RenderContext.*.cs.
 *
 * Bytes go to the innermost open buffer (see PushBuffer), else to the destination stream. Only
 * bytes written to the destination stream count towards the file position used by the xref table.
 */
internal class RenderContext {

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

	/** named destinations: id -> format of its page's page-sequence **/
	private GenericMap destinationFormats = new GenericMap();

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
	** registers a named destination (an id) on a logical page numbered in a format; the first
	** page seen is kept.
	**/
	public void _1(string name, int page, string format) {
		if (name == null) return;
		if (this.destinationPages[name] == null) {
			this.destinationPages[name] = page;
			this.destinationFormats[name] = format;
		}
	}

	public string GetDestinationFormat(string id) {
		return id == null ? null : (string) this.destinationFormats[id];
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

	// The named counters of the custom-counter extension elements.
	/** counters by counter-name **/
	private GenericMap counters = new GenericMap();

	/// <summary>
	/// The counter named by the node's counter-name, set to its counter-initial-value (0 when
	/// none) when first used or when the node gives one; the node's counter-pre-increment and
	/// counter-post-increment ("true") say when it counts.
	/// </summary>
	public SequenceState GetCounter(FlowObject2 node) {
		string name = node.@get(271).getString();
		SequenceState state = (SequenceState) counters[name];
		if (state == null || node.HasSpecifiedProperty(274)) {
			state = new SequenceState();
			int initial = 0;
			if (node.HasSpecifiedProperty(274)) {
				int.TryParse(node.@get(274).getString(), out initial);
			}
			state.CurrentValue = initial;
			counters[name] = state;
		}
		state.IsPreIncrement = "true".Equals(node.@get(273).getString());
		state.IsPostIncrement = "true".Equals(node.@get(272).getString());
		return state;
	}

	/** open index ranges: id of the fo:begin-index-range -> { index-key, first page } **/
	private GenericMap indexRanges = new GenericMap();

	/// <summary>
	/// A fo:begin-index-range (begin) or fo:end-index-range written on a page: the end gives its
	/// index-key a citation of the pages from the begin (its ref-id) to this page.
	/// </summary>
	public void AddIndexRangePoint(FlowObject2 marker, bool begin, int page) {
		if (begin) {
			string id = marker.@get(221).getSpecified();
			string key = marker.@get(222).getSpecified();
			if (!ConfigFlags.IsNullOrEmpty(id) && !ConfigFlags.IsNullOrEmpty(key)) {
				this.indexRanges[id] = new object[] { key, page };
			}
			return;
		}
		object[] range = (object[]) this.indexRanges[marker.@get(226).getSpecified()];
		if (range != null) {
			AddIndexCitation((string) range[0], new TextNode2((int) range[1], page));
		}
	}

	/** the areas whose text is made again before held pages are written: custom-counter-max and index items **/
	private ObjectList deferredAreas = new ObjectList();

	/** whether finished pages are held back: once a custom-counter-max has been laid out **/
	private bool holdingPages = false;

	/** the pages held back until the counters have their final values **/
	private ObjectList heldPages = new ObjectList();

	/// <summary>
	/// A custom-counter-max area has been laid out: its page, and the pages after it, are written
	/// only at the end of the document, when the counter has its final value.
	/// </summary>
	public void AddCounterMax(InlineArea area) {
		this.deferredAreas.Add(area);
		this.holdingPages = true;
	}

	/// <summary>
	/// An area whose text depends on pages written before it (an index item): made again before
	/// each held page is written.
	/// </summary>
	public void AddDeferredArea(InlineArea area) {
		this.deferredAreas.Add(area);
	}

	/// <summary>
	/// Holds the finished page back (true) while custom-counter-max areas wait for their value.
	/// </summary>
	public bool HoldPage(PageLayout page) {
		if (!this.holdingPages) {
			return false;
		}
		this.heldPages.Add(page);
		return true;
	}

	public bool IsHoldingPages() {
		return this.holdingPages;
	}

	/// <summary>
	/// The held pages; pages are no longer held after this.
	/// </summary>
	public ObjectList TakeHeldPages() {
		this.holdingPages = false;
		ObjectList pages = this.heldPages;
		this.heldPages = new ObjectList();
		return pages;
	}

	/// <summary>
	/// Makes the text of the deferred areas again: the final values of the counters, the pages
	/// cited so far.
	/// </summary>
	public void UpdateDeferredAreas() {
		foreach (InlineArea area in this.deferredAreas) {
			area.updateDynamicContent(this);
			area.calculateWidth(this, null);
		}
	}

	// The layout side of the render context: the line breaker and its helpers, and the numbering
	// state of dynamic inlines.
	private LineBreakClassifier lineBreakClassifier = new LineBreakClassifier();
	private KerningContext kerningContext = new KerningContext();
	private BlockLayoutEngine layoutEngine = new BlockLayoutEngine();
	private SequenceState sequenceState;
	/// <summary>lines holding images are written like any other line</summary>
	private bool imageLayoutDisabled = true;

	/// <summary>
	/// A new, empty list for the line breaker to collect the words of a line set in.
	/// </summary>
	public ObjectList dva() {
		return new ObjectList();
	}

	public LineBreakClassifier duc() {
		return lineBreakClassifier;
	}

	public KerningContext dul() {
		return kerningContext;
	}

	public BlockLayoutEngine getLayoutEngine() {
		return layoutEngine;
	}

	/// <summary>
	/// No post-layout handler is registered for line sets.
	/// </summary>
	public AreaHandler getHandler(LineBlockArea lineSet) {
		return null;
	}

	/// <summary>
	/// No page layout manager is registered for reference areas.
	/// </summary>
	public PageLayoutManager GetPageLayoutManager(CompositeBlock block) {
		return null;
	}

	public bool IsImageLayoutDisabled() {
		return imageLayoutDisabled;
	}

	public void SetImageLayoutDisabled(bool value) {
		imageLayoutDisabled = value;
	}

	/// <summary>
	/// The numbering state that dynamic number inlines read, or null when none is set.
	/// </summary>
	public SequenceState GetSequenceState(FlowObject2 node) {
		if (node != null && node.HasSpecifiedProperty(271)) {
			return GetCounter(node);
		}
		return sequenceState;
	}

	public SequenceState _1(FlowObject2 node) {
		return GetSequenceState(node);
	}

	public void SetSequenceState(SequenceState state) {
		sequenceState = state;
	}

	// the page side of the render context: the page being laid out and the page tracker.
	/** writes the finished pages (set by LogicalPageHandler) **/
	private PageTracker pageTracker;

	/**
	** the page being laid out, null between pages
	**/
	public PageLayout dua() {
		return dtt().GetCurrentPage();
	}

	public PageTracker dtr() {
		return this.pageTracker;
	}

	public void SetPageTracker(PageTracker tracker) {
		this.pageTracker = tracker;
	}

	// Fonts and images of the rendering context.
	/// <summary>
	/// The font provider of the document.
	/// </summary>
	public FontProvider dtw()
	{
		return dtp().InitializeNodeId();
	}

	public FontProvider getFontManager()
	{
		return dtw();
	}

	/// <summary>
	/// The image of the SVG markup of an fo:instream-foreign-object; null when it cannot be made.
	/// The Svg package draws it through PdfSvgRenderer into the content of a form XObject, a vector
	/// image whose intrinsic size is the SVG's own width and height (or viewBox) in points: its px
	/// at dpi per inch when dpi is given, else at the package's own resolution (96, as CSS has it).
	/// </summary>
	public ImageSource _1(string id, string svg, int dpi)
	{
		try
		{
			SvgDocument doc = SvgDocument.FromSvg<SvgDocument>(svg);
			if (dpi > 0)
			{
				doc.Ppi = dpi;
			}
			SizeF size = doc.GetDimensions();
			// drawn through a renderer of its own, the root's viewport must not be in percent
			doc.Width = new SvgUnit(SvgUnitType.Pixel, size.Width);
			doc.Height = new SvgUnit(SvgUnitType.Pixel, size.Height);
			int width = Math.Max(1, (int)Math.Round(size.Width * 72000f / doc.Ppi));
			int height = Math.Max(1, (int)Math.Round(size.Height * 72000f / doc.Ppi));
			PdfSvgRenderer.FoldOpacity(doc, 1f);
			string content;
			PdfSvgRenderer renderer = new PdfSvgRenderer(this, id, doc.Ppi);
			using (renderer)
			{
				doc.Draw(renderer);
				content = renderer.GetContent();
			}
			// the form's unit is the point, y down from the top-left corner (its matrix flips it), so
			// that ExternalImageWriter's placement puts that corner at the top-left of the image area
			float w = width / 1000f;
			float h = height / 1000f;
			content = "0 0 " + PdfNumberWriter.Format(w, 3) + " " + PdfNumberWriter.Format(h, 3) + " re W n\n"
				+ PdfNumberWriter.Format(w / size.Width, 6) + " 0 0 " + PdfNumberWriter.Format(h / size.Height, 6) + " 0 0 cm\n"
				+ content;
			PdfPage form = new PdfPage();
			form.AddArrayEntry(PdfNames.Matrix, new float[] { 1, 0, 0, -1, 0, 1 });
			form.addEntry(PdfNames.Filter, PdfNames.FlateDecode);
			form.SetContent(Compressor.Compress(System.Text.Encoding.ASCII.GetBytes(content)));
			ResourceSet resources = new ResourceSet();
			if (!renderer.GetXObjects().IsEmpty())
			{
				resources.Add(PdfNames.XObject, renderer.GetXObjects());
			}
			if (!renderer.GetStates().IsEmpty())
			{
				resources.Add(PdfNames.ExtGState, renderer.GetStates());
			}
			form.SetResources(resources);
			foreach (PdfImageObject image in renderer.GetImages())
			{
				form.AddRenderedChild(image);
			}
			return new SvgFormImage(form, width, height);
		}
		catch (Exception e)
		{
			Logger.getLogger().warning("cannot draw the SVG of instream-foreign-object '" + id + "': " + e.Message);
			return null;
		}
	}

    // Shorthand handlers kept per render context.
    private ShorthandPropertyHandler[] shorthandHandlers = new ShorthandPropertyHandler[PropertyRegistry.PropertyConstructors.Length];

    /// <summary>
    /// The handler for shorthand id, built from the registry on first use and then reused. Null
    /// when the id has no handler.
    /// </summary>
    public ShorthandPropertyHandler duq(int id)
    {
        if (id < 0 || id >= shorthandHandlers.Length)
        {
            return null;
        }
        if (shorthandHandlers[id] == null)
        {
            System.Reflection.ConstructorInfo constructor = PropertyRegistry.PropertyConstructors[id];
            if (constructor == null)
            {
                return null;
            }
            shorthandHandlers[id] = constructor.Invoke(new object[0]) as ShorthandPropertyHandler;
        }
        return shorthandHandlers[id];
    }

    // the services of the render context that the parse pipeline uses: the page driver, the page
    // destination, the hand-off of finished top-level blocks, markers and index citations.
    /** the page driver, made on first use **/
    private PageContext pageContext;

    /** where finished pages go (see ResourceManager.getDestination) **/
    private LogicalPageHandlerBase pageDestination;

    /** the last top-level block handed to layout, and the parse context it came with **/
    private Block currentBlock;
    private LayoutContext layoutContext;

    /** fo:marker elements by class name **/
    private LayoutContext.MarkerTable markerTable = new LayoutContext.MarkerTable();

    /** page-number citations by index key (ObjectList of TextNode2) **/
    private GenericMap indexCitations = new GenericMap();

    public PageContext dtt() {
        if (this.pageContext == null) {
            this.pageContext = new PageContext();
        }
        return this.pageContext;
    }

    public PageContext GetPageContext() {
        return dtt();
    }

    /**
     * sets the destination of finished pages
     */
    public void _1(LogicalPageHandlerBase destination) {
        this.pageDestination = destination;
    }

    public LogicalPageHandlerBase GetPageDestination() {
        return this.pageDestination;
    }

    /**
     * a top-level block is complete; SetLayoutContext follows and hands it to the page driver
     */
    public void SetCurrentBlock(Block block) {
        this.currentBlock = block;
    }

    public Block GetCurrentBlock() {
        return this.currentBlock;
    }

    /**
     * records the parse context of the current block and hands the block to the page driver
     */
    public void SetLayoutContext(LayoutContext context) {
        this.layoutContext = context;
        if (this.currentBlock != null) {
            Block block = this.currentBlock;
            this.currentBlock = null;
            dtt().addBlock(context, block);
        }
    }

    public LayoutContext GetLayoutContext() {
        return this.layoutContext;
    }

    public LayoutContext.MarkerTable GetMarkers() {
        return this.markerTable;
    }

    /**
     * Finds the marker that a fo:retrieve-marker on the given logical page shows. A marker's page
     * range is recorded by ExtentTracker.Include when it is laid out; pageSequenceId is the node id
     * of the current page sequence (ExtentTracker.GetStamp). Returns null when none qualifies.
     */
    public ExtentTracker _1(string className, string position, int page, string boundary, long pageSequenceId) {
        if (className == null) {
            return null;
        }
        ObjectList markers = this.markerTable.Get(className);
        if (markers == null || markers.Count == 0) {
            return null;
        }
        bool samePageSequence = "page-sequence".Equals(boundary);
        bool samePage = "page".Equals(boundary);
        bool last = "last-starting-within-page".Equals(position) || "last-ending-within-page".Equals(position);

        ExtentTracker found = null;
        // markers on this page
        foreach (ExtentTracker marker in markers) {
            if (samePageSequence && marker.GetStamp() != pageSequenceId) {
                continue;
            }
            bool matches;
            if ("first-starting-within-page".Equals(position) || "last-starting-within-page".Equals(position)) {
                matches = marker.IsMinimum(page);
            }
            else if ("last-ending-within-page".Equals(position)) {
                matches = marker.IsMaximum(page);
            }
            else {
                // first-including-carryover
                matches = marker.IsWithin(page);
            }
            if (matches) {
                found = marker;
                if (!last) {
                    return found;
                }
            }
        }
        if (found != null || samePage) {
            return found;
        }
        // otherwise the last marker that started on an earlier page
        foreach (ExtentTracker marker in markers) {
            if (samePageSequence && marker.GetStamp() != pageSequenceId) {
                continue;
            }
            if (marker.StartsAtOrBefore(page - 1)) {
                found = marker;
            }
        }
        return found;
    }

    /**
     * the page-number citations recorded for an index key (ObjectList of TextNode2), or null
     */
    public ObjectList dut(string key) {
        if (key == null) {
            return null;
        }
        return (ObjectList)this.indexCitations[key];
    }

    /**
     * records a page-number citation for an index key (the layout calls this when an element with
     * that index-key is placed)
     */
    public void AddIndexCitation(string key, TextNode2 citation) {
        if (key == null || citation == null) {
            return;
        }
        ObjectList list = (ObjectList)this.indexCitations[key];
        if (list == null) {
            list = new ObjectList();
            this.indexCitations[key] = list;
        }
        list.Add(citation);
    }

	// The table border resolvers: dum() for the separate border model, dun() for the collapsed one.
	// A new resolver is made for every table.
	public BorderResolver dum()
	{
		return new TableBorderResolver();
	}

	public BorderResolver dun()
	{
		return new CollapsedBorderResolver();
	}
}
