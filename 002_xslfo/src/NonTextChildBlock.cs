/// <summary>
/// Composite block that reports itself as not a text destination.
/// </summary>
class NonTextChildBlock : NonTextCompositeBlock
{
 public NonTextChildBlock()
 {
 }

 public override bool isTextDestination()
 {
  return false;
 }
}
