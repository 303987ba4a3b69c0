using torbera.logging;

internal class PdfObjectArray : PdfElement
{
    public PdfObjectArray(object[] values)
    {
        this.items = values;
    }

    /// <summary>
    /// Items that are not IPdfObject, nulls included, are skipped. No separator is written between
    /// items.
    /// </summary>
    public override void writeAsPDF(RenderContext rc)
    {
        rc._8();
        for (int i = 0; i < this.items.Length; i++)
        {
            if (items[i] is IPdfObject)
            {
                ((IPdfObject) items[i]).writeAsPDF(rc);
            }
        }
        rc._9();
    }

    private object[] items;
}
