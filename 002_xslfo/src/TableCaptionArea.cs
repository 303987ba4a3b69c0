/// <summary>
/// Wraps a table and an optional caption as one block. The two children are held in fields rather
/// than a generic child list, so every layout pass (traits, depth estimation, positioning,
/// offsetting, footnote gathering) is forwarded to each child by hand. Property 201 decides whether
/// the caption sits before or after the table. That choice drives which child is laid out first,
/// which child is first or last, and which piece of a split keeps the caption. Page splitting and
/// tearing off the end both delegate to the table and wrap the returned table piece in a new
/// instance.
/// </summary>
class TableCaptionArea : Block, IContainerArea, System.ICloneable, IPositionable {
    private TableCaptionContent caption;
    private TableArea table;

    /// <summary>
    /// Copies the children too, so the clone can be split or repositioned without altering this
    /// wrapper's caption or table; a null child is left as base.Clone produced it.
    /// </summary>
    public override object Clone() {
        TableCaptionArea toReturn = (TableCaptionArea)base.Clone();
        if (caption != null) {
            toReturn.caption = (TableCaptionContent)this.caption.Clone();
        }

        if (table != null) {
            toReturn.table = (TableArea)table.Clone();
        }

        return toReturn;
    }
    
    /// <summary>
    /// Returns the caption field, which is null when there is none or when getAreaImpl has moved it
    /// to a split piece.
    /// </summary>
    public TableCaptionContent IsPlacedInFlow() {
        return caption;
    }

    public TableArea GetTable() {
        return table;
    }

    /// <summary>
    /// Also sets the caption's parent to this wrapper; passing null only clears the field.
    /// </summary>
    public void SetCaption(TableCaptionContent w) {
        caption = w;
        if (caption != null) {
            caption.setParent(this);
        }
    }

    public void SetTable(TableArea w) {
        table = w;
        if (table != null) {
            table.setParent(this);
        }
    }

    /// <summary>
    /// Only the specified values "after" or "bottom" give false. Anything else, including an
    /// unspecified null value, counts as before.
    /// </summary>
    private bool IsCaptionBefore() {
        bool toReturn = true;
        string captionSide = get(201).getSpecified();
        if ("after".Equals(captionSide) || "bottom".Equals(captionSide)) {
            toReturn = false;
        }
        return toReturn;
    }

    /// <summary>
    /// Builds the piece that fits in the remaining space, bpdLimit = context.bn - context.bo.
    /// Example with the caption after: bn 500 and bo 100 give 400; a table of aq 300 leaves 100,
    /// and a caption of aq 150 does not fit, so null is returned. If the table alone exceeds the
    /// limit, that check is skipped and the table is split. With the caption before, its aq is
    /// taken off the limit first, and a negative limit returns null.
    /// </summary>
    public override Block getAreaImpl(BreakContext context) {
        TableCaptionArea toReturn = new TableCaptionArea();
        toReturn.initialiseHead(this);
 
        if (table == null) {
            return (null);
        }
        
        int bpdLimit = context.bn - context.bo;
        bool before = IsCaptionBefore();

        if (!before && caption != null && table.area.aq <= bpdLimit) {
            int ret = bpdLimit - table.area.aq;
            if (ret < caption.area.aq) {
                return null;
            }
        }
        if (before && caption != null) {
            bpdLimit -= caption.area.aq;
        }
        if (bpdLimit < 0) {
            return null;
        }

        // The table is split against a copy of the context whose bn is the reduced limit, so the
        // caption's room stays reserved; _2 is cleared on the copy only.
        BreakContext subContext = new BreakContext(context);
        subContext._2 = false;
        subContext.bn = bpdLimit;
        TableArea table2 = (TableArea)table.SplitBlock(subContext);
        if (table2 == null) {
            return (null);
        }

        // A caption before travels with the first piece and is cleared here, so this remainder
        // does not render it again. A caption after stays on this instance along with the rest of
        // the table.
        if (before) {
            toReturn.SetCaption(caption);
            caption = null;
        } else {
            toReturn.SetCaption(null);
        }
        toReturn.SetTable(table2);
        return (toReturn);
    }

    public override bool containsChildrenWithPageBreaks(bool currentlyAtTopOfPage) {
        if (caption != null && caption.containsChildrenWithPageBreaks(currentlyAtTopOfPage)) {
            return true;
        }
        // The table is always queried with false, whatever currentlyAtTopOfPage is.
        if (table != null && table.containsChildrenWithPageBreaks(false)) {
            return true;
        }
        return false;
    }

    public override void calculateTraitsRecursively(RenderContext rc, Orientation orientationOfParent) {
        if (this is IBlockArea) {
            // This a hack to catch the case where we have tables inside of 
            // block containers that reverse the orientation of it's children.
            orientationOfParent = ApplyRotation(orientationOfParent);
        }
        _2(orientationOfParent);
        if (caption != null) {
            caption.calculateTraitsRecursively(rc, orientationOfParent);
        }
        if (table != null) {
            table.calculateTraitsRecursively(rc, orientationOfParent);
        }
    }

    public override KeepWithNext getKeepWithNext() {
        // This first tests the KeepWithNext of the caption.  If keep with next
        // was not specified in the caption then it'll test the keep-with-next
        // (and break-after) of the last row of the table.
        KeepWithNext toReturn = base.getKeepWithNext();
        if (toReturn._1 || toReturn._2) {
            return (toReturn);
        }
        if (table != null) {
            toReturn = table.getKeepWithNext();
            toReturn._3 = true; // In this case, the thing that contains it determines
            // the page break at the end.
        }
        return (toReturn);
    }

    /// <summary>
    /// A wrapper holding only a caption counts as empty; only the table's presence matters.
    /// </summary>
    public override bool isEmpty() {
        return table == null;
    }

    /// <summary>
    /// Each child is moved itself and then asked to move its own descendants by the same x and y.
    /// </summary>
    public override void offsetChildren(int x, int y) {
        if (caption != null) {
            caption.ShiftArea(x, y);
            caption.offsetChildren(x, y);
        }
        if (table != null) {
            table.ShiftArea(x, y);
            table.offsetChildren(x, y);
        }
    }

    /// <summary>
    /// The sum is also stored in area.ap, replacing any earlier estimate.
    /// </summary>
    public override int getEstimatedDepth() {
        area.ap = 0;
        if (caption != null) {
            area.ap += caption.getEstimatedDepth();
        }
        if (table != null) {
            area.ap += table.getEstimatedDepth();
        }
        return area.ap;
    }

    public override string getBlockDescriptionForErrorMessages() {
        return ("table-and-caption");
    }

    public bool onlyOneChild() {
        return true;
    }

    protected override System.Collections.IList getChildrenForSplitting() {
        return null;
    }
        
    protected override ObjectList getChildrenWhichWouldNeedToSplitForThisToSplit() {
       return null;
    }

    public override void recalcOwnBPDAfterLockCheck(RenderContext rc) {
        if (IsRenderableBlock()) {
            // The total is the own extent plus, for each present child, its _10, _11 and aq; _10
            // is the resolved space before that PositionChild stores.
            area.aq = GetTotalBlockExtent();
            if (caption != null) {
                area.aq += caption.area._10;
                area.aq += caption.area._11;
                area.aq += caption.area.aq;
            }
            if (table != null) {
                area.aq += table.area._10;
                area.aq += table.area._11;
                area.aq += table.area.aq;
            }
            RecalcIfUnlocked(rc);
        }
        else {
            ApplyMinimumInlineSize(rc);
        }
    }

    public bool allChildrenHaveKeepWithNext() {
        if (table != null && table.allChildrenHaveKeepWithNext()) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Follows the caption side. When there is no caption on that side the table is returned, and
    /// that may itself be null.
    /// </summary>
    public Block getFirstChild() {
        if (IsCaptionBefore() && caption != null) {
            return caption;
        } else {
            return table;
        }
    }

    public Block getLastChild() {
        if (!IsCaptionBefore() && caption != null) {
            return caption;
        } else {
            return table;
        }
    }

    /// <summary>
    /// Resolves the space before the child and stores it in area._10, then places the child at
    /// offset. It lays out the child's own blocks with a resolver forked for that child, and
    /// finally applies space after from the forked resolver back onto the shared one.
    /// </summary>
    private void PositionChild(PageContext2 rc, Block child, FlowObject2 controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing, int offset) {
        if (child == null) {
            return;
        }
        
        spacing.Resolve(null, child);
        child.area._10 = spacing.Resolved;

        RegionLayoutCalculator._1(rc, dk.cuh, controllingReferenceArea, this, child, offset, 1);
        SpaceResolver spacing2 = spacing.Fork(child);
        child.positionChildBlocks(rc, controllingReferenceArea, child.ResetCachedMetrics(), child.IsOverflowClipped(), spacing2);
        spacing.ApplySpaceAfter(rc._1, spacing2, child);
    }

    public override void positionChildBlocks(PageContext2 pc, FlowObject2 controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing) {
        // offset advances by the first child's full extent: a caption with aq 40, _10 6 and _11 4
        // puts the table at offset 50. No update follows the second child because nothing comes
        // after it.
        int offset = 0;
        if (IsCaptionBefore()) {
            if (caption != null) {
                PositionChild(pc, caption, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacing, offset);
                offset += caption.area.aq + caption.area._10 + caption.area._11;
            }
            if (table != null) {
                PositionChild(pc, table, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacing, offset);
            }
        } else {
            if (table != null) {
                PositionChild(pc, table, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacing, offset);
                offset += table.area.aq + table.area._10 + table.area._11;
            }
            if (caption != null) {
                PositionChild(pc, caption, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacing, offset);
            }
        }
        ((FlowObject2)this).RecalcIfUnlocked(pc._1);
    }

    /// <summary>
    /// Builds a new wrapper tied to this one by AttachTo and CopyInstanceId, with the same parent,
    /// around whatever table.tearOffLastChildren returns. Returns null when there is no table or
    /// the table returns nothing. A caption after moves to the new piece; a caption before stays
    /// here.
    /// </summary>
    public Block tearOffLastChildren() {
        if (table != null) {
            TableCaptionArea toReturn = new TableCaptionArea();
            toReturn.AttachTo(this);
            toReturn.CopyInstanceId(this);
            toReturn.setParent(GetParent());
            TableArea tearTable = (TableArea)table.tearOffLastChildren();
            if (tearTable == null) {
                return null;
            }
            if (IsCaptionBefore()) {
                toReturn.SetCaption(null);
            } else {
                toReturn.SetCaption(caption);
                caption = null;
            }
            toReturn.SetTable(tearTable);
            return toReturn;
        }
        return null;
    }

    public override void performPostLayoutExpansionAndAlignment(RenderContext rc) {
        dia();
        if (caption != null) {
            caption.performPostLayoutExpansionAndAlignment(rc);
        }
        if (table != null) {
            table.performPostLayoutExpansionAndAlignment(rc);
        }
    }

    /// <summary>
    /// Caption footnotes are added to here before the table's, whatever the caption side.
    /// </summary>
    public override void getNestedFootnotes(ObjectList here) {
        if (caption != null) {
            caption.getNestedFootnotes(here);
        }
        if (table != null) {
            table.getNestedFootnotes(here);
        }
    }

    public override void getNestedFootnoteAnchorIds(ObjectList here) {
        if (caption != null) {
            caption.getNestedFootnoteAnchorIds(here);
        }
        if (table != null) {
            table.getNestedFootnoteAnchorIds(here);
        }
    }

    public AreaWriter getWriter() {
        return new TableCaptionWriter();
    }
}
