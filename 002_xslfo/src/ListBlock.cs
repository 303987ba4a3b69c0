/*
 * Keeps an ordered list of list items and lays them out top to bottom. Each item is placed at the
 * height consumed so far, with space resolved against the previous item, and checked against a
 * height limit. An item past the limit is either kept with a warning or split, with the split part
 * ending the layout. For pagination, getAreaImpl moves the leading items that fit into a new head
 * block, tearOffLastChildren moves trailing kept-together items into a tail block, and prependImpl
 * merges a previous part back in front. The remaining overrides mostly pass each call on to every
 * item in order.
 */
using System.Text;
using torbera.logging;

internal class ListBlock : Block, IContainerArea, System.ICloneable, IPositionable, IAreaSource {
    public override object Clone() {
        // The copy gets the list returned by listItems.Clone() instead of sharing this block's
        // list reference.
        ListBlock a = (ListBlock) base.Clone();
        if (listItems != null) {
            a.listItems = (ObjectList) listItems.Clone();
        }
        return a;
    }

    public void AddChild(ListItem area) {
        // Appends and reparents; InsertChild below does the same at the front, which
        // tearOffLastChildren needs to keep the original order.
        listItems.Add(area);
        area.setParent(this);
    }

    private void InsertChild(ListItem area) {
        listItems.Insert(0, area);
        area.setParent(this);
    }

    public ObjectList IsPlacedInFlow() {
        return listItems;
    }

    public override void dumpPosition() {
        System.Diagnostics.Trace.IndentLevel++;
        foreach (ListItem a in listItems) {
            a.dumpPosition();
        }
        System.Diagnostics.Trace.IndentLevel--;
    }

    /// <summary>
    /// A break-before on any item counts. A break-after counts only when not at the top of the
    /// page, and the top-of-page flag is cleared after the first item. For example, a break-after
    /// on the first item of a fresh page is ignored, but one on the second item is not.
    /// </summary>
    public override bool containsChildrenWithPageBreaks(bool currentlyAtTopOfPage) {
        foreach (ListItem a in listItems) {
            var breakAfter = a.GetBreakAfterType();
            var flag = a.IsPageBreakBefore();
            if (flag || (BreakTypeHelper.IsPageBreak(breakAfter) && !currentlyAtTopOfPage)) {
                var result = true;
                return result;
            }
            currentlyAtTopOfPage = false;
        }
        return false;
    }

    public ObjectList GetPageAncestor() {
        return listItems;
    }

    public override void calculateTraitsRecursively(RenderContext rc, Orientation orientationOfParent) {
        if (this is IBlockArea) {
            orientationOfParent = ApplyRotation(orientationOfParent);
        }
        SetOrientation(orientationOfParent);
        foreach (ListItem a in listItems) {
            a.calculateTraitsRecursively(rc, orientationOfParent);
        }
    }

    public override KeepWithNext getKeepWithNext() {
        KeepWithNext keep = base.getKeepWithNext();
        // The block's own keep within page or column wins; otherwise the last item's keep is used
        // and marked as coming from a child, and an empty list keeps the base value.
        if (keep.WithinPage || keep.WithinColumn) {
            return keep;
        }
        if (listItems != null && listItems.Count > 0) {
            var lastItem = (ListItem) listItems.Last();
            keep = lastItem.getKeepWithNext();
            keep.FromChild = true;
        }
        return keep;
    }

    public override bool isEmpty() {
        return listItems == null || (listItems.Count == 0);
    }

    private void EnsurePositiveWidth() {
        // Either width being zero or negative replaces both with 5000 and logs a warning. A second
        // warning follows when the value of property 224 is not smaller than that of property 225.
        if (area.Width <= 0 ||
            area.an.Width <= 0) {
            area.Width =
                area.an.Width = 5000;
            Logger.getLogger().warning("A fo:list-block has width < 0 ");
            var property = @get(225);
            var separation = @get(224);
            if (separation.getMps(this) >= property.getMps(this)) {
                var logger = Logger.getLogger();
                logger.warning("The " + 224 + " '" + separation.getSpecified() + "' should be less than the " + 225 + " '" +
                    property.getSpecified() + "'");
            }
        }
    }

    public override void positionChildBlocks(
        PageContext2 pc,
        FlowObject2 controllingReferenceArea,
        int blockProgressionDimensionLimit,
        bool discardOverflow,
        SpaceResolver spacing) {
        EnsurePositiveWidth();

        // Sum of the space before and height of every item kept so far; each item is placed at
        // this offset.
        var consumed = 0;
        ListItem p2nd_to_last = null;
        // The loop walks a copy while listItems is rebuilt, so afterwards the list holds only what
        // the loop adds.
        ObjectList areaItr = new ObjectList(listItems);
        listItems = new ObjectList();
        bool exceededBlockProgressionDimensionLimit = false;

        foreach (ListItem item in areaItr) {
            if (exceededBlockProgressionDimensionLimit) {
                listItems.Add(item);
            } else {
                // The previous item is null for the first item, so its space before is resolved
                // with nothing above it.
                spacing.Resolve(p2nd_to_last, item);
                var spaceBefore = spacing.Resolved;
                item.area.SpaceBefore = spaceBefore;
                RegionLayoutCalculator.PlaceChild(pc, dk.cuh, controllingReferenceArea, this, item, consumed, 1);
                // The item lays out its children with a forked resolver, and its space after is
                // then merged back into the block's resolver.
                SpaceResolver child_list_item_spacing = spacing.Fork(item);
                item.positionChildBlocks(pc, controllingReferenceArea, item.ResetCachedMetrics(), item.IsOverflowClipped(), child_list_item_spacing);
                spacing.ApplySpaceAfter(pc.RenderContext, child_list_item_spacing, item);
                var itemHeight = item.area.Height;
                itemHeight += spaceBefore;
                // For example, with limit 10000 and 7000 consumed, an item of height 2500 with 500
                // space before totals 10000 and still fits.
                if ((consumed + itemHeight) <= blockProgressionDimensionLimit) {
                    listItems.Add(item);
                    consumed += itemHeight;
                } else if (!discardOverflow) {
                    var stringBuilder =
                        new StringBuilder(item.getBlockDescriptionForErrorMessages())
                            .Append(" at ")
                            .Append(item.GetLocationText())
                            .Append(" has overflowed height limit, content is visible ");
                    Logger.getLogger()
                        .warning(stringBuilder.ToString());
                    listItems.Add(item);
                    consumed += itemHeight;
                } else {
                    var sB2 = (new StringBuilder(item.getBlockDescriptionForErrorMessages()))
                        .Append(" at ").Append(item.GetLocationText()).Append(" has overflowed height limit, content is hidden");
                    Logger.getLogger().warning(sB2.ToString());
                    // When overflow is hidden, the item is split to the space that is left and its
                    // first part is kept. No later item is positioned after this. For example,
                    // limit 10000 with 8000 consumed gives the split a limit of 2000.
                    BreakContext breakContext = new BreakContext();
                    breakContext.Limit = (blockProgressionDimensionLimit - consumed);
                    breakContext.DiscardOverflow = true;
                    breakContext.ForceSplit = true;
                    breakContext.RenderContext = pc.RenderContext;
                    ListItem overflowElt = (ListItem) item.SplitBlock(breakContext);
                    if (overflowElt != null) {
                        overflowElt.RecalcIfUnlocked(pc.RenderContext);
                        consumed += overflowElt.area.Height;
                        listItems.Add(overflowElt);
                    }
                    break;
                }
                // When the limit counts as unlimited, the previous item is no longer tracked, so
                // each later item resolves its space before on its own, as in a composite block.
                if (!HasUnlimitedExtent(blockProgressionDimensionLimit)) {
                    p2nd_to_last = item;
                }
            }
        }
        ((FlowObject2)this).RecalcIfUnlocked(pc.RenderContext);
    }

    public override void offsetChildren(int x, int y) {
        // Each item is moved, and then its own children are moved by the same amounts.
        foreach (FlowObject2 child in listItems) {
            child.ShiftArea(x, y);
            child.offsetChildren(x, y);
        }
    }

    public override int getEstimatedDepth() {
        // Items are stacked, so their estimated depths are summed, starting again from 0 on every
        // call.
        area.EstimatedDepth = 0;
        foreach (ListItem item in listItems) {
            area.EstimatedDepth += item.getEstimatedDepth();
        }
        return area.EstimatedDepth;
    }

    public override string getBlockDescriptionForErrorMessages() {
        return "list-block";
    }

    /// <summary>
    /// Always moves the last item, then keeps moving the item before the tail while it has
    /// keep-with-next; an empty list gives null. For example, with A, B (keep) and C, the tail gets
    /// B and C and this block keeps A.
    /// </summary>
    public Block tearOffLastChildren() {
        Block area = null;
        if (listItems.Size() > 0) {
            ListBlock tail = new ListBlock();
            // The tail shares this block's instance id, which is what prependImpl matches when
            // parts are joined again.
            tail.AttachTo(this);
            tail.CopyInstanceId(this);
            tail.setParent(GetParent());
            while (listItems.Size() > 0) {
                if (tail.listItems.Size() == 0) {
                    tail.AddChild((ListItem) listItems.RemoveLast());
                } else {
                    var lastItem = (ListItem) listItems.Last();
                    if (lastItem.keepWithNextWithinPage()) {
                        tail.InsertChild((ListItem) listItems.RemoveLast());
                    } else {
                        break;
                    }
                }
            }
            area = tail;
        }
        return area;
    }

    public Block getFirstChild() {
        Block result = null;
        if (listItems.Size() > 0) {
            result = (ListItem) listItems.First();
        }
        return result;
    }

    public Block getLastChild() {
        Block result = null;
        if (listItems.Size() > 0) {
            result = (ListItem) listItems.Last();
        }
        return result;
    }

    /// <summary>
    /// An empty list returns true.
    /// </summary>
    public bool allChildrenHaveKeepWithNext() {
        foreach (FlowObject2 child in listItems) {
            if (!child.keepWithNextWithinPage()) {
                var result = false;
                return result;
            }
        }
        return true;
    }

    public bool onlyOneChild() {
        return listItems.Size() == 1;
    }

    protected override System.Collections.IList getChildrenForSplitting() {
        return listItems;
    }

    protected override ObjectList getChildrenWhichWouldNeedToSplitForThisToSplit() {
        // Returns null, while getChildrenForSplitting above hands out the live item list.
        return null;
    }

    public override void recalcOwnBPDAfterLockCheck(RenderContext rc) {
        if (IsRenderableBlock()) {
            // For example, an own extent of 1000 plus items (space before 200, after 0, height
            // 3000) and (200, 100, 2000) gives 6500.
            area.Height = GetTotalBlockExtent();
            foreach (ListItem item in listItems) {
                area.Height += item.area.SpaceBefore;
                area.Height += item.area.SpaceAfter;
                area.Height += item.area.Height;
            }
            RecalcIfUnlocked(rc);
        } else {
            ApplyMinimumInlineSize(rc);
        }
    }

    public override void getNestedFootnotes(ObjectList here) {
        ObjectList items = listItems;
        if (null != items) {
            foreach (ListItem item in items) {
                item.getNestedFootnotes(here);
            }
        }
    }

    public override void getNestedFootnoteAnchorIds(ObjectList here) {
        ObjectList items = listItems;
        if (null != items) {
            foreach (ListItem item in items) {
                item.getNestedFootnoteAnchorIds(here);
            }
        }
    }

    public AreaWriter getWriter() {
        return new ListBlockWriter();
    }

    public override void performPostLayoutExpansionAndAlignment(RenderContext rc) {
        // The block's own alignment is resolved before that of any item.
        ResolveAlignment();
        ObjectList areaIterator = listItems;
        if (null != areaIterator) {
            foreach (ListItem item in areaIterator) {
                item.performPostLayoutExpansionAndAlignment(rc);
            }
        }
    }

    public override int getImpliedIPDOfChildren() {
        // The widest item's implied width is used, or 0 for an empty list.
        var widest = 0;
        ObjectList items = listItems;
        if (null != items) {
            foreach (ListItem item in items) {
                widest = System.Math.Max(widest, item.getImpliedIPD());
            }
        }
        return widest;
    }

    /// <summary>
    /// Moves every item of the previous part in front of this block's items, keeping their order.
    /// If the previous part's last item and this block's first item share an instance id and merge,
    /// the previous copy is removed first so it is not added twice.
    /// </summary>
    public override bool prependImpl(FlowObject2 other) {
        var previous = (ListBlock) other;
        if (previous.listItems == null || (previous.listItems.Size() == 0)) {
            return true;
        }
        if (listItems != null && listItems.Size() != 0) {
            var lastOfPrevious = (FlowObject2) previous.listItems.Last();
            var firstOfThis = (FlowObject2) listItems.First();
            if (lastOfPrevious.HasSameInstanceId(firstOfThis) && firstOfThis.TryPrepend(lastOfPrevious)) {
                previous.listItems.RemoveLast();
            }
        }
        // Taking items from the end and adding each one at the front keeps the original order.
        while (previous.listItems.Size() != 0) {
            var moved = (FlowObject2) previous.listItems.RemoveLast();
            moved.setParent(this);
            listItems.AddFirst(moved);
        }
        return true;
    }

    public override void accept(AreaVisitor visitor) {
        visitor.visit(this);
        if (listItems != null) {
            listItems.accept(visitor);
        }
    }

    /// <summary>
    /// Starts non-null; Clone and positionChildBlocks replace it with another list, never with
    /// null.
    /// </summary>
    private ObjectList listItems = new ObjectList();

    // Page splitting of a list block, item by item as TableBody splits by rows.
    /// <summary>
    /// Takes the leading items that fit into the available space into a new list block; this one
    /// keeps the rest. An item with keep-with-next is taken only together with the next one. A
    /// break-before ends the part before the item unless the page is still empty, a break-after
    /// ends it after the item. The first item that does not fit whole is split. Returns null when
    /// nothing can be taken.
    /// </summary>
    public override Block getAreaImpl(BreakContext context) {
        var head = new ListBlock();
        head.initialiseHead(this);
        head.CopyInstanceId(this);
        var available = context.AvailableSpace;
        var atTop = context.AtTopOfPage;
        // Items that fit but keep with the next one wait here until an item that may end the part
        // is taken.
        var held = 0;
        while (listItems.Count - held > 0) {
            var item = (ListItem) listItems[held];
            // An item whose GetBreakAfterType is a page break is not taken, unless it would be the
            // very first item of an empty page.
            if (BreakTypeHelper.IsPageBreak(item.GetBreakAfterType()) && !(atTop && head.listItems.Count == 0 && held == 0)) {
                break;
            }
            // Only the space before and the height are counted against the available space, not
            // the space after.
            var itemHeight = item.area.SpaceBefore + item.area.Height;
            if (itemHeight <= available) {
                available -= itemHeight;
                atTop = false;
                // The last item has no following item to wait for, so it always flushes the held
                // items.
                var last = listItems.Count - held == 1;
                if (!item.keepWithNextWithinPage() || last || item.IsPageBreakBefore()) {
                    // The loop runs held + 1 times, moving the held items and then this item; for
                    // example, with held 2, the items A, B and C move to the head.
                    for (; held >= 0; held--) {
                        head.AddChild((ListItem) listItems.RemoveFirst());
                    }
                    held = 0;
                } else {
                    // The held item's height is already subtracted, so the following item has to
                    // fit in what remains after it.
                    held++;
                }
                // An item with a break-before is taken together with the held items and then ends
                // the part.
                if (item.IsPageBreakBefore()) {
                    break;
                }
                continue;
            }
            // The item does not fit whole: its first part goes with the items before it.
            var itemContext = new BreakContext(context);
            itemContext.AvailableSpace = available;
            itemContext.AtTopOfPage = atTop && head.listItems.Count == 0 && held == 0;
            var part = (ListItem) item.SplitBlock(itemContext);
            // At the top of a page the held items are taken even when the next item cannot be
            // split, so the page is not left empty.
            if (part != null || context.AtTopOfPage) {
                for (; held > 0; held--) {
                    head.AddChild((ListItem) listItems.RemoveFirst());
                }
            }
            // When the split fails away from the top of a page, the held items stay in this block,
            // so a keep chain moves as a whole to the next part.
            if (part != null) {
                head.AddChild(part);
            }
            break;
        }
        // Items are removed only when they are added to the head, so a null result leaves this
        // block unchanged.
        if (head.listItems.Count == 0) {
            return null;
        }
        return head;
    }
}
