/// <summary>
/// Lays out one list item as a label area and a body area side by side: both are placed at the
/// item's start, each with its own forked space resolver, and the larger space after is applied.
/// The item's height is its own extent plus the taller of label and body (space before plus
/// height), and its estimated depth is the deeper of the two. Splitting cuts the label and then the
/// body to the same remaining limit; if the body cannot be cut, the label part's content is put
/// back. prependImpl joins the label and body of a previous part with this item's own.
/// </summary>
internal class ListItem : Block, System.ICloneable, IPositionable, IAreaSource {
    private ListItemLabelArea label;
    private ListItemBodyArea body;

    public override object Clone() {
        var copy = (ListItem) base.Clone();
        if (label != null) {
            // The copy gets clones of the label and body instead of references to this item's
            // children.
            copy.label = (ListItemLabelArea) label.Clone();
        }
        if (body != null) {
            copy.body = (ListItemBodyArea) body.Clone();
        }
        return copy;
    }

    public void SetBeforeChild(ListItemLabelArea value) {
        label = value;
        // The value is dereferenced at once, so null cannot be passed here.
        label.setParent(this);
    }

    public ListItemLabelArea IsPlacedInFlow() {
        return label;
    }

    public void SetAfterChild(ListItemBodyArea value) {
        body = value;
        body.setParent(this);
    }

    public ListItemBodyArea GetAfterChild() {
        return body;
    }

    public override void dumpPosition() {
        if (label != null) {
            label.dumpPosition();
        }
        if (body != null) {
            body.dumpPosition();
        }
    }

    public override bool isReferenceArea() {
        return false;
    }

    public override Block getAreaImpl(BreakContext context) {
        var head = new ListItem();
        head.initialiseHead(this);
        var breakAfter = GetBreakAfterType();
        // An item whose break-after type is a page break is never split and returns null.
        if (BreakTypeHelper.IsPageBreak(breakAfter)) {
            return null;
        }
        // Both children get the same limit; for example, Limit 20000 with 15000 consumed gives
        // each 5000.
        var number = context.Limit - context.Consumed;
        ListItemLabelArea labelPart = null;
        if (label != null) {
            var labelContext = new BreakContext(context);
            labelContext.Limit = number;
            labelPart = (ListItemLabelArea) label.SplitBlock(labelContext);
            // If the label cannot be split, the body is not touched.
            if (labelPart == null) {
                return null;
            }
            head.SetBeforeChild(labelPart);
        }
        if (body != null) {
            var bodyContext = new BreakContext(context);
            bodyContext.Limit = number;
            var bodyPart = (ListItemBodyArea) body.SplitBlock(bodyContext);
            if (bodyPart == null) {
                // The label part's children are prepended back to the label from last to first, so
                // they end up in their original order; for example, b and then a is prepended,
                // giving a, b, and so on.
                if (label != null && labelPart != null) {
                    var children = labelPart.IsPlacedInFlow();
                    if (null != children) {
                        for (var i = (children.Count - 1); i >= 0; i--) {
                            label.PrependNode((IAreaNode) children[i]);
                        }
                    }
                }
                return null;
            }
            head.SetAfterChild(bodyPart);
        }
        return head;
    }

    public override void calculateTraitsRecursively(RenderContext rc, Orientation orientationOfParent) {
        if (this is IBlockArea) {
            orientationOfParent = ApplyRotation(orientationOfParent);
        }
        SetOrientation(orientationOfParent);
        if (label != null) {
            label.calculateTraitsRecursively(rc, orientationOfParent);
        }
        if (body != null) {
            body.calculateTraitsRecursively(rc, orientationOfParent);
        }
    }

    public override void positionChildBlocks(PageContext2 pc, FlowObject2 controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing) {
        var startIP = 0;
        // The label forks from the resolver itself and the body from a clone of it;
        // ApplyLargerSpaceAfter below merges the two results.
        SpaceResolver bodySpacingSource = (SpaceResolver) spacing.Clone();
        SpaceResolver listItemLabelSpacing = spacing.Fork(label);
        SpaceResolver listItemBodySpacing = bodySpacingSource.Fork(body);
        if (label != null) {
            // Label and body are both placed at offset 0, so they start at the same block
            // position.
            RegionLayoutCalculator.PlaceChild(pc, dk.cuh, controllingReferenceArea, this, label, startIP, 1);
            label.positionChildBlocks(pc, controllingReferenceArea, label.ResetCachedMetrics(), label.IsOverflowClipped(), listItemLabelSpacing);
        }
        if (body != null) {
            RegionLayoutCalculator.PlaceChild(pc, dk.cuh, controllingReferenceArea, this, body, startIP, 1);
            body.positionChildBlocks(pc, controllingReferenceArea, body.ResetCachedMetrics(), body.IsOverflowClipped(), listItemBodySpacing);
        }
        spacing.ApplyLargerSpaceAfter(pc.RenderContext, listItemLabelSpacing, listItemBodySpacing, label, body);
        ((FlowObject2)this).RecalcIfUnlocked(pc.RenderContext);
    }

    public override void offsetChildren(int x, int y) {
        if (label != null) {
            label.ShiftArea(x, y);
            label.offsetChildren(x, y);
        }
        if (body != null) {
            body.ShiftArea(x, y);
            body.offsetChildren(x, y);
        }
    }

    public override int getEstimatedDepth() {
        var bodyDepth = 0;
        var labelDepth = 0;
        if (body != null) {
            bodyDepth = body.getEstimatedDepth();
        }
        if (label != null) {
            labelDepth = label.getEstimatedDepth();
        }
        // Label and body stand side by side, so the deeper of the two counts.
        area.EstimatedDepth = System.Math.Max(labelDepth, bodyDepth);
        return area.EstimatedDepth;
    }

    protected override ObjectList getChildrenWhichWouldNeedToSplitForThisToSplit() {
        var children = new ObjectList();
        if (label != null) {
            children.Add(label);
        }
        if (body != null) {
            children.Add(body);
        }
        return children;
    }

    public override void recalcOwnBPDAfterLockCheck(RenderContext rc) {
        if (IsRenderableBlock()) {
            // For example, a label with space before 200 and height 3000 (3200 in all) against a
            // body of height 5000 adds 5000 to the item's own extent.
            var bodyHeight = 0;
            if (body != null) {
                bodyHeight += body.area.SpaceBefore;
                bodyHeight += body.area.Height;
            }
            var labelHeight = 0;
            if (label != null) {
                labelHeight += label.area.SpaceBefore;
                labelHeight += label.area.Height;
            }
            area.Height = GetTotalBlockExtent();
            area.Height += System.Math.Max(bodyHeight, labelHeight);
            // The minimum block height is applied only after the sum, so it can raise the result.
            ApplyMinimumBlockHeight(rc);
        } else {
            ApplyMinimumInlineSize(rc);
        }
    }

    public override void getNestedFootnotes(ObjectList here) {
        if (label != null) {
            label.getNestedFootnotes(here);
        }
        if (body != null) {
            body.getNestedFootnotes(here);
        }
    }

    public override void getNestedFootnoteAnchorIds(ObjectList here) {
        if (label != null) {
            label.getNestedFootnoteAnchorIds(here);
        }
        if (body != null) {
            body.getNestedFootnoteAnchorIds(here);
        }
    }

    public AreaWriter getWriter() {
        return new ListItemWriter();
    }

    public override void performPostLayoutExpansionAndAlignment(RenderContext rc) {
        ResolveAlignment();
        if (label != null) {
            label.performPostLayoutExpansionAndAlignment(rc);
        }
        if (body != null) {
            body.performPostLayoutExpansionAndAlignment(rc);
        }
    }

    public override int getImpliedIPDOfChildren() {
        // Label and body stand side by side, so their implied widths add up; for example, 3000 and
        // 10000 give 13000, and a negative total gives 0.
        var implied = 0;
        var total = 0;
        if (label != null) {
            total += label.getImpliedIPD();
        }
        if (body != null) {
            total += body.getImpliedIPD();
        }
        implied = System.Math.Max(implied, total);
        return implied;
    }

    public override bool prependImpl(FlowObject2 other) {
        var previous = (ListItem) other;
        // An empty previous part has nothing to join, and every path of this method returns true.
        if (previous.label == null && previous.body == null) {
            return true;
        }
        if (label == null) {
            if (previous.label != null) {
                // A child missing here is taken over from the previous part; when both exist, the
                // previous one is merged in front and the result of TryPrepend is not checked.
                label = previous.label;
                label.setParent(this);
            }
        } else if (previous.label != null) {
            label.TryPrepend(previous.label);
        }
        if (body == null) {
            if (previous.body != null) {
                body = previous.body;
                body.setParent(this);
            }
        } else if (previous.body != null) {
            body.TryPrepend(previous.body);
        }
        return true;
    }

    public override void accept(AreaVisitor visitor) {
        // The visitor sees the item first, then the label, then the body.
        visitor.visit(this);
        if (label != null) {
            label.accept(visitor);
        }
        if (body != null) {
            body.accept(visitor);
        }
    }
}
