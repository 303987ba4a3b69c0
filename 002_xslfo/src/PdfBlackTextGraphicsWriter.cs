/// <summary>
/// Graphics writer that uses the RGB colour operators and starts with black as both its stroking
/// and its fill colour.
/// </summary>
internal class PdfBlackTextGraphicsWriter : PdfGraphicsWriter
{
    public PdfBlackTextGraphicsWriter() : base(PdfOperators.NonStrokingRgbBytes, PdfOperators.StrokingRgbBytes)
    {
        this.InitializeColor(ColorFactory.Create("black"));
        return;
    }
}
