/// <summary>
/// RegionArea with isLimited true, so the column-depth checks give false or 0.
/// </summary>
internal class StaticRegion : RegionArea
{ 
    public StaticRegion(RenderContext rc, PageLayout page, string name, AreaType type)
        : base(rc, page, name, type)
    {
    }

    public override bool isLimited()
    {
        return true;
    }
}
