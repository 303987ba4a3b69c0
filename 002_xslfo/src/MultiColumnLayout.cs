// flow layout algorithm
class MultiColumnLayout : RegionLayoutCalculator, ILayoutable {

    /// <summary>
    /// Set in the constructor with an as-cast. layout reads the top-level blocks, the footnote
    /// region, dk.cuh and GetRegionAncestor from it.
    /// </summary>
    private MultiColumnRegion columnRegion;
    /// <summary>
    /// One instance, handed to every block sequence that layout creates through SetOverflowState.
    /// </summary>
    private OverflowState overflowState = new OverflowState();

    public MultiColumnLayout(RegionArea region, RenderContext rc) : base(region, rc) {
        columnRegion = region as MultiColumnRegion;
    }

    /// <summary>
    /// Lays out one block sequence per pass. Each pass estimates the space before the sequence,
    /// formats it, and resolves the space again from the formatted blocks, formatting again if the
    /// space changed. Then it advances i. The loop stops at a page break, when finito is set, or
    /// when flow is used up, and any remainder goes into overflow.
    /// </summary>
    public void layout(LayoutContext context, ObjectList overflow) {
        // bootstrap the layout by reading our flow content
        ObjectList children = columnRegion.getTopLevelBlocks();
        // With no blocks, overflow is left untouched.
        if (children.Count == 0) {
            // don't waste time
            return;
        }

        // system resources
        RenderContext rc = GetRenderContext();

        // for footnotes
        PageContext2 lm = new PageContext2(rc, columnRegion.getFootnoteRegion());

        Orientation wm = columnRegion.dk.cuh;
        int maxColHeight = columnRegion.GetRegionAncestor();

        // flow is built before children is cleared, because children is refilled below with each
        // formatted sequence's children.
        ObjectList flow = new ObjectList(children);
        // scrap the old list
        children.Clear();
        SpaceResolver df = new SpaceResolver();
        df.CollapseMode = true;
        df.Collapsible = true;
        df.Depth = 1;
        bool finito = false;
        int i = 0;                    // running Y coordinate
        ObjectList fragmentedOverflow = new ObjectList();
        FlowObject2 v = null;              // parent of the first block
        BlockSequence w = null;     // previous child node (needed to balance margins)
        bool pageBreak = false;
        while (!pageBreak && !finito && flow.dmj() != 0) {
            Block bl = (Block)(flow._1());
            if (v == null) {
                v = bl.GetParent();
            }
            BlockSequence nb2 = SequenceFactory.Create(rc, bl);
            finito = nb2.ApplyAncestorList(flow);
            // A clone gives a first estimate without changing df, which is resolved again after
            // formatting.
            SpaceResolver flags = (SpaceResolver)df.Clone();
            if (w != null) {
                flags.Resolve(w.GetPageAncestor(), nb2.GetFirstBlock());
            } else {
                flags.Resolve(null, nb2.GetFirstBlock());
            }
            
            int beforeAndAfterBorderAndPadding = flags.Resolved;
            nb2.area._10 = beforeAndAfterBorderAndPadding;
            fragmentedOverflow._1(nb2);
            nb2.setParent(columnRegion);
            nb2.setParent(v);
            RegionLayoutCalculator._1(lm, columnRegion.dk.cuh, columnRegion, columnRegion, nb2, i, 1);
            nb2.AttachTo(nb2);
            nb2.SetOverflowState(overflowState);
            // This is the column height still free below i after the estimated space. With
            // maxColHeight 1000, i 400 and a space of 20, it is 580.
            int remainingColHeight = maxColHeight - i - beforeAndAfterBorderAndPadding;
            nb2.ShouldKeepTogether(remainingColHeight);
            ObjectList localOverflow = new ObjectList();
            SpaceResolver adjustedFlags = df.Fork(nb2);
            // The sequence holds the space, so its first blocks do not take it again.
            adjustedFlags.Carried = beforeAndAfterBorderAndPadding;
            bool thereIsMoreInFlow = flow.dmj() > 0;
            // The sequence is formatted with no height limit. A true result means a page break,
            // and the split-off content goes into localOverflow.
            pageBreak = nb2.formatAndSplit(lm, columnRegion, int.MaxValue, false, adjustedFlags, localOverflow, thereIsMoreInFlow);
            df.ApplySpaceAfter(lm._1, adjustedFlags, nb2);

            if (w != null) {
                // This second resolution uses the blocks as they came out of formatting, so it can
                // differ from the estimate.
                df.Resolve(w.getLargestLastBlockAfterFormatting(), nb2.getLargestFirstBlockAfterFormatting());
            } else {
                df.Resolve(null, nb2.getLargestFirstBlockAfterFormatting());
            }
            int beforeAndAfterBorderAndPadding2 = df.Resolved;
            // At the top of the page, a space that leaves the blocks too little room is handed
            // back to them, and a block drops it where it does not fit (Block.SplitBlock).
            if (i == 0 && nb2.GetFirstBlock() != null && nb2.GetFirstBlock().area.aq > remainingColHeight) {
                beforeAndAfterBorderAndPadding2 = 0;
            }
            // When the space changes, the sequence is placed and formatted again. The
            // keep-together budget moves by the difference, so 580 with an old space of 20 and a
            // new one of 12 becomes 588. Content split off by the first pass is put back into the
            // sequence first.
            if(beforeAndAfterBorderAndPadding2 != beforeAndAfterBorderAndPadding) {
                nb2.area._10 = beforeAndAfterBorderAndPadding2;
                adjustedFlags.Carried = beforeAndAfterBorderAndPadding2;
                RegionLayoutCalculator._1(lm, columnRegion.dk.cuh, columnRegion, columnRegion, nb2, i, 1);
                nb2.ShouldKeepTogether(remainingColHeight + beforeAndAfterBorderAndPadding - beforeAndAfterBorderAndPadding2);
                if (pageBreak) {
                    nb2.GetChildren()._1(localOverflow);
                    localOverflow.Clear();
                }
                pageBreak = nb2.formatAndSplit(lm, columnRegion, int.MaxValue, false, adjustedFlags, localOverflow, thereIsMoreInFlow);
                df.ApplySpaceAfter(lm._1, adjustedFlags, nb2);
            }

            nb2.AttachTo(v);
            nb2.RecalcIfUnlocked(lm._1);
            int inlineWidth = 0;
            // The advance is area.aq when AreaUtils._2 holds for the region's and the sequence's
            // dk.cuh. Otherwise it is area.ao, after recalculating with rc.
            if (AreaUtils._2(wm, nb2.dk.cuh)) {
                inlineWidth = nb2.area.aq;
            } else {
                nb2.RecalcIfUnlocked(rc);
                inlineWidth = nb2.area.ao;
            }
            w = nb2;
            children._1(nb2.GetChildren());          
            // i moves past the resolved space, the sequence's extent and area._11, which gives the
            // next sequence its start.
            i += nb2.area._10;
            i += inlineWidth;
            i += nb2.area._11;
            if (pageBreak) {
                overflow._1(localOverflow);
            }

            // localOverflow is added before the rest of flow, so the split-off part comes first in
            // overflow.
            if (finito || pageBreak) {
                overflow._1(flow);
                break;
            }
        }
    }
}
