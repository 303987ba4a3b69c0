/// <summary>
/// The names PdfDocument uses for DocumentBase's methods.
/// </summary>
abstract partial class DocumentBase
{
    public RenderContext GetDocumentContext()
    {
        return GetRenderingContext();
    }

    public void SetBaseURI(string value)
    {
        SetXmlBaseUri(value);
    }

    public void SetBaseURI(string value, bool logme)
    {
        AddXmlBaseUri(value, logme);
    }

    public void SetCSBaseURI(string value, bool logme)
    {
        SetResolvedXslBaseUri(value, logme);
    }

    public ObjectList GetXmlBaseUris()
    {
        return GetContentList();
    }

    public int GetExpectedPageCount()
    {
        return GetPageCount();
    }
}
