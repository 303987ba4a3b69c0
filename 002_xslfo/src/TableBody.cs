/// <summary>
/// Keeps a table body's rows in a RowList and passes each layout step on to the rows. Most passes
/// walk the list from head to tail through RowNode links and call the same step on each TableRow.
/// SplitRows breaks the body at a page limit by moving rows from the head into a new TableBody,
/// SplitOffRows moves rows from the tail, and prependImpl merges another body's rows in front.
/// IsPlacedInFlow keeps RowSpanEntry records that count down as rows arrive. positionChildBlocks
/// saves its PageContext2 in layoutContext so a subclass can position the rows again later. Several
/// loops stop early once IsRowOverflowing reports a row whose area._6 is negative.
/// </summary>
internal class TableBody : Block, IBorderedArea, System.ICloneable, IPositionable, IAreaSource {
    /// <summary>
    /// Clone gives the copy its own clone of this set, and initialiseHead builds a new
    /// TableColumnSet from the source's, so neither copy holds the original's instance.
    /// </summary>
    private TableColumnSet columnSet;

    /// <summary>
    /// Open RowSpanEntry records, null until IsPlacedInFlow first finds a cell whose GetColumnSpan
    /// is above 1; each entry counts down once per later call and is removed at zero.
    /// </summary>
    private ObjectList rowSpans;

    /// <summary>
    /// Set by positionChildBlocks to the last context it received; TableHeaderOrFooter reads it to
    /// position marker rows again and does nothing while it is null.
    /// </summary>
    protected PageContext2 layoutContext;

    /// <summary>
    /// Each non-null list is cloned and assigned to the copy, so the copy does not hold this body's
    /// list objects.
    /// </summary>
    public override object Clone()
    {
        TableBody copy = (TableBody)base.Clone();
        if (columnSet != null)
        {
            copy.columnSet = (TableColumnSet)columnSet.Clone();
        }
        if (rowSpans != null)
        {
            copy.rowSpans = (ObjectList)rowSpans.Clone();
        }
        if (rowList != null)
        {
            copy.rowList = (RowList)rowList.Clone();
        }
        return copy;
    }

    /// <summary>
    /// Returns true only when overflow checks are on, UserAgent.LogOverflow is off and the row's
    /// area._6 is below zero; while LogOverflow is set every row reports false, so the loops that
    /// stop at an overflowing row run to the end.
    /// </summary>
    private bool IsRowOverflowing(TableRow row)
    {
        if (! overflowCheckEnabled)
        {
            return false;
        }
        if (xslfo.UserAgent.LogOverflow)
        {
            return false;
        }
        if (row.area._6 < 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Narrows IsRowOverflowing to rows whose area._6 is below -800000; a row at -500 overflows but
    /// does not count as far overflowing.
    /// </summary>
    private bool IsRowFarOverflowing(TableRow row)
    {
        if (! IsRowOverflowing(row))
        {
            return false;
        }
        if (row.area._6 < -800000)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Appends at the tail and reparents the row; null is ignored. It is virtual so
    /// TableHeaderOrFooter can also record the row in its own lists.
    /// </summary>
    public virtual void AddRow(TableRow row)
    {
        if (row != null)
        {
            rowList.AddLast(row);
            row.setParent(this);
        }
    }

    /// <summary>
    /// Works on the tail row. It first counts down every open RowSpanEntry: an entry that reaches
    /// zero is removed and its cell goes to AddSpanningCell, and any other entry's cell goes to
    /// AddTrailingCell. It then opens an entry for each cell of that row whose span is above 1. For
    /// example, a span of 3 gives remainingRows 2, so the next call passes the cell to
    /// AddTrailingCell and the call after that passes it to AddSpanningCell.
    /// </summary>
    public void IsPlacedInFlow()
    {
        if (rowList.GetRowCount() > 0)
        {
            TableRow lastRow = rowList.GetLastRow();
            if (rowSpans != null && rowSpans.dmj() > 0)
            {
                int counter = 0;
                // counter advances only when an entry stays, because RemoveAt shifts the following
                // entry into the current index.
                while (counter < rowSpans.Count)
                {
                    RowSpanEntry cell = (RowSpanEntry)rowSpans[counter];
                    cell.remainingRows--;
                    if (cell.remainingRows <= 0)
                    {
                        rowSpans.RemoveAt(counter);
                        lastRow.AddSpanningCell(cell.cell);
                    }
                    else
                    {
                        counter++;
                        lastRow.AddTrailingCell(cell.cell);
                    }
                }
            }
            foreach (TableCell tableCell in lastRow.GetCells())
            {
                short nor = tableCell.GetColumnSpan();
                if (nor > 1)
                {
                    RowSpanEntry c = new RowSpanEntry();
                    c.cell = tableCell;
                    c.firstRow = tableCell.GetRowIndex();
                    // Holds rowIndex plus row span minus one; a cell at row 4 with a row span of 2
                    // gives 5.
                    c.lastRow = tableCell.InheritPageSequenceValue();
                    c.remainingRows = (short)(nor - 1);
                    if (rowSpans == null)
                    {
                        rowSpans = new ObjectList();
                    }
                    rowSpans.Add(c);
                }
            }
        }
    }

    public ObjectList GetRowSpans()
    {
        return rowSpans;
    }

    /// <summary>
    /// Inserts at the head, so rows taken one at a time from another list's tail keep their order.
    /// </summary>
    public void AppendRow(TableRow row)
    {
        if (row != null)
        {
            rowList.AddFirst(row);
            row.setParent(this);
        }
    }

    /// <summary>
    /// Adds each row's area.aq to this body's area.aq from the head on and stops after the first
    /// overflowing row, whose value is still added. Unlike recalcOwnBPDAfterLockCheck, it does not
    /// clear area.aq first.
    /// </summary>
    protected void GetPageAncestor()
    {
        if (rowList.IsEmpty())
        {
            return;
        }
        RowNode cc = rowList.GetHeadNode();
        TableRow row;
        while (cc != null)
        {
            row = cc.Row;
            area.aq += row.area.aq;
            if (IsRowOverflowing(row))
            {
                break;
            }
            cc = cc.Next;
        }
        int[] bpdEstimates = new int[rowList.GetRowCount()];
        int counter = 0;
        cc = rowList.GetHeadNode();
        while (cc != null)
        {
            TableRow r = cc.Row;
            if (IsRowOverflowing(r))
            {
                return;
            }
            bpdEstimates[counter++] = r.area.aq;
            cc = cc.Next;
        }
    }

    public int GetRowCount()
    {
        return rowList.GetRowCount();
    }

    public RowList GetRowGroup()
    {
        return rowList;
    }

    public override void dumpPosition()
    {
        if (rowList != null)
        {
            RowNode cc = rowList.GetHeadNode();
            while (cc != null)
            {
                TableRow a = cc.Row;
                a.dumpPosition();
                cc = cc.Next;
            }
        }
    }

    /// <summary>
    /// A break before a row counts wherever the row is. A break after a row counts only when
    /// currentlyAtTopOfPage is false, and the flag is cleared after the first row, so only the
    /// first row's break after can be ignored. Each row is also asked about its own children, using
    /// the flag as it stands for that row.
    /// </summary>
    public override bool containsChildrenWithPageBreaks(bool currentlyAtTopOfPage)
    {
        RowNode cc = rowList.GetHeadNode();
        while (cc != null)
        {
            TableRow b = cc.Row;
            BreakType bb = b.GetBreakAfterType();
            bool force_break = b.IsPageBreakBefore();
            // && binds tighter than ||, so force_break alone is enough even at the top of the
            // page.
            if (force_break || BreakTypeHelper.IsPageBreak(bb) && !currentlyAtTopOfPage)
            {
                return true;
            }
            if (b.containsChildrenWithPageBreaks(currentlyAtTopOfPage))
            {
                return true;
            }
            currentlyAtTopOfPage = false;
            cc = cc.Next;
        }
        return false;
    }

    /// <summary>
    /// A null source returns before base.initialiseHead runs; a source that is not a TableBody
    /// makes the cast throw.
    /// </summary>
    protected override void initialiseHead(FlowObject2 source)
    {
        TableBody s = (TableBody)source;
        if (s == null)
        {
            return;
        }
        if (s.columnSet != null)
        {
            this.columnSet = new TableColumnSet(s.columnSet);
        }
        base.initialiseHead(source);
    }

    protected void GetRegionAncestor()
    {
        RowNode cc = rowList.GetHeadNode();
        while (cc != null)
        {
            TableRow a = cc.Row;
            a.LayoutCells();
            cc = cc.Next;
        }
    }

    /// <summary>
    /// Has no override keyword, so it hides rather than overrides the FlowObject2 member. The cast
    /// on each row, and on this body elsewhere, binds the call to the FlowObject2 declaration, not
    /// to this row loop or to TableHeaderOrFooter's marker method.
    /// </summary>
    protected void RecalcIfUnlocked(RenderContext rc)
    {
        RowNode cc = rowList.GetHeadNode();
        while (cc != null)
        {
            TableRow a = cc.Row;
            ((FlowObject2)a).RecalcIfUnlocked(rc);
            cc = cc.Next;
        }
    }

    /// <summary>
    /// Returns null when ContainingTableFinder finds no enclosing table.
    /// </summary>
    public ObjectList GetTableRows()
    {
        TableArea table = ContainingTableFinder.GetContainingTable(this);
        if (table != null)
        {
            return table.GetPageAncestor();
        }
        return null;
    }

    /// <summary>
    /// Returns the largest row.GetPageAncestor value. trc is compared before it is incremented, so
    /// with a limit of 10 the 12th row is the first that can stop the loop, and then only if it
    /// overflows; the row that stops the loop is not counted.
    /// </summary>
    public int GetMaxRowHeight()
    {
        int paginationAndLayoutWidth = 0;
        int trc = 0;
        RowNode cc = rowList.GetHeadNode();
        while (cc != null)
        {
            TableRow row = cc.Row;
            if (trc++ > xslfo.UserAgent.MaxRowsToConsiderForLayout && IsRowOverflowing(row))
            {
                break;
            }
            paginationAndLayoutWidth = System.Math.Max(paginationAndLayoutWidth, row.GetPageAncestor());
            cc = cc.Next;
        }
        return paginationAndLayoutWidth;
    }

    /// <summary>
    /// Rotation is applied only when this instance also implements IBlockArea. Both _2 and every
    /// row receive the possibly rotated orientation, and rows whose NeedsRecalc is true are
    /// skipped.
    /// </summary>
    public override void calculateTraitsRecursively(RenderContext rc, Orientation orientationOfParent)
    {
        if (this is IBlockArea)
        {
            orientationOfParent = ApplyRotation(orientationOfParent);
        }
        _2(orientationOfParent);
        int biarr = 0;
        RowNode cc = rowList.GetHeadNode();
        while (cc != null)
        {
            TableRow row = cc.Row;
            if (! row.NeedsRecalc())
            {
                row.calculateTraitsRecursively(rc, orientationOfParent);
            }
            cc = cc.Next;
        }
    }

    /// <summary>
    /// Stores the controlling area, limit and discard flag in pc and keeps pc, then places the rows
    /// in order. Only the tail row is flagged as last in the page. After each row is positioned,
    /// its spanning cells are adjusted.
    /// </summary>
    public override void positionChildBlocks(PageContext2 pc, FlowObject2 controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing)
    {
        layoutContext = pc;
        pc.car = controllingReferenceArea;
        pc._15 = blockProgressionDimensionLimit;
        pc.cax = discardOverflow;
        // Sums the area.aq of rows already placed and is passed to RegionLayoutCalculator._1 for
        // each row; after rows of 100 and 250 the third row receives 350.
        int biarr = 0;
        if (rowList != null && rowList.GetRowCount() > 0)
        {
            TableRow lastRow = rowList.GetLastRow();
            // Computed once from dk.cuh and used both by AdjustSpanningCells and as a condition of
            // the overflow stop.
            bool applied = AreaUtils.dvy(dk.cuh);
            RowNode cc = rowList.GetHeadNode();
            while (cc != null)
            {
                TableRow row = cc.Row;
                row.SetLastInPage(System.Object.ReferenceEquals(row, lastRow));
                RegionLayoutCalculator._1(pc, dk.cuh, controllingReferenceArea, (FlowObject2)this, row, biarr, 1);
                // Each row is positioned with a resolver forked from the shared one, and
                // ApplySpaceAfter is then called on the shared one with that fork before the next
                // row is placed.
                SpaceResolver newSpacing = spacing.Fork(row);
                row.positionChildBlocks(pc, controllingReferenceArea, row.ResetCachedMetrics(), row.IsOverflowClipped(), newSpacing);
                spacing.ApplySpaceAfter(pc._1, newSpacing, row);
                row.AdjustSpanningCells(pc._1, cc, applied);
                biarr += row.area.aq;
                // Headers and footers never stop early; other bodies stop after a row that
                // overflows while applied is true, and rows after it are not positioned.
                if (overflowCheckEnabled && !(this is TableHeaderOrFooter))
                {
                    if (applied && row.area._6 < 0 && IsRowOverflowing(row))
                    {
                        break;
                    }
                }
                cc = cc.Next;
            }
        }
        ((FlowObject2)this).RecalcIfUnlocked(pc._1);
    }

    public override void performPostLayoutExpansionAndAlignment(RenderContext rc)
    {
        dia();
        RowNode cc = rowList.GetHeadNode();
        while (cc != null)
        {
            TableRow row = cc.Row;
            row.performPostLayoutExpansionAndAlignment(rc);
            cc = cc.Next;
        }
    }

    public override void offsetChildren(int x, int y)
    {
        RowNode cc = rowList.GetHeadNode();
        while (cc != null)
        {
            TableRow row = cc.Row;
            row.ShiftArea(x, y);
            row.offsetChildren(x, y);
            cc = cc.Next;
        }
    }

    /// <summary>
    /// Resets area.ap, then sets it to the sum of the rows' estimated depths and returns that sum;
    /// an empty body gives 0.
    /// </summary>
    public override int getEstimatedDepth()
    {
        area.ap = 0;
        RowNode cc = rowList.GetHeadNode();
        while (cc != null)
        {
            TableRow row = cc.Row;
            area.ap += row.getEstimatedDepth();
            cc = cc.Next;
        }
        return area.ap;
    }

    /// <summary>
    /// Sets each row's area.ao to its before space plus its end space plus its cells' area.ao.
    /// Space of 10 and 5 with cells of 100 and 200 gives 315. The first overflowing row and every
    /// row after it keep their old value.
    /// </summary>
    public void InheritPageSequenceValue()
    {
        RowNode cc = rowList.GetHeadNode();
        while (cc != null)
        {
            TableRow row = cc.Row;
            if (IsRowOverflowing(row))
            {
                return;
            }
            int bpdEstimate = 0;
            bpdEstimate += row.GetTotalBeforeSpace();
            bpdEstimate += row.GetTotalEndSpace();
            foreach (TableCell tableCell in row.GetCells())
            {
                bpdEstimate += tableCell.area.ao;
            }
            row.area.ao = bpdEstimate;
            cc = cc.Next;
        }
    }

    /// <summary>
    /// Returns the head row, or null for an empty body.
    /// </summary>
    public Block GetLastRowOrNull()
    {
        if (rowList.GetRowCount() > 0)
        {
            return rowList.GetFirstRow();
        }
        return null;
    }

    /// <summary>
    /// Returns the tail row, or null for an empty body.
    /// </summary>
    public Block GetFirstRow()
    {
        if (rowList.GetRowCount() > 0)
        {
            return rowList.GetLastRow();
        }
        return null;
    }

    /// <summary>
    /// Returns the same tail row as GetFirstRow, typed as TableRow.
    /// </summary>
    public TableRow GetFirstRowBlock()
    {
        if (rowList.GetRowCount() > 0)
        {
            return rowList.GetLastRow();
        }
        return null;
    }

    /// <summary>
    /// Moves rows from the tail into a new TableBody that takes this body's instance id and parent.
    /// The tail row always moves, and each earlier row moves only while its keepWithNextWithinPage
    /// is true. For rows A, B, C where only B keeps with the next row, C and then B move, giving
    /// the new body B, C and leaving A here. Returns null when there are no rows.
    /// </summary>
    public Block SplitOffRows()
    {
        if (rowList.GetRowCount() > 0)
        {
            TableBody newFo = new TableBody();
            newFo.AttachTo(this);
            newFo.CopyInstanceId(this);
            newFo.setParent(GetParent());
            while (rowList.GetRowCount() > 0)
            {
                if (newFo.rowList.GetRowCount() == 0)
                {
                    newFo.AddRow(rowList.RemoveLast());
                }
                else
                {
                    TableRow testRow = rowList.GetLastRow();
                    if (! testRow.keepWithNextWithinPage())
                    {
                        break;
                    }
                    newFo.AppendRow(rowList.RemoveLast());
                }
            }
            return newFo;
        }
        return null;
    }

    protected override System.Collections.IList getChildrenForSplitting()
    {
        return rowList.ToArrayList();
    }

    /// <summary>
    /// Builds a new ObjectList of all rows in order, so changing it does not change rowList.
    /// </summary>
    protected override ObjectList getChildrenWhichWouldNeedToSplitForThisToSplit()
    {
        ObjectList rg = new ObjectList();
        RowNode cc = rowList.GetHeadNode();
        while (cc != null)
        {
            rg.Add(cc.Row);
            cc = cc.Next;
        }
        return rg;
    }

    /// <summary>
    /// Returns the largest row InheritPageSequenceValue among at most the first 25 rows; an empty
    /// body gives 0.
    /// </summary>
    public int GetMaxRowLimitHeight()
    {
        int knsir = 25;
        int nTableSize = 0;
        RowNode cc = rowList.GetHeadNode();
        while (cc != null && knsir-- > 0)
        {
            TableRow row = cc.Row;
            nTableSize = System.Math.Max(nTableSize, row.InheritPageSequenceValue());
            cc = cc.Next;
        }
        return nTableSize;
    }

    /// <summary>
    /// Only the tail row takes the expansion, and its post-layout alignment is run again; a null or
    /// empty list does nothing.
    /// </summary>
    public override void expandLastRowToMeetTableHeight(RenderContext rc, int expansion)
    {
        if (rowList != null && rowList.GetRowCount() > 0)
        {
            TableRow cr = rowList.GetLastRow();
            cr.expandLastRowToMeetTableHeight(rc, expansion);
            cr.performPostLayoutExpansionAndAlignment(rc);
        }
    }

    /// <summary>
    /// Calls FinalizeCells on at most the first 300 rows.
    /// </summary>
    public void ResetCachedMetrics()
    {
        int knsir = 300;
        if (rowList != null)
        {
            RowNode cc = rowList.GetHeadNode();
            while (cc != null && knsir-- > 0)
            {
                TableRow row = cc.Row;
                row.FinalizeCells();
                cc = cc.Next;
            }
        }
    }

    /// <summary>
    /// Starts area.aq from the base value or from GetTotalBlockExtent, then adds the rows from the
    /// head and stops after the first far-overflowing row, whose value is included. An empty body
    /// returns before ApplyMinimumBlockHeight runs.
    /// </summary>
    public override void recalcOwnBPDAfterLockCheck(RenderContext rc)
    {
        area.aq = 0;
        if (BorderUtil._1(this))
        {
            // base. reaches the inherited method of this name, not TableBody's loop that lays out
            // cells.
            area.aq = base.GetRegionAncestor();
        }
        else
        {
            area.aq = GetTotalBlockExtent();
        }
        if (rowList.IsEmpty())
        {
            return;
        }
        RowNode cc = rowList.GetHeadNode();
        TableRow row;
        while (cc != null)
        {
            row = cc.Row;
            area.aq += row.area.aq;
            if (IsRowFarOverflowing(row))
            {
                break;
            }
            cc = cc.Next;
        }
        int[] bpdEstimates = new int[rowList.GetRowCount()];
        int counter = 0;
        cc = rowList.GetHeadNode();
        while (cc != null)
        {
            TableRow r = cc.Row;
            if (IsRowOverflowing(r))
            {
                break;
            }
            bpdEstimates[counter++] = r.area.aq;
            cc = cc.Next;
        }
        ApplyMinimumBlockHeight(rc);
    }

    public override void dumpBorders()
    {
        RowNode cc = rowList.GetHeadNode();
        while (cc != null)
        {
            TableRow a = cc.Row;
            a.dumpBorders();
            cc = cc.Next;
        }
    }

    /// <summary>
    /// TableHeaderOrFooter overrides this to return false.
    /// </summary>
    public virtual bool permitRenderOfPartialTable()
    {
        return true;
    }

    public int GetRowRenderLimit()
    {
        return rowRenderLimit;
    }

    /// <summary>
    /// Each call raises the limit by 100, so a limit of 50 becomes 150.
    /// </summary>
    public void ComputeRegionBefore()
    {
        rowRenderLimit += 100;
    }

    public TableColumnSet GetColumnSet()
    {
        return columnSet;
    }

    public TableColumnSet CreateColumnSet()
    {
        columnSet = new TableColumnSet();
        return columnSet;
    }

    /// <summary>
    /// Reads IsPlacedInFlow from the head row; an empty body gives 0.
    /// </summary>
    public long GetLastRowExtent()
    {
        if (rowList.GetRowCount() == 0)
        {
            return 0;
        }
        TableRow firstRow = rowList.GetFirstRow();
        return firstRow.IsPlacedInFlow();
    }

    /// <summary>
    /// Reads IsPlacedInFlow from the tail row; an empty body gives 0.
    /// </summary>
    public long GetFirstRowExtent()
    {
        if (rowList.GetRowCount() == 0)
        {
            return 0;
        }
        TableRow lastRow = rowList.GetLastRow();
        return lastRow.IsPlacedInFlow();
    }

    /// <summary>
    /// Rows add their footnotes to here in row order; the anchor id method below works the same
    /// way.
    /// </summary>
    public override void getNestedFootnotes(ObjectList here)
    {
        RowNode cc = rowList.GetHeadNode();
        while (cc != null)
        {
            TableRow row = cc.Row;
            row.getNestedFootnotes(here);
            cc = cc.Next;
        }
    }

    public override void getNestedFootnoteAnchorIds(ObjectList here)
    {
        RowNode cc = rowList.GetHeadNode();
        while (cc != null)
        {
            TableRow row = cc.Row;
            row.getNestedFootnoteAnchorIds(here);
            cc = cc.Next;
        }
    }

    public AreaWriter getWriter()
    {
        return new TableRowWriter();
    }

    /// <summary>
    /// Returns the widest row's implied IPD, or 0 when there are no rows.
    /// </summary>
    public override int getImpliedIPDOfChildren()
    {
        int widthOfTable = 0;
        RowNode cc = rowList.GetHeadNode();
        while (cc != null)
        {
            TableRow row = cc.Row;
            widthOfTable = System.Math.Max(widthOfTable, row.getImpliedIPD());
            cc = cc.Next;
        }
        return widthOfTable;
    }

    /// <summary>
    /// Moves every row of other, which must be a TableBody or the cast throws, in front of this
    /// body's rows and always returns true. When other has no rows nothing changes; when this body
    /// has none, other's rows are moved as they are.
    /// </summary>
    public override bool prependImpl(FlowObject2 other)
    {
        TableBody o;
        o = (TableBody)other;
        if (o.rowList == null || o.rowList.GetRowCount() == 0)
        {
            return true;
        }
        if (rowList == null || rowList.GetRowCount() == 0)
        {
            while (o.rowList.GetRowCount() != 0)
            {
                TableRow row = o.rowList.RemoveLast();
                row.setParent(this);
                rowList.AddFirst(row);
            }
            return true;
        }
        // When other's tail row, or failing that a row found in the dmk list of other's rows,
        // shares this head row's instance id, the head row tries TryPrepend on it, and on success
        // other's tail row is dropped.
        FlowObject2 o1stChild = o.rowList.GetLastRow();
        FlowObject2 t1stChild = rowList.GetFirstRow();
        if (! o1stChild.HasSameInstanceId(t1stChild))
        {
            ObjectList tc = o.rowList.ToList().dmk();
            foreach (FlowObject2 t1 in tc)
            {
                if (t1.HasSameInstanceId(t1stChild))
                {
                    o1stChild = t1;
                    break;
                }
            }
        }
        if (o1stChild.HasSameInstanceId(t1stChild))
        {
            if (t1stChild.TryPrepend(o1stChild))
            {
                o.rowList.RemoveLast();
            }
        }
        // Rows are taken from other's tail and put at this list's head, so they keep their order
        // in front of this body's rows and are reparented here.
        while (o.rowList.GetRowCount() != 0)
        {
            TableRow row = o.rowList.RemoveLast();
            row.setParent(this);
            rowList.AddFirst(row);
        }
        return true;
    }

    /// <summary>
    /// Every RemoveAt shifts the next row into the same index, so that index is reused; once it
    /// passes the end, nothing more is removed. Index 2 and 3 rows on a 4-row list remove only two
    /// rows.
    /// </summary>
    protected void RemoveRows(int columnIndexOfTableElement, int rows)
    {
        if (rowList != null)
        {
            for (int counter = 0; counter < rows; counter++)
            {
                if (columnIndexOfTableElement < rowList.GetRowCount())
                {
                    rowList.RemoveAt(columnIndexOfTableElement);
                }
            }
        }
    }

    /// <summary>
    /// Removes the given row from the list; TableHeaderOrFooter uses it to drop marker rows.
    /// </summary>
    protected void InsertRow(TableRow row)
    {
        if (rowList != null)
        {
            rowList.Remove(row);
        }
    }

    public override Block getAreaImpl(BreakContext context)
    {
        return SplitRows(context);
    }

    /// <summary>
    /// Moves rows from the head into a new TableBody that has this body's head settings and
    /// instance id, until the space c.bn runs out. tableRowsDone counts rows held back because they
    /// have multi-row cells or keep with the next row. Held rows move together once a row that can
    /// close the group is taken, and stay in this body if the loop stops first. r1 marks a forced
    /// stop and r marks a row that did not fit whole; when neither is set, the row after the held
    /// ones is split to fill the remaining space.
    /// </summary>
    private Block SplitRows(BreakContext c)
    {
        int tableRowsDone = 0;
        TableBody tempTable = new TableBody();
        tempTable.initialiseHead(this);
        tempTable.CopyInstanceId(this);
        // Drops by each handled row's area.aq, whether the row is moved or held back.
        int nAvailable = c.bn;
        bool r1 = false;
        bool r = false;
        while (rowList.GetRowCount() - tableRowsDone > 0)
        {
            TableRow row = rowList.GetRow(tableRowsDone);
            BreakType bb = row.GetBreakAfterType();
            bool force_break = row.IsPageBreakBefore();
            // A break before a row ends the page unless the context is at the top of the page. The
            // rows held back for it stay on this page, as the break overrides their keeps.
            if (BreakTypeHelper.IsPageBreak(bb) && ! c._2)
            {
                for (; tableRowsDone > 0; tableRowsDone--)
                {
                    tempTable.AddRow(rowList.RemoveFirst());
                }
                r1 = true;
                break;
            }
            // A row fits only when it is strictly smaller than the space left: with 300 left, a
            // row of 300 goes to the else branch.
            if (nAvailable - row.area.aq > 0)
            {
                bool r1a = false;
                // At the top of the page, a row is always taken. A row with multi-row cells, or
                // one that keeps with its next row, only raises the pending count, unless a page
                // break is after it or inside it, which overrides the keep.
                if (c._2)
                {
                    r1a = true;
                }
                else if (row.HasMultiRowCells())
                {
                    r1a = false;
                }
                else if (! row.keepWithNextWithinPage() || force_break || row.containsChildrenWithPageBreaks(false))
                {
                    r1a = true;
                }
                if (r1a)
                {
                    for (; tableRowsDone > 0; tableRowsDone--)
                    {
                        tempTable.AddRow(rowList.RemoveFirst());
                    }
                    // After the held rows move, the current row is at the head. If it has a page
                    // break inside, only what SplitBlock returns is added, the rest stays here,
                    // and the loop stops.
                    TableRow firstRow = rowList.GetFirstRow();
                    if (firstRow.containsChildrenWithPageBreaks(false))
                    {
                        TableRow firstRowSplit = (TableRow)firstRow.SplitBlock(c);
                        tempTable.AddRow(firstRowSplit);
                        r1 = true;
                        break;
                    }
                    tempTable.AddRow(rowList.RemoveFirst());
                }
                else
                {
                    tableRowsDone++;
                }
                // Cleared after the first handled row, so the rule that takes every row while c._2
                // is set applies to that row only.
                c._2 = false;
                nAvailable -= row.area.aq;
                // When force_break is set, the loop stops after this row is handled, with r1 set.
                if (force_break)
                {
                    r1 = true;
                    break;
                }
            }
            else
            {
                // If the row still does not fit after BorderUtil.dwt(row) is taken off its
                // area.aq, the loop stops and any held rows stay here. With 300 left, a row of 320
                // and dwt 30 leave 10, so the row is still handled.
                if (nAvailable - (row.area.aq - BorderUtil.dwt(row)) <= 0)
                {
                    break;
                }
                // Marks that a row that does not fit whole was reached, which skips the split step
                // below.
                r = true;
                bool r2a = false;
                if (c._2)
                {
                    r2a = true;
                }
                else if (row.HasMultiRowCells())
                {
                    r2a = false;
                }
                else if (! row.keepWithNextWithinPage())
                {
                    r2a = true;
                }
                if (r2a)
                {
                    for (; tableRowsDone > 0; tableRowsDone--)
                    {
                        tempTable.AddRow(rowList.RemoveFirst());
                    }
                    tempTable.AddRow(rowList.RemoveFirst());
                }
                else
                {
                    tableRowsDone++;
                }
                c._2 = false;
                nAvailable -= row.area.aq;
                // This branch always ends the loop; r1 only records whether force_break was set.
                if (! force_break)
                {
                    break;
                }
                r1 = true;
                break;
            }
        }
        // Nothing forced or partial ended the loop, so the next row, if any is left after the
        // pending ones, is split to fill the space that is left, unless it must stay together and
        // rows are already placed, or the context is not at the top of the page.
        if (! r1 && ! r && rowList.GetRowCount() > tableRowsDone)
        {
            TableRow rowToSplit = rowList.GetRow(tableRowsDone);
            bool r1b = true;
            if (((FlowObject2)rowToSplit).ShouldKeepTogether(nAvailable))
            {
                if (tempTable.rowList.GetRowCount() > 0)
                {
                    r1b = false;
                }
                else if (! c._2)
                {
                    r1b = false;
                }
            }
            if (r1b)
            {
                // The split gets a copy of c with the remaining space, and keeps c._2 only while
                // no row has been taken.
                BreakContext newContext = new BreakContext(c);
                newContext.bn = nAvailable;
                newContext._2 = c._2 && tempTable.GetRowCount() == 0;
                TableRow psr = (TableRow)rowToSplit.SplitBlock(newContext);
                // A null split result leaves the held rows and this row in this body.
                if (psr != null)
                {
                    for (; tableRowsDone > 0; tableRowsDone--)
                    {
                        tempTable.AddRow(rowList.RemoveFirst());
                    }
                    tempTable.AddRow(psr);
                }
            }
        }
        // Returns null when no row and no split part was taken.
        if (tempTable.GetRowCount() == 0)
        {
            return null;
        }
        // Rows have moved between the two bodies, so each body is recalculated and then its tail
        // row's spanning cells are adjusted.
        tempTable.RecalcIfUnlocked(c.bm);
        RowNode tgbArray = tempTable.GetRowGroup().GetTailNode();
        if (tgbArray != null && tgbArray.Row != null)
        {
            tgbArray.Row.AdjustSpanningCells(c.bm, tgbArray, true);
            ((FlowObject2)tempTable).RecalcIfUnlocked(c.bm);
        }
        RecalcIfUnlocked(c.bm);
        tgbArray = GetRowGroup().GetTailNode();
        if (tgbArray != null && tgbArray.Row != null)
        {
            tgbArray.Row.AdjustSpanningCells(c.bm, tgbArray, true);
            ((FlowObject2)this).RecalcIfUnlocked(c.bm);
        }
        return tempTable;
    }

    /// <summary>
    /// The visitor sees this body before its rows.
    /// </summary>
    public override void accept(AreaVisitor visitor)
    {
        visitor.visit(this);
        if (rowList != null)
        {
            rowList.accept(visitor);
        }
    }

    /// <summary>
    /// Logs each row's node name at debug level and changes nothing.
    /// </summary>
    public void ComputeRegionAfter()
    {
        if (rowList != null)
        {
            foreach (TableRow amt in rowList.ToArrayList())
            {
                torbera.logging.Logger.getLogger().debug(amt.GetNodeNameValue());
            }
        }
    }

    /// <summary>
    /// Starts as true and is never assigned in this class.
    /// </summary>
    private bool overflowCheckEnabled = true;

    /// <summary>
    /// Starts at UserAgent.MaxRowsInTableBeforeRendering; only ComputeRegionBefore changes it.
    /// </summary>
    private int rowRenderLimit = xslfo.UserAgent.MaxRowsInTableBeforeRendering;

    /// <summary>
    /// Rows from head to tail; most passes walk it from GetHeadNode through Next.
    /// </summary>
    private RowList rowList = new RowList();
}
