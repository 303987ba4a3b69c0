using System;

/**
 * a link on a page: collects the rectangles of the areas of one fo:basic-link and becomes one
 * /Link annotation for each rectangle. Rectangles are in points.
 */
internal abstract partial class _19 : IPdfIndirectObject {
	/** the link rectangles: float[4] {left, bottom, right, top} **/
	protected ObjectList rects = new ObjectList();

	/** the link target taken from the inline **/
	protected string target;

	protected _19(int number) : base(number) {
	}

	/**
	** takes the link target from the properties of an inline of the link
	**/
	public void _1(InlineArea inline) {
		if (inline == null || this.target != null) return;
		string t = ReadTarget(inline);
		if (t != null && t.Length > 0) this.target = t;
	}

	/**
	** adds a rectangle
	**/
	public void _1(_12 rect) {
		if (rect != null) this.rects.Add(rect.GetRect());
	}

	/**
	** adds the rectangle of a drawn item
	**/
	public void _1(_13 drawn) {
		if (drawn == null) return;
		float[] r = drawn.GetRect();
		if (r != null) this.rects.Add(r);
	}

	public string GetTarget() {
		return this.target;
	}

	/** the target property of the inline **/
	protected abstract string ReadTarget(InlineArea inline);

	/** adds the action (or destination) entries to an annotation **/
	protected abstract void AddAction(IPdfDocumentObject annotation);

	/**
	** writes one annotation per rectangle into objs and their references into annots.
	**/
	public void MakeAnnotations(RenderContext rc, ObjectList objs, Page page, PdfArray annots) {
		if (this.target == null) return;
		foreach (float[] r in this.rects) {
			if (r[2] - r[0] <= 0 || r[3] - r[1] <= 0) continue;
			IPdfDocumentObject a = new IPdfDocumentObject();
			a.addEntry(PdfNames.Type, PdfNames.Annotation);
			a.addEntry(PdfNames.Subtype, PdfNames.Link);
			PdfArray rect = new PdfArray();
			for (int i = 0; i < 4; i++) rect.Add(new PdfNumber(r[i]));
			a.addEntry(PdfNames.Rect, rect);
			PdfArray border = new PdfArray();
			border.Add(new PdfNumber(0));
			border.Add(new PdfNumber(0));
			border.Add(new PdfNumber(0));
			a.addEntry(PdfNames.Border, border);
			a.addEntry(PdfNames.KeyP, new ObjectReference(page));
			AddAction(a);
			objs.Add(new RenderedObjectEntry(rc, a));
			annots.Add(new ObjectReference(a));
		}
	}

	/**
	** removes url(...) and quotes around a link target
	**/
	protected static string StripUrl(string s) {
		if (s == null) return null;
		s = s.Trim();
		if (s.StartsWith("url(", StringComparison.OrdinalIgnoreCase) && s.EndsWith(")")) {
			s = s.Substring(4, s.Length - 5).Trim();
		}
		if (s.Length >= 2 && (s[0] == '\'' || s[0] == '"') && s[s.Length - 1] == s[0]) {
			s = s.Substring(1, s.Length - 2);
		}
		return s;
	}
}

/**
 * a link to a named destination of the document (internal-destination).
 */
internal partial class NamedArea : _19 {
	private DocumentBase document;

	public NamedArea(DocumentBase document, int number) : base(number) {
		this.document = document;
	}

	protected override string ReadTarget(InlineArea inline) {
		if (!inline.HasSpecifiedProperty(161)) return null;
		return StripUrl(inline.@get(161).getString());
	}

	protected override void AddAction(IPdfDocumentObject annotation) {
		annotation.addEntry(PdfNames.Dest, PdfDestination.Create(this.target, this.document, this));
	}
}

/**
 * a link to an external URI (external-destination).
 */
internal partial class LayoutRegion : _19 {
	public LayoutRegion(int number) : base(number) {
	}

	protected override string ReadTarget(InlineArea inline) {
		if (!inline.HasSpecifiedProperty(159)) return null;
		return StripUrl(inline.@get(159).getString());
	}

	protected override void AddAction(IPdfDocumentObject annotation) {
		ResourceDictionary action = new ResourceDictionary();
		action._1(PdfNames.KeyS, PdfNames.URI);
		action._1(PdfNames.URI, new PdfDestination2(this, this.target));
		annotation.addEntry(PdfNames.ActionShort, action);
	}
}

/**
 * a link rectangle given by position and size: left and top in points, and the width and
 * height in millipoints.
 */
internal partial class _12 {
	private float left, top, width, height;

	public _12(int left, int top, int heightPoints, int width, int height) {
		this.left = left;
		this.top = top;
		this.width = width / 1000f;
		this.height = height / 1000f;
	}

	public float[] GetRect() {
		return new float[] { left, top - height, left + width, top };
	}
}

/**
 * a link rectangle given by a drawn item: a text object's box from its origin, width and height.
 */
internal partial class _13 {
	private IDrawable item;

	public _13(IDrawable item) {
		this.item = item;
	}

	public float[] GetRect() {
		PdfShape shape = this.item as PdfShape;
		if (shape == null) return null;
		float w = shape.GetWidth() / 1000f;
		float h = shape.GetHeight() / 1000f;
		FontInfo font = shape.GetFontInfo();
		if (font != null) {
			// the origin is on the baseline: the box runs from the descender to the ascender
			float size = shape.GetFontSize() / 1000f;
			return new float[] { shape.ctc, shape.ctd + font.getDescender() * size, shape.ctc + w, shape.ctd + font.getAscender() * size };
		}
		return new float[] { shape.ctc, shape.ctd - h, shape.ctc + w, shape.ctd };
	}
}
