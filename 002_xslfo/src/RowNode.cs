/// <summary>
/// Link cell of RowList holding one row and its neighbour links.
/// </summary>
internal class RowNode {
  public TableRow Row;

  public RowNode Next;
  public RowNode Previous;
}
