/// <summary>
/// Adds nothing to TableHeaderOrFooter beyond an empty public constructor.
/// </summary>
internal class TableFooter : TableHeaderOrFooter, System.ICloneable {
    public TableFooter()
    {
    }
}
