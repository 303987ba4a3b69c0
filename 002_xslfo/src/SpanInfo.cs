/// <summary>
/// Holds a cell with a column span greater than one, its column range and a countdown of rows, for
/// TableBody.UpdateRowSpans.
/// </summary>
internal class SpanInfo{
public TableCell Cell =null;
public int startIndex =0;
public int endIndex =0;
public int remainingRows =0;
public SpanInfo(){
}
}
