/// <summary>
/// The name the page driver uses for finding a static content by flow-name.
/// </summary>
partial class PageSequence
{
    public StaticContent _1(string name)
    {
        return ReportUnknownAttribute(name);
    }
}
