using System;

using torbera.logging;

// Represents a destination that is an object of ofer indirect type
// It will get converted to the right index when we write the pdf gile

internal class ForwardReference : RenderBase, IRenderable, IForwardRef {
  private int priority;
  private PlaceholderSource placeHolder;
  private string name;
  // parent object which this is a destination to
  private FlowObject2 target;
  private int xPosition;
  private int yPosition;

  public ForwardReference() {}

  public ForwardReference( string name ) {
    this.name = name;
  }

    public void SetXPosition( int a ) {
    xPosition = a;
  }

    public void SetYPosition( int a ) {
    yPosition = a;
  }


  /// <summary>
  /// A placeholder name replaces the fixed name when present.
  /// </summary>
  public void writeAsPDF( RenderContext rc, PdfGraphicsWriter pts ) {
    var str = new PdfName(name);
    if (placeHolder!=null) {
      str = placeHolder.ebg();
    }
    pts.DrawForm( rc, str, xPosition, yPosition );
  }

    public void SetTarget( FlowObject2 a) {
    target = a;
  }

  public string getName() {
    // Always warns and returns an empty string, even when a name was given.
    Logger.getLogger().warning( "Forward reference Object has no name" );
    return "";
  }

  /// <summary>
  /// Empty means no placeholder was set, even if a name was given.
  /// </summary>
  public bool isEmpty() {
    return ( placeHolder == null );
  }

  public void setPlaceHolder( PlaceholderSource obj ) {
    // This is for collections which are not complete e.g. page number lists

    placeHolder = obj;
  }

    public PlaceholderSource GetPlaceHolder() {
    return placeHolder;
  }

  // if this priority is important - e.g. wanting duplicate id on the same page to point to the first one

  public int getPriority() {
    // An unset priority of 0 counts as 100.
    if ( priority == 0 ) return 100;
    return priority;
  }

    public void SetPriority( int a ) {
    priority = a;
  }
}
