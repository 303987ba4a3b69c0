/*
 * Writes a PDF content object as a stream with its own resource dictionary. writeAsPDF fills in a
 * minimal text stream if none is set and adds the stream size and a fixed four-number array. When
 * the subclass reports usesFonts, it also adds the collected fonts. It then lets ApplyResourcesTo
 * merge the attached ResourceSet before the dictionary and stream bytes go out through the
 * context.
 */
using System.IO;
using xslfo;
using xslfo.format;
using xslfo.collections;


// A generic PDF object that represents things like a transparency group, soft mask etc

internal abstract class PdfContentObject : PdfResourceObject {
  protected ResourceSet Resources;
  protected string SpaceName;
  protected float ScaleFactor;

  private ResourceDictionary resourceDictionary = new ResourceDictionary();

  public PdfContentObject( int number ) : base( number ) {}

  public void SetResources(ResourceSet a) {
    Resources = a;
  }

  public ResourceDictionary GetName() {
    return resourceDictionary;
  }

    public void SetName( string a ) {
    SpaceName = a;
  }

    public void SetScaleFactor( float a ) {
    ScaleFactor = a;
  }

  public void ApplyResourcesTo( RenderContext a, ResourceDictionary b ) {
    if (Resources != null) Resources._1(b);
  }

  public override void writeAsPDF( RenderContext rc ) {
    // A null or empty stream becomes a single empty text block, so there is always content to
    // write.
    if ( this.al == null  || this.al.Length==0) {
      this.al = new MemoryStream();
	  Formats._1(this.al,"BT () ET");
    }

    rc.dup( getNumber() );

    // The size is taken after that step, so it counts the placeholder bytes too.
    this.addEntry( PdfNames._82, new PdfNumber( this.al.Length) );
    this.addEntry( PdfNames._125, PdfNames._57 );

    PdfArray rect = new PdfArray();
    rect._1( new PdfNumber( -2000 ) );
    rect._1( new PdfNumber( -2000 ) );
    rect._1( new PdfNumber(  2000 ) );
    rect._1( new PdfNumber(  2000 ) );
    this.addEntry( PdfNames._12, rect );

    FontSet fr = null;
    if (usesFonts()) {
      fr = new FontSet();
      fr._1(rc, this);
      if (!fr._1()) {
        // An existing font entry is kept, so fonts put in earlier are not replaced.
        if ( !resourceDictionary._1( PdfNames._52 )) resourceDictionary._1( PdfNames._52, fr._1( rc ) );
        fr.ear(rc);
      }
    }

    if ( !resourceDictionary._1( PdfNames._111 ) ) {
      var b = resourceDictionary._1();
      b._1( PdfNames._72 );
      b._1( PdfNames._71 );
      b._1( PdfNames._73 );
      if ( ! b._1() ) resourceDictionary._1( PdfNames._111, b );
    }

    this.ApplyResourcesTo( rc, resourceDictionary );

    if ( !((IPdfDocumentObject)this)._1( PdfNames._116 ) ) {
      if (!((IPdfDictionary)resourceDictionary)._1()) this.addEntry( PdfNames._116, resourceDictionary);
    }



    byte[] bytes = this._1( this, ( (MemoryStream) al ) );
    rc._7();

    ((IPdfDocumentObject)this)._1( rc );

    rc._8();
    if ( this.al != null ) {
      rc._4();
      rc._1( this, bytes );
      rc._5();
    }
    rc._6();
  }

  public virtual ObjectList getPatternPDFObjects() {
    return null;
  }
  public virtual ObjectList getShadingPDFObjects() {
    return null;
  }

  public override void freeSpace() {
    // The dictionary is dropped here, so writeAsPDF cannot run after freeSpace.
    if (resourceDictionary!=null) resourceDictionary = null;
    base.freeSpace();
  }

}
