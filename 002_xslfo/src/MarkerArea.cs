/// <summary>
/// Composite block recording a marker: its element type, its text, a number and the logical page it
/// occurs on, which is zero until set. ShouldKeepTogether stores the number that IsPlacedInFlow
/// returns; GetPageAncestor returns the logical page, and RecalcIfUnlocked returns the text without
/// using its context.
/// </summary>
internal class MarkerArea : CompositeBlock, IMarker, IPositionable {
  private int number;
  private string text;
  private int logicalPage;

  public MarkerArea( ElementType type ) {
    logicalPage = 0;
    acw = type;
  }

  public void ShouldKeepTogether( int a ) {
    number = a;
  }

  public int IsPlacedInFlow() {
    return number;
  }

  public void SetText( string a ) {
    text = a;
  }

  public string GetText() {
    return text;
  }

  public int GetPageAncestor() {
    return logicalPage;
  }

  public void setLogicalPageOnWhichMarkerOccurs( int page ) {
    logicalPage = page;
  }

  public string RecalcIfUnlocked( RenderContext a ) {
    return text;
  }

  public override AreaWriter getWriter() {
    return WriterProvider._1();
  }

	/// <summary>the kind of element the record was made for</summary>
	public ElementType acw;
}
