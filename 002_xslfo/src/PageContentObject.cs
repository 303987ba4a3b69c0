/**
 * class that stores 'independent' elements, e.g. page content
 * independent of page number.
 */
class PageContentObject : IPdfIndirectObject {

    /** 
    ** the content to be rendered.
    **/
    private PdfArray content = null;
    
    /**
    ** constructor
    **/
    public PageContentObject() : base(0) {
  }

    /**
    ** adds an element to the content
    **/
    public void AddItem(IPdfElement content) {
        // Null items are ignored, and the array is created only when the first real item arrives.
        if (content == null) return;

        if (this.content == null) this.content = new PdfArray();
        
        this.content._1(content);
    }

    /**
    ** writes out the object to file
    **/
    public override void writeAsPDF(RenderContext rc) {	
        rc.dup(this.getNumber());
      // With no items, the same opening and closing calls are written with nothing between them,
      // so the body is never left out.
      if (this.content == null) {
          rc._9();
          rc._10();
      }
      else {
            this.content.writeAsPDF(rc);
        }

        rc._3();
        rc._6();
   }
}
