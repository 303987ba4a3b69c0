/// <summary>
/// Inline for a page number, never white space and flagged as dynamic so willAnyContentFitIn
/// returns false; ShouldKeepTogether(int) only clears that flag, and WriterRegistry._3 writes it.
/// </summary>
internal class PageNumberInline : InlineArea, IDynamicInline, IPositionable
{
    public PageNumberInline(float fontSize, PageLayout page) : base(fontSize, page)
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
        return WriterRegistry._3;
    }
}
