/// <summary>
/// Graphics writer that uses the CMYK colour operators and sets no initial colour.
/// </summary>
internal class PdfDefaultGraphicsWriter : PdfGraphicsWriter
{
    public PdfDefaultGraphicsWriter() : base(PdfOperators.NonStrokingCmykBytes, PdfOperators.StrokingCmykBytes)
    {
        return;
    }
}
