/// <summary>
/// Fixed text node that makes a PageCountInline for each use, flagged as dynamic content.
/// </summary>
internal class PageCountFactory : FixedTextNode, FlowableNode
{
    internal PageCountFactory() : base()
    {
        setHasDynamicContent(true);
    }

    public InlineArea make(float fontSize, RenderContext rc)
    {
        InlineArea inline = new PageCountInline(fontSize, rc.dua());
        return inline;
    }
}
