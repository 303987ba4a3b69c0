/// <summary>
/// Records one spanning cell with its row range and a countdown of rows still to cover; Clone makes
/// a memberwise copy.
/// </summary>
internal class RowSpanEntry : System.ICloneable {
    public TableCell cell;

    public short firstRow;

    public short lastRow;

    public short remainingRows;

    public object Clone()
    {
        return this.MemberwiseClone();
    }
}
