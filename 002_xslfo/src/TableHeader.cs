/// <summary>
/// Adds only a constructor, yet marker selection in TableHeaderOrFooter tests for this type.
/// </summary>
internal class TableHeader : TableHeaderOrFooter, System.ICloneable {
    public TableHeader()
    {
    }
}
