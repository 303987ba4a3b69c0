using System;
using xslfo.format;
using xslfo.collections;

// A PDF Object - see PDF Reference 

// This is the base for all PDF objects which are stored in files

internal abstract class PdfResourceObject : PdfObjectBase {
  private string name;
  private PdfName identifier;
  /// <summary>
  /// Every instance gets a fresh name from a shared counter that starts at 100, so the first is
  /// im100.
  /// </summary>
  public PdfResourceObject( int number ) : base( number ) {
    string s = "im" + Convert.ToString(nextId++, Formats.InvariantCulture );
    identifier = new PdfName(s);
  }
  /// <summary>
  /// Static and not locked, so names are unique only within one process when built on one thread.
  /// </summary>
  private static long nextId = 100;
  protected abstract bool usesFonts();


    public string GetName() {
    return name;
  }

    public void SetName( string a ) {
    name = a;
  }


  public void SetIdentifier( PdfName a ) {
    identifier = a;
  }

    public PdfName GetIdentifier() {
    return identifier;
  }

  /// <summary>
  /// The resource name the content streams use (same as GetIdentifier).
  /// </summary>
  public PdfName djv() {
    return GetIdentifier();
  }
}
