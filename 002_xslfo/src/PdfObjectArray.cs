using torbera.logging;

internal class PdfObjectArray : IPdfEntry
{
    public PdfObjectArray(object[] values)
    {
        this.items = values;
    }

    /// <summary>
    /// Items that are not IPdfElement, nulls included, are skipped. No separator is written between
    /// items.
    /// </summary>
    public override void writeAsPDF(RenderContext rc)
    {
        rc._9();
        for (int i = 0; i < this.items.Length; i++)
        {
            if (items[i] is IPdfElement)
            {
                ((IPdfElement) items[i]).writeAsPDF(rc);
            }
        }
        rc._10();
    }

    private object[] items;
}
