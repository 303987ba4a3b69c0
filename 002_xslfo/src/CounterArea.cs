/*
 * Block area that counts its placements in the flow and does no height recalculation or
 * post-layout expansion of its own.
 */
using torbera.exceptions;
using torbera.logging;

internal class CounterArea : Block, IPositionable {
  private int count;

  public void IsPlacedInFlow() {
    // Each call adds one, and GetCount returns the running total.
    count++;
  }

  public int GetCount() {
    return count;
  }

  public override void recalcOwnBPDAfterLockCheck( RenderContext rc ) {}
  protected override ObjectList getChildrenWhichWouldNeedToSplitForThisToSplit() { return null; }

  public AreaWriter getWriter() {
    return WriterProvider._1();
  }

  public override void performPostLayoutExpansionAndAlignment(RenderContext rc) {
    // empty
  }

}
