/// <summary>
/// Stores a column's start offset and extent and draws its background. When its own property 27
/// color is transparent and its parent is a TableArea, it takes the table's color and stores that
/// color on itself unless it too is transparent. It then draws the border with backgroundOnly set
/// to true and the background with the given flag. Its BPD recalculation and position dump do
/// nothing.
/// </summary>
internal class TableColumnArea : FlowObject2, System.ICloneable, IBorderedArea {
    private int startOffset;

    private int extent;

    public override object Clone()
    {
        return base.Clone();
    }

    public int GetExtent()
    {
        return extent;
    }

    /// <summary>
    /// Sets extent, which GetExtent returns.
    /// </summary>
    public void ShouldKeepTogether(int value)
    {
        extent = value;
    }

    public override void recalcOwnBPDAfterLockCheck(RenderContext rc)
    {
    }

    public override bool isReferenceArea()
    {
        return true;
    }

    public void getBorders(RenderContext rc, ContentAppender append, ObjectList putBackgroundImagesHere, bool backgroundOnly)
    {
        ColorValue bc = @get(27).getColor(this);
        if (bc.IsTransparent())
        {
            object parent = GetParent();
            if (parent is TableArea)
            {
                TableArea table = (TableArea)parent;
                bc = table.@get(27).getColor(table);
                if (!bc.IsTransparent())
                {
                    SetColorValue((short)27, bc);
                }
            }
        }
        BorderRenderer bp = rc._1(this, area, dk, append);
        BackgroundRenderer tp = rc._1(this, area, dk, append, putBackgroundImagesHere);
        bp._1(area, true);
        tp._1(area, backgroundOnly);
    }

    public override void dumpPosition()
    {
    }

    public void SetStartOffset(int bpd)
    {
        startOffset = bpd;
    }

    /// <summary>
    /// Returns startOffset as set by SetStartOffset.
    /// </summary>
    public int GetPageAncestor()
    {
        return startOffset;
    }
}
