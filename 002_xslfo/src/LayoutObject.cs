/// <summary>
/// Layout base holding x and y offsets; each subclass must position itself on pages.
/// </summary>
internal abstract class LayoutObject : FlowObject2 {
  protected int OffsetX;
  protected int OffsetY;

  public abstract void positionObjectsOnPage( PageLayout page );

  public virtual int recalculateBlockProgressionDimension() {
    return 0;
  }
}
