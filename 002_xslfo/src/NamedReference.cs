// Represents a destination in the pdf file

internal class NamedReference : IRenderable {
  private string targetName;
  private int xPosition;
  private int yPosition;

  public NamedReference( string name ) {
    targetName = name;
  }

    public void SetXPosition( int a ) {
    xPosition = a;
  }

    public void SetYPosition( int a ) {
    yPosition = a;
  }


  /// <summary>
  /// Draws the form named by targetName at the stored coordinates, which stay zero unless
  /// SetXPosition and SetYPosition were called; unlike ForwardReference, no placeholder name
  /// replaces it.
  /// </summary>
  public void writeAsPDF( RenderContext rc, PdfGraphicsWriter pts ) {
    pts.DrawForm( rc, new PdfName(targetName), xPosition, yPosition );
  }

    public string GetTargetName() {
    return targetName;
  }

}
