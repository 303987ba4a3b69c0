/// <summary>
/// The names the callers use for ContentBuilder's methods.
/// </summary>
partial class ContentBuilder
{
    public void start()
    {
        Parse();
    }

    public FoTreeHandler getContentHandler()
    {
        return GetHandler();
    }

    public void _1(LayoutContext context, ContentNode target)
    {
        ProcessNode(context, target);
    }

    public void Build(LayoutContext context, ContentNode target)
    {
        ProcessNode(context, target);
    }
}
