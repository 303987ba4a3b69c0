/*
 * Three abstract line stackers each override stackImpl to set every line's Spacing.Size from
 * getSpaceWidth for that line, combined with the inherited blockSpacing, halfLeading and
 * lineHeightMpt values. They differ only in that formula, and the int-degrees constructors just
 * cast to Orientation.
 */
using System;

internal abstract class JustifiedLineStacker : LineStackerBase
{
    public JustifiedLineStacker(RenderContext rc, Orientation ori) :base(rc, ori)
    {
    }

    public JustifiedLineStacker(RenderContext rc, int degrees) : base(rc, (Orientation)degrees)
    {
    }

    /// <summary>
    /// Every line gets the line-height of the block; a line whose content is taller gets the
    /// content height with the leading.
    /// </summary>
    public override void stackImpl(Block block, ObjectList lines) {
        foreach (LineArea st in lines) {
            int i = getSpaceWidth(st);
            // The larger value wins, e.g. blockSpacing 12000 and measured 15000 give 15000, while
            // measured 0 gives 12000.
            st.Spacing.Size = Math.Max(blockSpacing, i);
        }
    }
}
internal abstract class AlignedLineStacker : LineStackerBase
{
    public AlignedLineStacker(RenderContext rc, Orientation ori)
        :base(rc, ori) {
    }

    public AlignedLineStacker(RenderContext rc, int degrees)
        :base(rc, (Orientation)degrees) {
    }

    public override void stackImpl(Block block, ObjectList lines) {
        int i;
        foreach(LineArea st in lines) {
            i = getSpaceWidth(st);
            // A line that measures zero falls back to blockSpacing.
            if (i == 0) {
                st.Spacing.Size = blockSpacing;
            } else {
                st.Spacing.Size = halfLeading*2 + i;
                // A negative total reverts to blockSpacing, e.g. halfLeading -3000 and measured
                // 4000 give -2000.
                if(st.Spacing.Size<0) {
                    st.Spacing.Size = blockSpacing;
                }
            }
        }
    }
}
internal abstract class EndLineStacker : LineStackerBase
{
    public EndLineStacker(RenderContext rc, Orientation ori)
        :base(rc, ori) {
    }

    public EndLineStacker(RenderContext rc, int degrees)
        :base(rc, (Orientation)degrees) {
    }

    public override void stackImpl(Block block, ObjectList lines) {
        int i;
        foreach (LineArea st in lines) {
            i = getSpaceWidth(st);
            // The measured value is first raised to lineHeightMpt, e.g. 12000, 9000 and
            // halfLeading 1000 give 14000.
            i = Math.Max(lineHeightMpt, i);
            st.Spacing.Size = halfLeading*2 + i;
        }
    }
}
