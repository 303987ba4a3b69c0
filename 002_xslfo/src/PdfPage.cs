/*
 * Writes a PDF page content object that reports no fonts of its own, so its base writer skips font
 * collection. getRenderedObjects takes object numbers from the context's id source, on demand, for
 * the page and for each indirect child. It puts the children's rendered objects first and the page
 * entry last, and skips children that are not indirect objects. getFonts copies the attached
 * FontSet's entries into the caller's map.
 */
using System.Collections;
using xslfo.collections;
using System.IO;

internal class PdfPage : PdfContentObject, IFontUser, IPdfResource {
  private int majorVersion = 1;
  private int minorVersion = 1;
  private bool writtenToFile;
  private ObjectList renderedChildren;
  private FontSet fontResources;

  public PdfPage() : base( 0 ) {}

    protected override bool usesFonts() {
    return false;
  }

    public int GetName() {
    return majorVersion;
  }

    public int GetMinorVersion() {
    return minorVersion;
  }

    public void AddRenderedChild( object a ) {
    if ( renderedChildren == null) renderedChildren = new ObjectList();
    renderedChildren.Add( a );
  }

  public override ObjectList getRenderedObjects(RenderContext rc) {
    ObjectList a = new ObjectList();
    // Zero means no number yet; a number already set is kept.
    if ( getNumber()==0 ) setNumber( rc.dtn().NextId() );
    if ( renderedChildren!=null ) {
      foreach ( object o in renderedChildren ) {
        if (o is IPdfIndirectObject) {
          var b = (IPdfIndirectObject) o;
          if ( b.getNumber()==0 ) b.setNumber( rc.dtn().NextId() );
          a.AddRange( b.getRenderedObjects( rc ) );
        }
      }
    }
    a.Add( new RenderedObjectEntry( rc, this ) );
    return a;
  }

  public void SetFontResources(FontSet a) {
    fontResources = a;
  }

  public void getFonts( RenderContext rc, GenericMap putHere ) {
    if (fontResources==null) return;
    var a = fontResources.eaq();
    foreach ( System.Collections.DictionaryEntry entry in a ) {
      var key = entry.Key;
      var value = entry.Value;
      putHere.Add( key, value );
    }
  }

    public bool hasBeenWrittenToFile() {
    return writtenToFile;
  }

    public void setWrittenToFile( bool b) {
    writtenToFile = b;
  }

    public override void freeSpace() {
    fontResources = null;
    // Clearing the base class Resources too means ApplyResourcesTo adds nothing afterwards.
    Resources = null;
    base.freeSpace();
  }

	/// <summary>
	/// The content stream of the page as a form, as it goes into the file.
	/// </summary>
	public void SetContent(byte[] bytes)
	{
		al = new MemoryStream(bytes);
	}
}
