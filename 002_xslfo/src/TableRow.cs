/// <summary>
/// A box for one table row. It owns its cells, tracks the running column number while cells are
/// appended, and keeps the cells spanning several rows so row heights and page splits can account
/// for them.
/// </summary>
internal class TableRow : Block, System.ICloneable, HorizontalContainer, IPositionable, IAreaSource
{
    public TableRow()
    {
        // Ids wrap back to zero instead of overflowing, so after the wrap ids are no longer
        // unique. The counter is static and unguarded, so rows built on several threads at once
        // may get the same id.
        if (nextId == System.Int64.MaxValue)
        {
            nextId = 0;
        }
        // Each row, including every head row made while splitting, takes the next id.
        this.id = nextId++;
        return;
    }
    public override System.Object Clone()
    {
        // The cell lists are cloned as lists, so the copy and the original hold the same cell
        // objects. Only the lists are separate.
        TableRow copy = (TableRow)base.Clone();
        if (this.cells != null)
        {
            copy.cells = (ObjectList)this.cells.Clone();
        }
        if (this.spanningCells != null)
        {
            copy.spanningCells = (ObjectList)this.spanningCells.Clone();
        }
        if (this.trailingCells != null)
        {
            copy.trailingCells = (ObjectList)this.trailingCells.Clone();
        }
        return copy;
    }
    // The internal identity of this particular table row
    private static System.Int64 nextId;
    private System.Int64 id;
    /// <summary>
    /// The current (last) column number
    /// </summary>
    public System.Int16 currentColumn = 0;
    /// <summary>
    /// Returns this row's id, nothing more.
    /// </summary>
    public System.Int64 IsPlacedInFlow()
    {
        return this.id;
    }
    /// <summary>
    /// Atomic rows cannot be divided flexibly. So, for example, if a row is 80% of a page,
    /// and it is atomic, layout will not attempt to place it at the bottom 10% of a page,
    /// with the other 90% on a subsequent page.
    /// </summary>
    private byte flags;
    /// <summary>
    /// Bit 16 of flags marks the row as atomic. SetLastInPage is the only shown code that sets or
    /// clears it.
    /// </summary>
    private bool IsAtomic()
    {
        return (flags & 16) == 16;
    }
    /**
* Atomic rows cannot be divided flexibly. So, for example, if a row is 80% of a page,
* and it is atomic, layout will not attempt to place it at the bottom 10% of a page,
* with the other 90% on a subsequent page.
*/
    public void SetLastInPage(bool atomic)
    {
        // Sets or clears bit 16 and leaves the other bits of flags as they are.
        if (atomic)
        {
            this.flags = (byte)(this.flags | 16);
        }
        else
        {
            // The bit is subtracted only when it is set, so clearing an already clear flag does
            // not change the other bits.
            if ((this.flags & 16) > 0)
            {
                this.flags = (byte)(this.flags - 16);
            }
        }
        return;
    }
    private ObjectList cells = new ObjectList();
    /**
* Adds a child to the row without tracking column numbers.
*/
    public void AddCell(TableCell cell)
    {
        if (cell != null)
        {
            // Unlike AppendCell, this leaves currentColumn alone. It is used when rebuilding head
            // rows during a split.
            cell.setParent(this);
            this.cells.Add(cell);
            this.ClearRecalcFlag();
        }
        return;
    }
    /**
     * Adds a child to the end. Keeps track of column numbers,
     * accounting for anything that affects column number.
     */
    public void AppendCell(TableCell cell)
    {
        if (cell != null)
        {
            // The recalc flag is cleared before the cell is attached. AddCell clears it only after
            // the cell is added.
            this.ClearRecalcFlag();
            cell.setParent(this);
            // Property 202 holds an explicit column number counted from 1. It is passed on as a
            // value counted from 0.
            if (cell.HasSpecifiedProperty((System.Int16)202))
            {
                System.Int16 column = cell.@get(202).getShort();
                cell.HasProperty((System.Int16)((column - 1)));
            }
            else
            {
                System.Object parent = this.GetParent();
                if (parent is TableBody)
                {
                    var body = (TableBody)parent;
                    ObjectList spans = body.GetRowSpans();
                    if (spans != null && spans.Count > 0)
                    {
                        // When a span entry starts at the current column, the column jumps past
                        // its last row. The entries are checked in list order, so one jump can
                        // make a later entry match. For example, with entries (0..1) and (2..3),
                        // column 0 becomes 2 and then 4.
                        foreach (RowSpanEntry span in spans)
                        {
                            if (span.firstRow == this.currentColumn)
                            {
                                this.currentColumn = (System.Int16)((span.lastRow + 1));
                            }
                        }
                    }
                }
                cell.HasProperty(this.currentColumn);
            }
            // The next column follows whatever column the cell reports, so an explicit column
            // moves the running counter too.
            this.currentColumn = (System.Int16)((cell.InheritPageSequenceValue() + 1));
            this.cells.Add(cell);
        }
        return;
    }
    /**
* Returns the number of children with the given parent.
*/
    public System.Int32 CountCells()
    {
        if (this.cells != null)
        {
            return this.cells.Count;
        }
        return 0;
    }
    /**
* This method gets the row to allocate its children boxes.
*/
    public void LayoutCells()
    {
        System.Int32 borderHeight = 0;
        if (BorderUtil.IsCollapsed(this))
        {
            borderHeight = BorderUtil.GetCollapsedBorderHeight(this);
        }
        // Each cell is stretched to the row height minus the collapsed border height and the row's
        // own block extent. For example, 1000 - 40 - 60 gives 960 for every cell.
        System.Int32 cellHeight = area.height - borderHeight - this.GetTotalBlockExtent() - BorderUtil.GetRowSeparation(this);
        foreach (TableCell cell in this.cells)
        {
            cell.ExpandDimension(dk.cuh, cellHeight);
        }
        return;
    }
    /**
* Returns the boxes which are the children of this row.
*/
    public ObjectList GetCells()
    {
        return this.cells;
    }
    /**
* Dumps the position of this box.
*/
    public override void dumpPosition()
    {
        // parentId is worked out but not used after this.
        System.Int64 parentId = (System.Int64)0;
        if (this.GetParent() != null)
        {
            parentId = this.GetParent().GetNodeId();
        }
        System.Diagnostics.Trace.IndentLevel++;
        foreach (TableCell cell in this.cells)
        {
            cell.dumpPosition();
        }
        System.Diagnostics.Trace.IndentLevel--;
        return;
    }
    /**
* Returns the number of children with the given parent.
*/
    public System.Int32 GetPageAncestor()
    {
        return this.cells.Count;
    }
    /**
* Called from the PageModel after it has laid out everything. The
* function asks for specific traits for each method, organized by
* the parent which will call it.
*
* @param orientationOfParent Visually, the orientation of the parent of this
* node, can be different from the actual orientation of the parent.
*/
    public override void calculateTraitsRecursively(RenderContext rc, Orientation orientationOfParent)
    {
        // Rotation is applied only when the row is also an IBlockArea. The orientation is fixed on
        // the row before its cells get it.
        if (this is IBlockArea)
        {
            orientationOfParent = this.ApplyRotation(orientationOfParent);
        }
        this.ApplyOrientation(orientationOfParent);
        foreach (TableCell cell in this.cells)
        {
            cell.calculateTraitsRecursively(rc, orientationOfParent);
        }
        return;
    }
    public override void performPostLayoutExpansionAndAlignment(RenderContext rc)
    {
        // Alignment is applied first, then the cells are stretched to the row height, and only
        // then does each cell run its own expansion, so it sees its final height.
        this.ApplyDisplayAlign();
        this.LayoutCells();
        foreach (TableCell cell in this.cells)
        {
            cell.performPostLayoutExpansionAndAlignment(rc);
        }
        return;
    }
    public override void offsetChildren(System.Int32 x, System.Int32 y)
    {
        foreach (TableCell cell in this.cells)
        {
            // Each cell moves its own area first and then its children, by the same offset.
            cell.ShiftArea(x, y);
            cell.offsetChildren(x, y);
        }
        return;
    }
    /**
     * Return the estimated depth of the first cell in this row that reports one.
     */
    public override System.Int32 getEstimatedDepth()
    {
        // The result is also stored in area.depth. The first cell that reports a positive depth
        // wins, and if none does the result stays 0 from the last cell.
        area.depth = 0;
        if (this.cells.Count > 0)
        {
            for (System.Int32 index = 0; index < this.cells.Size(); index++)
            {
                TableCell cell = (TableCell)this.cells.Get(index);
                area.depth = cell.getEstimatedDepth();
                if (area.depth > 0)
                {
                    break;
                }
            }
        }
        return area.depth;
    }
    public System.Boolean HasMultiRowCells()
    {
        foreach (TableCell cell in this.cells)
        {
            // GetColumnSpan is treated in this class as the number of rows a cell covers.
            if (cell.GetColumnSpan() > 1)
            {
                return true;
            }
        }
        return false;
    }
    public void ResolveCells()
    {
        foreach (TableCell cell in this.cells)
        {
            cell.ResetColumnSpan();
        }
        return;
    }
    /**
* Get the maximum rowspan of all cells in this row.
*/
    public System.Int32 GetRegionAncestor()
    {
        System.Int32 maxSpan = 0;
        foreach (TableCell cell in this.cells)
        {
            // If the row has no cells, the result is 0.
            maxSpan = System.Math.Max(maxSpan, cell.GetColumnSpan());
        }
        return maxSpan;
    }
    /**
* Called from the row group of boxes from which this row comes
* and is effectively being asked to expand its row-height because a cell
* spanning more than one row needs more room.
*/
    public void AdjustSpanningCells(RenderContext context, RowNode rowNode, System.Boolean isMaxExpansion)
    {
        // Only cells registered with AddSpanningCell can make the row taller.
        if (this.spanningCells == null || this.spanningCells.Size() == 0)
        { // No rowspanned cells.
            return;
        }
        // When asked for the largest expansion, this does nothing if the row's maxExpansion is
        // negative.
        if (isMaxExpansion && area.maxExpansion < 0)
        {
            return;
        }
        foreach (TableCell cell in this.spanningCells)
        {
            // Cells waiting on a page break are skipped, since their height belongs on the next
            // page.
            if (cell.HasPendingPageBreak())
            {
                continue;
            }
            System.Int32 span = cell.GetColumnSpan();
            RowNode node = rowNode;
            System.Int32 spannedHeight = (System.Int32)0;
            FlowObject2 owner = cell.GetParent();
            // Adds up row heights going back from rowNode. It stops after span rows, at the cell's
            // own row, or when the chain of rows ends.
            for (System.Int32 rowIndex = 0; rowIndex < span && node != null && node.Row != null; node = node.Previous, rowIndex++)
            {
                spannedHeight += node.Row.area.height;
                if (node.Row == owner)
                {
                    break;
                }
            }
            // spannedHeight is the sum of the effective row heights starting at this one
            // Under separate borders the cell starts below the separation of its first row.
            spannedHeight -= BorderUtil.GetRowSeparation(this);
            System.Int32 adjustment = cell.GetBpdAdjustment();
            System.Int32 cellHeight = cell.area.height - adjustment;
            // For example, a cell 900 high with an adjustment of 100 over rows totalling 700
            // leaves a difference of 100, so this row grows by 100.
            System.Int32 difference = cellHeight - spannedHeight;
            if (difference > 0)
            {
                area.height = area.height + difference;
                area.an._4 = area.an._4 + difference;
                // The cells are laid out again so they fill the taller row.
                LayoutCells();
            }
            else
            {
                if (difference < 0)
                {
                    // The cell is taller than it needs to be. The old adjustment is first taken
                    // back off, then the cell is stretched by the shortfall. The shortfall is
                    // stored so it can be undone the next time this runs.
                    cell.SetBpdAdjustment(-difference);
                    cell.area.height = cell.area.height - adjustment;
                    cell.area.an._4 = cell.area.an._4 - adjustment;
                    cell.area.height = cell.area.height - difference;
                    cell.area.an._4 = cell.area.an._4 - difference;
                }
            }
        }
        return;
    }
    /**
* Gets a string description for a block box, used for debug statements and exception messages.
*/
    public override System.String getBlockDescriptionForErrorMessages()
    {
        return "row";
    }
    /**
 * @return null if this node is unsplittable (i.e. it has not children);
 * else a list of children which must be passed in an 'invert' call.
 */
    protected override ObjectList getChildrenWhichWouldNeedToSplitForThisToSplit()
    {
        // Returning null means this row does not split its children through this path.
        return null;
    }
    /**
* Return the children as an array list. These should all be block items.
*/
    public ObjectList getHorizontalChildren()
    {
        // A new list is returned, so callers may change it without changing the row's cells.
        ObjectList children = new ObjectList();
        foreach (TableCell cell in this.cells)
        {
            children.Add(cell);
        }
        return children;
    }
    public System.Int32 InheritPageSequenceValue()
    {
        // At least the number of cells, or one past the highest column any cell reports.
        System.Int32 columns = this.cells.Count;
        foreach (TableCell cell in this.cells)
        {
            columns = System.Math.Max(columns, cell.InheritPageSequenceValue() + 1);
        }
        return columns;
    }
    private ObjectList spanningCells;
    private ObjectList trailingCells;
    /**
* Keeps track of the cells with rowspan > 1 and which are stretching their rows tall.
* Without this information, we would have to search the rows following this row in order to find
* all the cells with rowspan larger than 1, which is very difficult to do at the time when we
* are laying out rows.
*/
    public void AddSpanningCell(TableCell cell)
    {
        if (this.spanningCells == null)
        {
            this.spanningCells = new ObjectList();
        }
        this.spanningCells.Add(cell);
        return;
    }
    /**
* Keeps track of whether this was a cell in a row that should get the height of the tallest
* cell in the row, according to some style-criteria in the table body.
*/
    public void AddTrailingCell(TableCell cell)
    {
        if (this.trailingCells == null)
        {
            this.trailingCells = new ObjectList();
        }
        this.trailingCells.Add(cell);
        return;
    }
    /**
 * Increases the height of the row by the expansion and lays out its cells again.
 */
    public override void expandLastRowToMeetTableHeight(RenderContext rc, System.Int32 expansion)
    {
        // Only the row height changes. The extent bottom is left as it is, unlike in
        // AdjustSpanningCells.
        this.area.height = this.area.height + expansion;
        this.LayoutCells();
        return;
    }
    /**
* Clears the border state of every cell in this row.
*/
    public void FinalizeCells()
    {
        if (this.cells != null && this.cells.Size() > 0)
        {
            foreach (TableCell cell in this.cells)
            {
                cell.ClearBorderState();
            }
        }
        return;
    }
    private TableRow[] GetSpannedRows(System.Int32 count)
    {
        TableBody body = this.GetCellSelfOrAncestor();
        if (body == null)
        {
            return null;
        }
        RowList rows = body.GetRowGroup();
        if (rows == null)
        {
            return null;
        }
        // May return null, and the array it returns may hold null entries. The caller checks both.
        return rows.GetPrecedingRows(this, count);
    }
    public override void recalcOwnBPDAfterLockCheck(RenderContext rc)
    {
        // A row with no content height keeps the height it already has.
        if (area.ao == 0)
        {
            return;
        }
        System.Boolean allSpanning = true;
        foreach (TableCell cell in this.cells)
        {
            if (cell.GetColumnSpan() < 2)
            {
                allSpanning = false;
                break;
            }
        }
        // The height is rebuilt from zero each time.
        area.height = 0;
        // When every cell spans rows, the row takes whatever part of the tallest spanning cell the
        // earlier spanned rows do not cover. For example, a cell 900 high over earlier rows of 300
        // and 200 leaves 400.
        if (allSpanning && this.spanningCells != null && this.spanningCells.Size() > 0)
        {
            System.Int32 maxHeight = 0;
            foreach (TableCell cell in this.spanningCells)
            {
                System.Int32 remaining = cell.area.height;
                TableRow[] rows = this.GetSpannedRows(cell.GetColumnSpan() - 1);
                if (rows != null)
                {
                    for (System.Int32 index = 0; index < rows.Length; index++)
                    {
                        if (rows[index] != null)
                        {
                            remaining -= rows[index].area.height;
                        }
                    }
                }
                maxHeight = System.Math.Max(maxHeight, remaining);
            }
            area.height = area.height + maxHeight;
        }
        if (area.height == 0)
        {
            foreach (TableCell cell in this.cells)
            {
                System.Int32 cellHeight = 0;
                if (!AreaUtils.IsHeightLocked(this, cell))
                {
                    // For cells whose height is locked, the content height is used instead of the
                    // full area height.
                    cellHeight = cell.area.height - cell.GetBpdAdjustment();
                }
                else
                {
                    cellHeight = cell.area.ao - cell.GetBpdAdjustment();
                }
                // Cells that span rows count here only when every cell in the row spans rows.
                if (cell.GetColumnSpan() == 1 || allSpanning)
                {
                    area.height = System.Math.Max(area.height, cellHeight);
                }
            }
        }
        System.Boolean collapsed = BorderUtil.IsCollapsed(this);
        if (collapsed)
        {
            area.height = area.height + base.GetRegionAncestor();
        }
        else
        {
            area.height = area.height + this.GetTotalBlockExtent() + BorderUtil.GetRowSeparation(this);
        }
        if (this.cells.Count > 0)
        {
            // Atomic rows do not get the collapsed border height added.
            if (collapsed && !this.IsAtomic())
            {
                area.height = area.height + BorderUtil.GetCollapsedBorderHeight(this);
            }
        }
        this.ApplyMinimumBlockHeight(rc);
        return;
    }
    /**
     * Dumps border specifications for debugging purposes.
     */
    public override void dumpBorders()
    {
        foreach (TableCell cell in this.cells)
        {
            cell.dumpBorders();
        }
        return;
    }
    /**
     * Returns true of this box contains children to which break-before or break-after
     * has been assigned.
     */
    public override System.Boolean containsChildrenWithPageBreaks(System.Boolean currentlyAtTopOfPage)
    {
        foreach (TableCell cell in this.cells)
        {
            if (cell.containsChildrenWithPageBreaks(currentlyAtTopOfPage))
            {
                return true;
            }
        }
        return false;
    }
    /**
   * Find out how deep of a split position can be afforded with this row. The row may
   * consist of several cells, and we want to find the minimum amount of content available
   * to put on the first page. The largest of the splits which can be done on the children
   * constitutes a split of self.
   */
    public override Block getAreaImpl(BreakContext context)
    {
        System.Boolean canSplit = true;
        // At the top of a page the row may always split, because moving it would not give it more
        // room.
        if (context.atTopOfPage)
        {
            canSplit = true;
        }
        else
        {
            foreach (TableCell cell in this.cells)
            {
                if (!cell.canBeSplit(context))
                {
                    canSplit = false;
                    break;
                }
            }
        }
        if (!canSplit)
        {
            // A null result means the whole row moves to the next page.
            return null;
        }
        TableRow head = new TableRow();
        head.initialiseHead(this);
        if (this.cells.Count == 0)
        {
            return head;
        }
        // The before offset and the reserved height are both taken from the space that is left.
        // For example, 5000 - 200 - 300 leaves 4500.
        System.Int32 available = context.availableHeight - area.beforeOffset - context.reservedHeight;
        BreakContext cellContext = new BreakContext(context);
        cellContext.availableHeight = available;
        cellContext.atTopOfPage = context.atTopOfPage && head.cells.Count == 0;
        System.Boolean nothingPlaced = true;
        System.Boolean hasContent = false;
        System.Int32 index;
        for (index = 0; index < this.cells.Count; index++)
        {
            TableCell cell = (TableCell)this.cells[index];
            // The page state is read before any split, so the first part is marked as starting a
            // page only if the cell had no page state before.
            System.Boolean hadPageState = cell.HasPageState();
            if (!hasContent && !cell.isEmpty())
            {
                hasContent = true;
            }
            System.Int32 cellHeight = cell.area.height;
            // A cell that fits whole still gets an empty remainder, so the next page keeps one
            // cell per column.
            if (cellHeight <= cellContext.availableHeight)
            {
                nothingPlaced = false;
                if (cell.containsChildrenWithPageBreaks(false))
                {
                    TableCell splitCell = (TableCell)cell.SplitBlock(context);
                    if (splitCell != null)
                    {
                        ((FlowObject2)splitCell).SetPageBoundaries(!hadPageState, false);
                        splitCell.CopyStateFrom(cell);
                        splitCell.setParent(this);
                        ((FlowObject2)splitCell).AdoptProperties(cell);
                        splitCell.CopyBorderSetFrom(cell);
                        splitCell.position = AreaCopier.Copy(cell.position);
                        splitCell.ResetHorizontalOffset();
                        ((FlowObject2)cell).SetPageBoundaries(false, true);
                        cell.ResetVerticalOffset();
                        head.AddCell(splitCell);
                    }
                    else
                    {
                        head.AddCell(cell);
                        context.atTopOfPage = false;
                        ((FlowObject2)cell).SetPageBoundaries(!hadPageState, false);
                        TableCell remainder = new TableCell();
                        remainder.CopyStateFrom(cell);
                        remainder.setParent(this);
                        ((FlowObject2)remainder).AdoptProperties(cell);
                        remainder.area = AreaCopier.Copy(cell.area);
                        remainder.position = AreaCopier.Copy(cell.position);
                        ((FlowObject2)remainder).SetPageBoundaries(false, true);
                        remainder.CopyBorderSetFrom(cell);
                        cell.ResetHorizontalOffset();
                        remainder.ResetVerticalOffset();
                        // The remainder takes the cell's place in this row, and the original cell
                        // goes into the head row.
                        this.cells[index] = remainder;
                    }
                }
                else
                {
                    head.AddCell(cell);
                    context.atTopOfPage = false;
                    ((FlowObject2)cell).SetPageBoundaries(!hadPageState, false);
                    TableCell remainder = new TableCell();
                    remainder.CopyStateFrom(cell);
                    remainder.setParent(this);
                    ((FlowObject2)remainder).AdoptProperties(cell);
                    remainder.area = AreaCopier.Copy(cell.area);
                    remainder.position = AreaCopier.Copy(cell.position);
                    ((FlowObject2)remainder).SetPageBoundaries(false, true);
                    remainder.CopyBorderSetFrom(cell);
                    cell.ResetHorizontalOffset();
                    remainder.ResetVerticalOffset();
                    this.cells[index] = remainder;
                }
            }
            else
            {
                System.Boolean pageState = cell.HasPageState();
                System.Boolean wasEmpty = cell.isEmpty();
                var splitCell = (TableCell)cell.SplitBlock(cellContext);
                // The cell could not split, so a copy goes on this page and the original stays for
                // the next page.
                if (splitCell == null)
                {
                    TableCell remainder = new TableCell();
                    remainder.CopyStateFrom(cell);
                    remainder.setParent(this);
                    ((FlowObject2)remainder).AdoptProperties(cell);
                    remainder.area = AreaCopier.Copy(cell.area);
                    remainder.position = AreaCopier.Copy(cell.position);
                    ((FlowObject2)remainder).SetPageBoundaries(!pageState, false);
                    remainder.CopyBorderSetFrom(cell);
                    head.AddCell(remainder);
                    ((FlowObject2)cell).SetPageBoundaries(false, true);
                    cell.ResetVerticalOffset();
                    remainder.ResetHorizontalOffset();
                }
                else
                {
                    // A split of an empty cell does not count as placing content.
                    if (!wasEmpty)
                    {
                        nothingPlaced = false;
                    }
                    ((FlowObject2)splitCell).SetPageBoundaries(!pageState, false);
                    splitCell.CopyStateFrom(cell);
                    splitCell.setParent(this);
                    ((FlowObject2)splitCell).AdoptProperties(cell);
                    splitCell.CopyBorderSetFrom(cell);
                    splitCell.position = AreaCopier.Copy(cell.position);
                    splitCell.ResetHorizontalOffset();
                    ((FlowObject2)cell).SetPageBoundaries(false, true);
                    cell.ResetVerticalOffset();
                    head.AddCell(splitCell);
                }
            }
        }
        if (nothingPlaced)
        {
            // If only empty cells were placed, the row is still kept. This applies only when some
            // cell has content.
            if (hasContent)
            { // Empty cells don't cause forced page breaks
                return null; // Might as well place on next page, this one is definitely empty.
            }
        }
        if (head.cells.Count == 0)
        {
            return null;
        }
        // Cells spanning rows are split after the ordinary cells, using the context the cells
        // used.
        this.SplitSpanningCells(cellContext, head);
        return head;
    }
    /**
* This method handles the partial rows which were created in an attempt to find out
* how deeply a row can be split before cells spanning more than one row are encountered.
*/
    private void SplitSpanningCells(BreakContext context, TableRow head)
    {
        if (this.spanningCells == null || this.spanningCells.Size() == 0)
        {
            return;
        }
        ObjectList moved = new ObjectList();
        foreach (TableCell cell in this.spanningCells)
        {
            System.Boolean hadPageState = cell.HasPageState();
            GetParent();
            FlowObject2 headParent = head.GetParent();
            FlowObject2 owner = cell.GetParent();
            if (owner is TableRow)
            {
                TableRow ownerRow = (TableRow)owner;
                if (headParent is TableBody)
                {
                    TableBody body = (TableBody)headParent;
                    ((FlowObject2)body).RecalcIfUnlocked(context.renderContext);
                    // The space is widened by how much the spanning cell reaches past the body's
                    // height, for this cell only.
                    System.Int32 extra = cell.area.height - body.area.height;
                    BreakContext spanContext = new BreakContext(context);
                    spanContext.availableHeight = context.availableHeight + extra;
                    var splitCell = (TableCell)cell.SplitBlock(spanContext);
                    if (splitCell == null)
                    {
                        TableCell remainder = new TableCell();
                        remainder.CopyStateFrom(cell);
                        remainder.setParent(this);
                        ((FlowObject2)remainder).AdoptProperties(cell);
                        remainder.area = AreaCopier.Copy(cell.area);
                        remainder.position = AreaCopier.Copy(cell.position);
                        ((FlowObject2)remainder).SetPageBoundaries(!hadPageState, false);
                        remainder.CopyBorderSetFrom(cell);
                        head.AddCell(remainder);
                        ((FlowObject2)cell).SetPageBoundaries(false, true);
                        cell.ResetVerticalOffset();
                        remainder.ResetHorizontalOffset();
                    }
                    else
                    {
                        // The first part of the split goes into the owner row in place of the
                        // cell. The rest of the cell moves into this row and counts as spanning
                        // one row from now on.
                        ownerRow.ReplaceCell(cell, splitCell);
                        ((FlowObject2)splitCell).SetPageBoundaries(!hadPageState, false);
                        splitCell.CopyStateFrom(cell);
                        splitCell.setParent(ownerRow);
                        ((FlowObject2)splitCell).AdoptProperties(cell);
                        splitCell.CopyBorderSetFrom(cell);
                        splitCell.position = AreaCopier.Copy(cell.position);
                        ((FlowObject2)cell).SetPageBoundaries(false, true);
                        cell.ResetVerticalOffset();
                        splitCell.ResetHorizontalOffset();
                        this.AddCell(cell);
                        cell.ResetColumnSpan();
                        moved.AddLast(cell);
                        head.AddSpanningCell(splitCell);
                    }
                }
            }
        }
        // Cells are removed only after the loop, because the list cannot change while it is being
        // walked.
        foreach (System.Object movedCell in moved)
        {
            this.spanningCells.Remove(movedCell);
        }
        return;
    }
    /**
* This method is used to replace a master cell (one which spans several rows)
* with one of its slaves in the right spot. This is necessary when a row which
* contains or contained the master is asked to split - the master may or may not
* be part of the resulting split area (or it could be part of both).
*/
    private void ReplaceCell(TableCell original, TableCell replacement)
    {
        if (this.cells != null)
        {
            for (System.Int32 index = 0; index < this.cells.Size(); index++)
            {
                // Matches by reference, so only the same object is replaced, not an equal one.
                if (System.Object.ReferenceEquals(original, this.cells[index]))
                {
                    this.cells[index] = replacement;
                    break;
                }
            }
        }
        return;
    }
    public override void getNestedFootnotes(ObjectList here)
    {
        if (this.cells != null)
        {
            foreach (TableCell cell in this.cells)
            {
                cell.getNestedFootnotes(here);
            }
        }
        return;
    }
    public override void getNestedFootnoteAnchorIds(ObjectList here)
    {
        if (this.cells != null)
        {
            foreach (TableCell cell in this.cells)
            {
                cell.getNestedFootnoteAnchorIds(here);
            }
        }
        return;
    }
    public AreaWriter getWriter()
    {
        return TableCellWriter.Instance();
    }
    public override System.Int32 getImpliedIPDOfChildren()
    {
        var impliedIpd = 0;
        if (this.cells != null)
        {
            foreach (TableCell cell in this.cells)
            {
                impliedIpd = System.Math.Max(impliedIpd, cell.getImpliedIPD());
            }
        }
        return impliedIpd;
    }
    public override System.Boolean prependImpl(FlowObject2 other)
    {
        var previous = (TableRow)other;
        // An empty previous row adds nothing but still reports success.
        if (previous.cells == null || previous.cells.Size() == 0)
        {
            return true;
        }
        if (this.cells == null || this.cells.Size() == 0)
        { // Should never happen, but we can deal.
            while (previous.cells.Size() != 0)
            {
                // The cells are taken from the end and put in front, so they keep their order.
                TableCell moved = (TableCell)previous.cells.RemoveLast();
                moved.setParent(this);
                this.cells.AddFirst(moved);
            }
            return true;
        }
        // Cells are paired by position, and extra cells on either side are left alone.
        for (System.Int32 index = 0; index < this.cells.Size(); index++)
        {
            if (index < this.cells.Size() && index < previous.cells.Size())
            { // Should always be right
                var cell = (TableCell)this.cells.Get(index);
                var previousCell = (TableCell)previous.cells.Get(index);
                cell.TryPrepend(previousCell);
            }
        }
        return true;
    }
    public override void accept(AreaVisitor visitor)
    {
        visitor.visit(this);
        if (this.cells != null)
        {
            this.cells.accept(visitor);
        }
        return;
    }

	// Cell placement: each cell is placed at the top of the row, moved to the start of its first
	// column and given the width of the columns it spans, then its content is laid out; the row
	// height follows from its cells.
	public override void positionChildBlocks(PageContext2 pc, FlowObject2 controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing)
	{
		TableArea table = GetListSelfOrAncestor();
		int[] widths = null;
		int separation = 0;
		if (table != null)
		{
			widths = table.IsPlacedInFlow();
			// Under separate borders, border-separation lies before the first column, between
			// columns and after the last one.
			if (!BorderUtil.IsCollapsed(table))
			{
				separation = BorderUtil.GetInlineBorderSpacing(table);
			}
		}
		foreach (TableCell cell in this.cells)
		{
			RegionLayoutCalculator._1(pc, dk.cuh, controllingReferenceArea, (FlowObject2)this, cell, BorderUtil.GetRowSeparation(this), 1);
			if (widths != null && widths.Length > 0)
			{
				int first = System.Math.Min(System.Math.Max(0, (int)cell.GetRowIndex()), widths.Length - 1);
				int last = System.Math.Min((int)cell.InheritPageSequenceValue(), widths.Length - 1);
				int offset = separation;
				for (int i = 0; i < first; i++)
				{
					offset += widths[i] + separation;
				}
				int width = 0;
				for (int i = first; i <= last; i++)
				{
					width += widths[i];
				}
				width += separation * (last - first);
				cell.area.ao = width;
				cell.area.an._3 = width - cell.GetTotalInlineSpaceBoth();
				cell.ShiftArea(area.an._1 + offset - cell.area._5, 0);
			}
			SpaceResolver cellSpacing = ((SpaceResolver)spacing.Clone()).Fork(cell);
			cell.positionChildBlocks(pc, controllingReferenceArea, cell.ResetCachedMetrics(), cell.IsOverflowClipped(), cellSpacing);
		}
		((FlowObject2)this).RecalcIfUnlocked(pc._1);
	}
}
