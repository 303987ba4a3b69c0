using System;
using xslfo.collections;

/**
 * a page being written: collects the text, graphics, links and destinations drawn on it, then
 * becomes the /Page object with its content stream.
 *
 * Layout positions are in millipoints with the origin at the bottom left. Text objects
 * (PdfShape) write points, so they go straight into the content stream; other drawables are
 * written inside "q 0.001 0 0 0.001 0 0 cm ... Q".
 */
internal partial class Page : IPdfDocumentObject {

	private static readonly string beginScaled = "q 0.001 0 0 0.001 0 0 cm\n";
	private static readonly string endScaled = "\nQ\n";

	private RenderContext context;
	private PageLayout layout;

	/** the drawables (IRenderable) in the order they were added **/
	private ObjectList drawables = new ObjectList();

	/** the XObjects the content draws: name -> reference **/
	private ResourceDictionary xobjects = new ResourceDictionary();

	/** the fonts the content uses: name -> reference **/
	private ResourceDictionary fonts = new ResourceDictionary();

	/** named destinations on this page: name -> PdfShape, in order **/
	private GenericMap destinations = new GenericMap();
	private ObjectList destinationNames = new ObjectList();

	public Page(RenderContext rc, PageLayout layout) : base(0) {
		this.context = rc;
		this.layout = layout;
	}

	public RenderContext GetRenderContext() {
		return this.context;
	}

	public RenderContext dtc() {
		return this.context;
	}

	public PageLayout GetPageLayout() {
		return this.layout;
	}

	public PageLayout dte() {
		return this.layout;
	}

	/**
	** the XObject names of the page
	**/
	public IPdfDictionary dtd() {
		return this.xobjects;
	}

	/**
	** adds a text object
	**/
	public void _1(PdfShape shape) {
		if (shape == null) return;
		this.drawables.Add(shape);
		PdfFont font = shape.getFont();
		if (font != null) {
			this.fonts._1(font.GetResourceName(), new ObjectReference(font));
		}
	}

	/**
	** adds a placed image or form
	**/
	public void AddGraphic(PdfGraphicBase graphic) {
		if (graphic == null) return;
		this.drawables.Add(graphic);
		if (graphic is PdfImageBlock) {
			PdfImageObject image = ((PdfImageBlock) graphic).getImageXObject();
			if (image != null) this.xobjects._1(image.djv(), new ObjectReference(image));
		}
		else if (graphic is PdfExternalGraphic) {
			PdfPage form = ((PdfExternalGraphic) graphic).getImageFormXObject();
			if (form != null) this.xobjects._1(form.djv(), new ObjectReference(form));
		}
	}

	/**
	** adds a forward reference (a form drawn at its place, filled later); its XObject name is
	** registered through dtd().
	**/
	public void _1(ForwardReference reference) {
		if (reference == null) return;
		this.drawables.Add(reference);
	}

	/**
	** adds any other drawable (rules, borders...)
	**/
	public void AddDrawable(IRenderable drawable) {
		if (drawable == null) return;
		this.drawables.Add(drawable);
	}

	/**
	** whether the page has a destination of that name
	**/
	public bool _1(string name) {
		return name != null && this.destinations[name] != null;
	}

	/**
	** adds a named destination at the position of the shape
	**/
	public void _1(string name, PdfShape shape) {
		if (name == null || shape == null) return;
		if (this.destinations[name] == null) this.destinationNames.Add(name);
		this.destinations[name] = shape;
	}

	/**
	** renders the page: its content stream, link annotations and the /Page object go to objs;
	** its named destinations go to the document.
	**/
	public void _1(RenderContext rc, ObjectList objs, ContentBlock parent) {
		GetOrAssignNumber(rc);

		// content stream
		PageContentStream content = new PageContentStream(Compressor.Compress(WriteContent(rc)));
		objs.Add(new RenderedObjectEntry(rc, content));

		// link annotations
		PdfArray annots = new PdfArray();
		if (this.layout != null) {
			foreach (System.Collections.DictionaryEntry e in this.layout.GetNamedAreas()) {
				_19 link = e.Value as _19;
				if (link != null) link.MakeAnnotations(rc, objs, this, annots);
			}
		}

		// named destinations
		PdfFile file = GetPdfFile(rc);
		foreach (string name in this.destinationNames) {
			PdfShape shape = (PdfShape) this.destinations[name];
			if (file != null) file.AddNamedDestination(name, MakeDestination(shape.ctc, shape.ctd));
		}

		// the page dictionary
		addEntry(PdfNames.Type, PdfNames.Page);
		if (parent != null) addEntry(PdfNames.Parent, new StreamResource(parent));
		PdfArray box = new PdfArray();
		box.Add(new PdfNumber(0));
		box.Add(new PdfNumber(0));
		box.Add(new PdfNumber(GetWidth() / 1000f));
		box.Add(new PdfNumber(GetHeight() / 1000f));
		addEntry(PdfNames.MediaBox, box);
		if (rc.dtp() != null && rc.dtp().GetProperties()["pdfx"] != null) {
			// PDF/X (pdfx element): the finished page is the whole page
			addEntry(PdfNames.TrimBox, box);
		}

		ResourceDictionary resources = new ResourceDictionary();
		PdfArray procSet = resources._1();
		procSet.Add(PdfNames.PDF);
		procSet.Add(PdfNames.Text);
		procSet.Add(PdfNames.ImageB);
		procSet.Add(PdfNames.ImageC);
		procSet.Add(PdfNames.ImageI);
		resources._1(PdfNames.ProcSet, procSet);
		if (!this.fonts.IsEmpty()) resources._1(PdfNames.Font, this.fonts);
		if (!this.xobjects.IsEmpty()) resources._1(PdfNames.XObject, this.xobjects);
		addEntry(PdfNames.Resources, resources);
		addEntry(PdfNames.Contents, new ObjectReference(content));
		if (!annots.IsEmpty()) addEntry(PdfNames.Annotations, annots);

		objs.Add(new RenderedObjectEntry(rc, this));

		// the drawables are in the file now
		this.drawables = new ObjectList();
	}

	/**
	** the page width in millipoints
	**/
	public int GetWidth() {
		return this.layout == null ? 595000 : (int) this.layout._1._1;
	}

	/**
	** the page height in millipoints
	**/
	public int GetHeight() {
		return this.layout == null ? 842000 : (int) this.layout._1._2;
	}

	/**
	** a destination array [page /XYZ x y null] on this page (x, y in points)
	**/
	public PdfArray MakeDestination(float x, float y) {
		PdfArray d = new PdfArray();
		d.Add(new ObjectReference(this));
		d.Add(PdfNames.XYZ);
		d.Add(new PdfNumber(x));
		d.Add(new PdfNumber(y));
		d.Add(new PdfNumber(0));
		return d;
	}

	private static PdfFile GetPdfFile(RenderContext rc) {
		PdfDocument doc = rc.dtp() as PdfDocument;
		return doc == null ? null : doc.GetPdfFile();
	}

	/**
	** writes the drawables and returns the bytes of the content stream
	**/
	private byte[] WriteContent(RenderContext rc) {
		PdfGraphicsWriter pts = new PdfBlackTextGraphicsWriter();
		rc.PushBuffer();
		try {
			bool scaled = false;
			foreach (object o in this.drawables) {
				IRenderable r = o as IRenderable;
				if (r == null) continue;
				if (o is PdfShape) {
					if (scaled) {
						rc.Write(endScaled);
						pts.ResetStateCache();
						scaled = false;
					}
				}
				else if (!scaled) {
					pts.EnsurePathEnded(rc);
					rc.Write(beginScaled);
					scaled = true;
				}
				r.writeAsPDF(rc, pts);
			}
			if (scaled) {
				rc.Write(endScaled);
			}
			else {
				pts.EnsurePathEnded(rc);
			}
		}
		finally {
			this.contentBytes = rc.PopBuffer();
		}
		return this.contentBytes;
	}

	private byte[] contentBytes;

	/**
	** the content stream of a page, FlateDecode compressed.
	**/
	private class PageContentStream : IPdfDocumentObject {
		private byte[] data;

		public PageContentStream(byte[] data) : base(0) {
			this.data = data;
		}

		public override void writeAsPDF(RenderContext rc) {
			addEntry(PdfNames.Length, new PdfNumber(this.data.Length));
			addEntry(PdfNames.Filter, PdfNames.FlateDecode);
			WriteStreamObject(rc, this.data);
		}
	}
}
