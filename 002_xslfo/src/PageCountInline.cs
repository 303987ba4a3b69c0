/// <summary>
/// Inline for a page count, never white space and flagged as dynamic so willAnyContentFitIn returns
/// false; ShouldKeepTogether(int) only clears that flag, and WriterRegistry._4 writes it.
/// </summary>
internal class PageCountInline : InlineArea, IDynamicInline, IPositionable
{
    public PageCountInline(float fontSize, PageLayout page) : base(fontSize, page)
    {
        setHasDynamicContent(true);
    }

    public override bool isWhiteSpace()
    {
        return false;
    }


    public void ShouldKeepTogether(int value)
    {
        setHasDynamicContent(false);
    }

    public override void updateDynamicContent(RenderContext rc)
    {
    }

    public override void dumpPosition()
    {
    }

    public override AreaWriter getWriter()
    {
        return WriterRegistry._4;
    }
}
