/// <summary>
/// Drawing command builder subtype that only forwards its constructor argument to the base.
/// </summary>
internal class ChildDrawingCommandBuilder : DrawingCommandBuilder{
  public ChildDrawingCommandBuilder(int prior) : base(prior){}
}
