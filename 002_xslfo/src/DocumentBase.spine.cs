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

    // A stream's file name gives its folder, as the stack holds folders (images and the resolver
    // append relative names to them).
    public void SetBaseURI(string value, bool logme)
    {
        AddXmlBaseUri(PathUtil.GetDirectoryPath(value), logme);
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
