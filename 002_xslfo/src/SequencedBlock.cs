/*
 * Composite block that takes NonTextChildBlock children and gets a number from a static counter
 * when it is constructed. It keeps a flag that SetLastInPage sets and IsPlacedInFlow returns. For
 * space resolution it looks through its first or last child to that child's own first or last
 * child.
 */
using System;

class SequencedBlock : NonTextCompositeBlock
{
    private System.Int32 sequenceId;
    private System.Boolean lastInPage;
    private static System.Int32 nextSequenceId=0;

    public SequencedBlock()
    {
        // Ids run from 0 to 100000 and then restart at 0, so two blocks can share an id.
        if(nextSequenceId>100000) {
         nextSequenceId=0;
        }
        sequenceId=nextSequenceId++;
    }
    public void SetLastInPage(System.Boolean a)
    {
        lastInPage = a;
    }
    public System.Boolean IsPlacedInFlow()
    {
        return lastInPage;
    }
    public System.Int32 GetSequenceId()
    {
        return sequenceId;
    }
    public void AddNonTextChild(NonTextChildBlock a)
    {
        @add(a);
    }
    public override bool isTextDestination()
    {
        return false;
    }

 public override Block getFirstChildForSpaceResolution() {
  // The child must be a NonTextChildBlock or the cast throws; a block with no child gives null.
  NonTextChildBlock blockContainer = (NonTextChildBlock)base.getFirstChildForSpaceResolution();
  if(blockContainer!=null) {
   return blockContainer.getFirstChildForSpaceResolution();
  }
  return null;
 }

 public override Block getLastChildForSpaceResolution() {
  NonTextChildBlock blockContainer = (NonTextChildBlock)base.getLastChildForSpaceResolution();
  if(blockContainer!=null) {
   return blockContainer.getLastChildForSpaceResolution();
  }
  return null;
 }
}
