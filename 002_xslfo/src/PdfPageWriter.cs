using System;
using System.Collections;
using xslfo.collections;

/**
 * the PDF rendering context: keeps the resources (fonts, images, forms) the pages use. Every
 * resource is held in the map _1(); ContentBlock writes each one to the file once, after the
 * first page that uses it.
 */
internal partial class PdfPageWriter : RenderContext {

	/** resources by key **/
	private GenericMap resources = new GenericMap();

	/** font resources by FontInfo **/
	private Hashtable fonts = new Hashtable();

	/** image and form resources by image key **/
	private Hashtable images = new Hashtable();

	/** running index of the font resource names **/
	private int fontIndex = 0;

	/** running index of the resource keys **/
	private int resourceIndex = 0;

	public PdfPageWriter(DocumentBase document) : base(document) {
	}

	/**
	** the resources of the document: key -> PdfObjectBase
	**/
	public GenericMap _1() {
		return this.resources;
	}

	/**
	** adds a resource to the map and returns it
	**/
	public PdfObjectBase AddResource(PdfObjectBase resource) {
		if (resource != null) {
			this.resourceIndex++;
			this.resources["r" + this.resourceIndex] = resource;
		}
		return resource;
	}

	/**
	** the font resource of a font: one PdfFont for each FontInfo.
	**/
	public PdfObjectBase _1(FontInfo font) {
		if (font == null) return null;
		PdfFont pf = (PdfFont) this.fonts[font];
		if (pf == null) {
			this.fontIndex++;
			pf = PdfFont.Create(font, this.fontIndex);
			this.fonts[font] = pf;
			AddResource(pf);
		}
		return pf;
	}

	/**
	** the XObject resource of an image: a PdfImageObject for a raster image, a PdfPage form for
	** a vector one. One resource for each image key.
	**/
	public PdfObjectBase GetImageResource(ImageSource image) {
		if (image == null) return null;
		object key = image.dgv();
		if (key == null) key = image;
		PdfObjectBase r = (PdfObjectBase) this.images[key];
		if (r == null) {
			r = PdfImageObject.CreateResource(this, image);
			if (r != null) {
				this.images[key] = r;
				AddResource(r);
			}
		}
		return r;
	}
}
