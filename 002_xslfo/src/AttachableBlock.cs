/*
 * Stores a ChildAttacher and an integer flag that ShouldKeepTogether sets and IsPlacedInFlow
 * returns, so layout code can attach the block through its attacher. GetPageAncestor looks over
 * the items from base.IsPlacedInFlow() and measures the ReferenceAreaBlock ones.
 */
using System;
using xslfo.collections;

class AttachableBlock : NonTextCompositeBlock, IBlockArea
{
    private ChildAttacher childAttacher;
    private System.Int32 keepTogether;
    public void SetChildAttacher(ChildAttacher a)
    {
        childAttacher = a;
    }
    public void ShouldKeepTogether(System.Int32 a)
    {
        keepTogether = a;
    }
    public System.Int32 IsPlacedInFlow()
    {
        return keepTogether;
    }
    public ChildAttacher GetChildAttacher()
    {
        return childAttacher;
    }

    /// <summary>
    /// Returns the largest resolved property 101 plus inline space over the ReferenceAreaBlock
    /// children that specify it, or 0 when none do. A ConditionalLength is first narrowed to its
    /// component 283. Example: children giving 10+5 and 20+0 return 20.
    /// </summary>
    public System.Int32 GetPageAncestor()
    {
        int maxSpaceAfter = 0;
        ReferenceAreaBlock b;
        xslfo.properties.Property c;
        int d;
        foreach (IAreaNode ft2 in base.IsPlacedInFlow()) {
            if (ft2 is ReferenceAreaBlock) {
                b = (ReferenceAreaBlock)ft2;
                if (((FlowObject2)b).HasSpecifiedProperty((short)101)) {
                    c = b.@get(101);
                    if (c is ConditionalLength) {
                     c = c.@get(283);
                    }
                    d = c.getMps(b);
                    d += b.GetTotalInlineSpace();
                    maxSpaceAfter = System.Math.Max(maxSpaceAfter, d);
                }
            }
        }
        return maxSpaceAfter;
    }
}
