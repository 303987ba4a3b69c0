/// <summary>
/// Fixed text node that makes a PageNumberInline for each use, flagged as dynamic content.
/// </summary>
internal class PageNumberFactory : FixedTextNode, FlowableNode
{
    public PageNumberFactory() : base()
    {
        setHasDynamicContent(true);
    }

    public InlineArea make(float fontSize, RenderContext rc)
    {
        InlineArea inline = new PageNumberInline(fontSize, rc.dua());
        return inline;
    }
}
