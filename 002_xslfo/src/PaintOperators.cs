/// <summary>
/// Holds one shared, read-only instance of each parameterless paint operation, created once when
/// the class loads. Builders append these same instances to their operation lists by reference, so
/// one object can appear many times in a single list and across lists.
/// </summary>
internal class PaintOperators {
  public static readonly StrokeOperation StrokeOperator = new StrokeOperation();
  public static readonly FillOperation FillOperator = new FillOperation();
  public static readonly ClipOperation ClipOperator = new ClipOperation();
  public static readonly ClosePathOperation ClosePathOperator = new ClosePathOperation();
  public static readonly RestoreStateOperation RestoreStateOperator = new RestoreStateOperation();
  public static readonly ApplyClipOperation ApplyClipOperator = new ApplyClipOperation();
  public static readonly SaveStateOperation SaveStateOperator = new SaveStateOperation();
  public static readonly BeginGroupOperation BeginGroupOperator = new BeginGroupOperation();
  public static readonly EndGroupOperation EndGroupOperator = new EndGroupOperation();
}
