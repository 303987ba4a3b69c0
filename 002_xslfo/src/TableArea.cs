/*
 * Lays out a table made of columns, an optional header and footer, and an ordered list of bodies,
 * and splits it across pages. getAreaImpl makes an empty page piece with SetPageBoundaries, then
 * moves in each leading body that fits the remaining block budget and splits the first one that
 * does not. On its first positionChildBlocks call the table computes its column widths and caches
 * their sum, then stacks header, bodies and footer using a running offset. A few boolean answers
 * are cached in short flags. Border resolution runs through RecalcIfUnlocked unless
 * resolutionComplete has been set.
 */
using System;
using System.Text;

/// <summary>
/// Page pieces made by SetPageBoundaries share this table's itemHolder instance but get their own
/// column and body lists, so footnotes gathered from any piece land in one list.
/// </summary>
internal class TableArea : Block, IBlockArea, IContainerArea, DepthEstimatedNode, IPositionable, IAreaSource, IFootnoteHolder, IColumnSized
{
    /// <summary>
    /// Set on the first positionChildBlocks call so that the column widths are computed only once
    /// for this instance.
    /// </summary>
    bool tableRowIndicesHaveBeenCached = false;

    /// <summary>
    /// Read by GetSeparateBorders and written by SetFirstInPage; no other member of this class uses
    /// it.
    /// </summary>
    bool spannedPagesBroken = false;

    private TableHeader tableHeader;

    private TableFooter tableFooter;

    /// <summary>
    /// Null until cacheTableColumnIndicesAsAnArray runs. SetPageBoundaries gives each piece its own
    /// copy of the array.
    /// </summary>
    protected int[] columnWidths;

    /// <summary>
    /// Sum of the entries in columnWidths. GetRegionAncestor returns it, and positionChildBlocks
    /// uses it to widen area.ao.
    /// </summary>
    private int lengthOfTableColumnIndices;

    /// <summary>
    /// When true, calculateTraitsRecursively skips RecalcIfUnlocked. The public SetLastInPage of
    /// this class is what sets it.
    /// </summary>
    bool resolutionComplete = false;

    /// <summary>
    /// A null column is ignored. The parent link ties the column to this table, which matters for
    /// the clones SetPageBoundaries adds through here.
    /// </summary>
    public void AddColumn(TableColumnArea p)
    {
        if (p != null)
        {
            tableColumns.Add(p);
            p.setParent(this);
        }
    }

    /// <summary>
    /// * Add a body to this table.
    /// </summary>

    public void AddBody(TableBody p)
    {
        // A null body is ignored. Each added body is marked through Block.SetLastInPage(true) and
        // re-parented, including bodies pulled in from another table.
        if (p != null)
        {
            bodies.Add(p);
            ((Block)p).SetLastInPage(true);
            p.setParent(this);
        }
    }

    /// <summary>
    /// Returns the cached width array itself, not a copy, so a caller that changes it also changes
    /// this table. It is null before the first positionChildBlocks.
    /// </summary>
    public int[] IsPlacedInFlow()
    {
        return columnWidths;
    }

    /// <summary>
    /// Footnote list filled by finalCommit and returned by GetFootnotes. The instance is handed by
    /// reference to every page piece.
    /// </summary>
    private ItemListHolder itemHolder = new ItemListHolder();

    /// <summary>
    /// Cache flags: 0 means not yet computed, 1 means true and -1 means false. Once set they are
    /// never recomputed, so a later change to the underlying property or ancestry is not seen.
    /// </summary>
    private short staticContentAncestorFlag = 0;

    /// <summary>
    /// Caches property 212, which shouldTableHeaderBeInPlaceHolderArea reads.
    /// </summary>
    private short fixedTableColWidthFlag = 0;

    /// <summary>
    /// Caches property 211, which shouldTableFooterBeInPlaceHolderArea reads.
    /// </summary>
    private short obtainBorderPrecedenceFlag = 0;

    /// <summary>
    /// List of TableColumnAreas
    /// </summary>
    private ObjectList tableColumns = new ObjectList();

    /// <summary>
    /// Kept in document order. getAreaImpl pulls leading bodies out of this list into the page
    /// piece, so what is left belongs to later pages.
    /// </summary>
    private ObjectList bodies = new ObjectList();

    public TableArea()
    {
    }

    /// <summary>
    /// Calculate the column widths and their total
    /// </summary>

    private void cacheTableColumnIndicesAsAnArray(int totalRows)
    {
        // The factory picks a calculator for this table, and the calculator returns the per-column
        // array that is summed below.
        ColumnWidthCalculator indiceGenerator = ColumnWidthCalculatorFactory._1(this);
        columnWidths = indiceGenerator._1(this, totalRows);

        // Reset before summing so that a second call does not add onto the old total. For example,
        // widths {100, 200, 50} give 350.
        this.lengthOfTableColumnIndices = 0;
        for (int i = 0; i < columnWidths.Length; i++)
        {
            lengthOfTableColumnIndices += columnWidths[i];
        }
    }

    /// <summary>
    /// Get TableHeader.
    /// </summary>
    /// <returns>
    /// TableHeader
    /// </returns>

    public TableHeader GetHeader()
    {
        return tableHeader;
    }

    /// <summary>
    /// Get TableFooter.
    /// </summary>
    /// <returns>
    /// TableFooter
    /// </returns>

    public TableFooter GetFooter()
    {
        return tableFooter;
    }

    public ObjectList GetBodies()
    {
        return bodies;
    }

    /// <summary>
    /// Whether the header and footer leave no room for any body
    /// </summary>
    private bool lacksSpaceForBodies(BreakContext context)
    {
        // For example, bn 1000 and bo 200 give 800. A header of 150 and a footer of 100 leave 550,
        // so the result is false. A header of 500 and a footer of 300 leave exactly 0, which also
        // counts as no room.
        int bodyBPD = context.bn - context.bo;
        if (tableHeader != null)
        {
            bodyBPD -= tableHeader.area.aq;
        }
        if (tableFooter != null)
        {
            bodyBPD -= tableFooter.area.aq;
        }
        if (bodyBPD <= 0)
        {
            return true;
        }
        return false;
    }

    public override Block getAreaImpl(BreakContext context)
    {
        // Returning null here tells the caller that nothing of the table goes on this page. The
        // check runs before any cloning or SaveRecalcState, so nothing has changed yet.
        if (this.lacksSpaceForBodies(context))
        {
            return null;
        }

        bool haveSplitHeader = false;
        bool haveSplitFooter = false;
        // This budget also subtracts the row separation, which the earlier check does not, so it
        // can reach zero or below even after that check passes.
        int bodyBPD = context.bn - context.bo - BorderUtil.GetRowSeparation(this); // The big picture

        if (tableHeader != null)
        {
            // The header height is subtracted whether or not the header gets cloned for this
            // piece.
            bodyBPD -= tableHeader.area.aq;
            // assume that subsequent elements on subsequent page will overflow
            // this means we'll generate a header on subsequent pages
            // A header that retrieves table markers gets a copy of its own for this page.
            if (context._4 || tableHeader.IsPlacedInFlow())
            {
                // Makes SetPageBoundaries give the piece its own header clone.
                haveSplitHeader = true;
            }
        }
        // The footer takes space on this page only when property 211 is false. When it is true,
        // the footer stays with the remainder (see isEmpty) and costs nothing here.
        if (tableFooter != null && !shouldTableFooterBeInPlaceHolderArea())
        {
            bodyBPD -= tableFooter.area.aq;
        }
        if (tableFooter != null && tableFooter.IsPlacedInFlow())
        {
            haveSplitFooter = true;
        }

        // Set when header or footer is placed in flow. It decides whether the piece recalculates
        // them through beforePositioningChildBlocks at the end.
        bool haveCell = false;
        if (tableHeader != null && tableHeader.IsPlacedInFlow())
        {
            haveCell = true;
        }
        else if (tableFooter != null && tableFooter.IsPlacedInFlow())
        {
            haveCell = true;
        }

        // The piece starts with empty column and body lists. Header and footer are cloned only
        // when the flags are set; otherwise the piece holds the same objects as this table.
        TableArea returnTableArea = (TableArea)this.SetPageBoundaries(haveSplitHeader, haveSplitFooter);

        // Paired with the RestorePageState call on the path that returns null when no body reaches
        // the piece.
        SaveRecalcState();
        returnTableArea.initialiseHead(this);

        returnTableArea.CopyInstanceId(this);

        if (bodies.Count > 0)
        {
            TableBody body = null;

            // Example: a budget of 550 with bodies of 200, 300 and 400. The first two fit, leaving
            // 350 and then 50, and the 400 body ends the loop and becomes the split candidate.
            while (bodies.Count > 0)
            {
                body = (TableBody)bodies._1();
                if (body.area.aq > bodyBPD)
                {
                    // This overflows to the next page and there's nothing we can do about it
                    break;
                }

                // The flag passed in is true only while the piece has no bodies yet and context._2
                // holds, so only the first body of a page can be treated as being at the top.
                if (body.containsChildrenWithPageBreaks(context._2 && returnTableArea.bodies.Count == 0))
                {
                    break;
                }

                // Add the body in a pull operation
                returnTableArea.AddBody((TableBody)bodies._3());
                bodyBPD -= body.area.aq;
            }
            // Only a body that stopped the loop is split; when every body was moved, none is left
            // to split. If the loop never ran, body stays null and no split is tried.
            if (body != null && bodies.Count > 0)
            {
                // A portion of a body will fit on this page (we split the body)
                BreakContext shallowCopyOfContext = new BreakContext(context);
                // Get the body to adjust itself to the new parameters
                shallowCopyOfContext.bn = bodyBPD;

                // A non-null result is the part placed in the piece. A null result adds nothing,
                // which leaves the piece empty if no body fitted before it.
                TableBody newNextBody = (TableBody)(object)body.SplitBlock(shallowCopyOfContext);
                if (newNextBody != null)
                {
                    returnTableArea.AddBody(newNextBody);
                    bodyBPD -= newNextBody.getBlockProgressionDimension();
                }
            }
        }

        // When property 212 is true, this table, which now holds the remainder, loses its header.
        // Otherwise SetHeader runs again on this table, re-parenting the header to it and marking
        // it once more.
        if (tableHeader != null)
        {
            if (shouldTableHeaderBeInPlaceHolderArea())
            {
                this.SetHeader((TableHeader)null);
            }
            else
            {
                this.SetHeader(tableHeader);
            }
        }

        // When property 211 is true, the piece gets no footer. Otherwise the piece is given this
        // table's own footer object, replacing whatever SetPageBoundaries put there.
        if (tableFooter != null)
        {
            if (shouldTableFooterBeInPlaceHolderArea())
            {
                returnTableArea.SetFooter((TableFooter)null);
            }
            else
            {
                returnTableArea.SetFooter(tableFooter);
            }
        }

        // If neither a whole body nor a split part reached the piece, the saved state is restored
        // and null is returned, as with lacksSpaceForBodies.
        if (returnTableArea.GetBodies().Count == 0)
        {
            RestorePageState();
            return null;
        }

        // Header or footer placed in flow are recalculated with context.bm against the piece they
        // now belong to.
        if (haveCell)
        {
            // ensure there's enough space for elements at this level
            returnTableArea.beforePositioningChildBlocks(context.bm);
        }

        return returnTableArea;
    }

    /// <summary>
    /// Set TableHeader.
    /// </summary>
    /// <param name="header">
    /// The header to set.
    /// </param>

    public void SetHeader(TableHeader p)
    {
        // Null is accepted and clears the header. getAreaImpl relies on this to drop the header
        // from the remainder.
        tableHeader = p;
        if (p != null)
        {
            p.setParent(this);
            ((Block)p).SetLastInPage(true);
        }
    }

    /// <summary>
    /// Set TableFooter.
    /// </summary>
    /// <param name="footer">
    /// The footer to set.
    /// </param>

    public void SetFooter(TableFooter p)
    {
        // Null clears the footer; a non-null footer is re-parented and marked like the header.
        tableFooter = p;
        if (p != null)
        {
            p.setParent(this);
            ((Block)p).SetLastInPage(true);
        }
    }

    /// <summary>
    /// Only use explicitly when we're about to tear ourselves down
    /// as this doesn't do a deep clone, only a shallow one
    /// </summary>
    /// <returns>
    /// </returns>

    public object SetPageBoundaries(bool prependHeader, bool appendFooter)
    {
        // Precondition: pass true for a flag only when the matching header or footer is non-null,
        // because Clone is called on it without a check. getAreaImpl sets the flags only in that
        // case.
        TableArea newInstance = (TableArea)base.Clone();
        newInstance.itemHolder = this.itemHolder;

        if (prependHeader)
        {
            newInstance.tableHeader = (TableHeader)this.tableHeader.Clone();
        }
        else
        {
            newInstance.tableHeader = tableHeader;
        }

        if (appendFooter)
        {
            newInstance.tableFooter = (TableFooter)tableFooter.Clone();
        }
        else
        {
            newInstance.tableFooter = tableFooter;
        }

        // Fresh lists keep the piece from sharing children with this table; callers add bodies
        // afterward.
        newInstance.tableColumns = new ObjectList();
        newInstance.bodies = new ObjectList();

        // Copied so that each piece owns its widths; null stays null when widths are not yet
        // computed.
        newInstance.columnWidths = this.columnWidths == null ? null : (int[])this.columnWidths.Clone();
        newInstance.lengthOfTableColumnIndices = this.lengthOfTableColumnIndices;
        TableColumnArea tableColumnClone;
        // "Deep" Cloning of columns as indexes are modified
        foreach (TableColumnArea column in this.tableColumns)
        {
            tableColumnClone = (TableColumnArea)column.Clone();
            newInstance.AddColumn(tableColumnClone);
        }
        return newInstance;
    }

    /// <summary>
    /// Dump the positions of everything
    /// </summary>

    public override void dumpPosition()
    {
        // Output order is columns, header, bodies, footer.
        foreach (TableColumnArea column in tableColumns)
        {
            column.dumpPosition();
        }
        if (tableHeader != null)
        {
            tableHeader.dumpPosition();
        }
        foreach (TableBody body in bodies)
        {
            body.dumpPosition();
        }
        if (tableFooter != null)
        {
            tableFooter.dumpPosition();
        }
    }

    /// <summary>
    /// Determines whether the current set of children contains any keeps that force this table to span more than it's pages
    /// </summary>
    /// <param name="currentlyAtTopOfPage">Whether any elements so far will result in breaking the space across two pages</param>
    /// <returns>Whether we have a "keeper"</returns>
    public override bool containsChildrenWithPageBreaks(bool currentlyAtTopOfPage)
    {
        // Only the first body sees the caller's flag; every later body is checked with false. For
        // example, with bodies A and B and true passed in, A gets true and B gets false. Header
        // and footer are not consulted.
        foreach (TableBody body in bodies)
        {
            if (body.containsChildrenWithPageBreaks(currentlyAtTopOfPage))
            {
                return true;
            }
            currentlyAtTopOfPage = false;
        }
        return false;
    }

    /// <summary>
    /// we need this for tables as rows cannot calculate traits until they know the columns
    /// </summary>
    /// <param name="rc"></param>
    public override void processBeforeCalculatingIndents(RenderContext rc)
    {
        RecalcIfUnlocked(rc);
    }

    /// <summary>
    /// ascribe column indexes to TableColumnArea objects.
    /// </summary>

    private void resetIndices()
    {
        // For each column, colSpan starts at the running index and is replaced by property 202
        // when present. Values below 1 become 1, with a warning when they came from the property.
        // The column gets colSpan - 1, and the next index becomes colSpan + 1. Trace with no
        // properties: index 0 gives 1 and passes 0, then index 2 gives 2 and passes 1, then index
        // 3.
        if (tableColumns == null)
        {
            return;
        }
        int colSpan;

        int index = 0;
        foreach (TableColumnArea column in tableColumns)
        {
            colSpan = index;
            if (((FlowObject2)column).HasProperty((short)202))
            {
                xslfo.properties.Property _colSpan;
                _colSpan = column.@get(202);
                colSpan = _colSpan.getInteger();
                if (colSpan < 1)
                {
                    StringBuilder sb = new StringBuilder();
                    // The message is built from the registry's name for property 202 and the bad
                    // value.
                    sb.Append("fo:table-column").Append(" element has invalid ").Append(PropertyRegistry.PropertyNames[202]).Append(" attribute '").Append(colSpan).Append("'");
                    torbera.logging.Logger.getLogger().warning(sb.ToString());
                    colSpan = 1;
                }
            }
            else if (colSpan < 1)
            {
                colSpan = 1;
            }
            int _set = colSpan - 1;

            column.ShouldKeepTogether(_set);
            // value of next _set column
            index = colSpan + 1;
        }
    }

    public void RecalcIfUnlocked(RenderContext rc)
    {
        if (tableColumns != null)
        {
            // Indices are reset before borders are resolved, so the resolver sees the current
            // column setup.
            resetIndices();
        }
        BorderResolver instance = null;
        // UserAgent.DisableBorderResolution turns off resolution completely. Otherwise
        // BorderUtil._2 picks which of rc's two resolvers to use, and a null resolver means no
        // resolution. init must come before resolve.
        if (!xslfo.UserAgent.DisableBorderResolution) {
            if (BorderUtil._2((FlowObject2)this)) {
                instance = rc.dum();
            } else {
                instance = rc.dun();
            }
            if (instance != null) {
                instance.init(rc, this);
                instance.resolve();
            }
        }
    }

    /// <summary>
    /// The column at the given index, will return null if we're out of bounds
    /// </summary>
    /// <param name="i">
    /// The column index
    /// </param>
    /// <returns>
    /// TableColumnArea
    /// </returns>

    public TableColumnArea GetColumn(int p)
    {
        // Any index outside the range 0 to Count - 1, including negative ones, gives null instead
        // of throwing.
        if (p >= 0 && p < tableColumns.Count)
        {
            return (TableColumnArea)tableColumns[p];
        }
        return null;
    }

    /// <summary>
    /// Get columns
    /// </summary>
    /// <returns>
    /// ObjectList
    /// </returns>

    public ObjectList GetPageAncestor()
    {
        // Returns the live column list, so changes a caller makes affect this table.
        return tableColumns;
    }

    /// <summary>
    /// Get maximum depth of the table.
    /// </summary>

    /// <returns>The depth.</returns>
    public int GetMaxNestingLevel() {
        // Starts at 0, so a table with no header, bodies or footer reports 0.
        // GetEffectiveColumnCount falls back on this when no columns are declared.
        int depth = 0;

        if (this.tableHeader != null) {
            depth = System.Math.Max(depth,
                    this.tableHeader.GetMaxRowHeight());
        }

        foreach (TableBody body in this.bodies) {
            depth = System.Math.Max(depth, body.GetMaxRowHeight());
        }

        if (this.tableFooter != null) {
            depth = System.Math.Max(depth,
                    tableFooter.GetMaxRowHeight());
        }
        return depth;
    }

    /// <summary>
    /// Get the number of columns, from the declared columns or else the table's content.
    /// </summary>
    public int GetEffectiveColumnCount()
    {
        // Example: three declared columns, one with property 202 specified as 5, give 5. If the
        // first body then reports 4, the count stays 5; if it reports 7, the count becomes 7.
        int count = 0;
        if (tableColumns != null && tableColumns.Count > 0)
        {
            count = tableColumns.Count;
            int colSpan;
            foreach (TableColumnArea column in tableColumns)
            {
                if (column.HasSpecifiedProperty((short)202))
                {
                    colSpan = column.@get(202).getInteger();
                    count = System.Math.Max(count, colSpan);
                }
            }
        }
        else
        {
            count = GetMaxNestingLevel();
        }
        if (bodies.Count > 0)
        {
            TableBody firstBody = (TableBody)bodies._1();
            count = System.Math.Max(count, firstBody.GetMaxRowLimitHeight());
        }
        return count;
    }

    public override void calculateTraitsRecursively(RenderContext rc, Orientation orientationOfParent)
    {
        // Rotation is applied once here, and the result is passed to every child. Columns only get
        // _2 and are not walked recursively.
        orientationOfParent = ApplyRotation(orientationOfParent);
        ((FlowObject2)this)._2(orientationOfParent);
        if (tableColumns != null)
        {
            foreach (TableColumnArea column in tableColumns)
            {
                ((FlowObject2)column)._2(orientationOfParent);
            }
        }
        if (tableHeader != null)
        {
            tableHeader.calculateTraitsRecursively(rc, orientationOfParent);
        }
        foreach (TableBody body in bodies)
        {
            body.calculateTraitsRecursively(rc, orientationOfParent);
        }
        if (tableFooter != null)
        {
            tableFooter.calculateTraitsRecursively(rc, orientationOfParent);
        }
        // Once SetLastInPage(true) has been called, border resolution is skipped here so borders
        // are not calculated twice.
        if (!resolutionComplete)
        {
            this.RecalcIfUnlocked(rc);
        }
    }

    /// <summary>
    /// we need this so that we don't calculate borders twice
    /// </summary>
    /// <param name="b"></param>
    public void SetLastInPage(bool p)
    {
        resolutionComplete = p;
    }

    /// <summary>
    /// If it has *any* bodies, or a footer left out at a break and not yet placed
    /// </summary>
    /// <returns>
    /// Whether no bodies, and no such footer, are left in this table
    /// </returns>

    public override bool isEmpty()
    {
        // Example: with no bodies left but a footer whose property 211 is true, this returns
        // false, so the table still takes part in layout to place that footer.
        return (bodies == null || bodies.Count == 0) && (tableFooter == null || !shouldTableFooterBeInPlaceHolderArea());
    }

    public bool GetSeparateBorders()
    {
        return spannedPagesBroken;
    }

    public void SetFirstInPage(bool p)
    {
        spannedPagesBroken = p;
    }

    /// <summary>
    /// Recalculate the header and footer before positioning
    /// </summary>
    /// <param name="pc"></param>
    public void beforePositioningChildBlocks(RenderContext pc)
    {
        // A copied header or footer retrieves its markers from this table piece.
        if (tableHeader != null)
        {
            tableHeader.setParent(this);
            tableHeader.RecalcIfUnlocked(pc);
        }
        if (tableFooter != null)
        {
            tableFooter.setParent(this);
            tableFooter.RecalcIfUnlocked(pc);
        }
    }

    public override void positionChildBlocks(PageContext2 pc, FlowObject2 controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing)
    {
        if (!tableRowIndicesHaveBeenCached)
        {
            tableRowIndicesHaveBeenCached = true;
            this.cacheTableColumnIndicesAsAnArray(area.an._3);
        }
        // Example: widths summing to 600, area.ao at 500 and an inline space of 20 make area.ao
        // 620. When the sum is not larger, area.ao is left alone.
        if (lengthOfTableColumnIndices > area.ao)
        {
            area.ao = lengthOfTableColumnIndices + this.GetTotalInlineSpace();
        }

        // Accumulates each positioned section's area.aq and serves as the offset for the next one.
        // A header of 50 and a body of 200 put that body at 50 and the footer at 250.
        int flowIPD = 0; // inline progression direction

        // The incoming value is ignored: this table is the reference area for all its sections.
        controllingReferenceArea = this;

        if (tableHeader != null)
        {
            tableHeader.setParent(this);
        }
        if (tableFooter != null)
        {
            tableFooter.setParent(this);
        }

        SpaceResolver childSpaceTraits;
        // positions the header, using the controllingReferenceArea
        if (tableHeader != null)
        {
            // Header and footer are recalculated just before they are placed, because a piece may
            // have a cloned or reassigned header or footer.
            tableHeader.RecalcIfUnlocked(pc._1);
            RegionLayoutCalculator._1(pc, dk.cuh, controllingReferenceArea, (FlowObject2)this, (Block)tableHeader, flowIPD, 1);
            childSpaceTraits = spacing.Fork((Block)tableHeader);
            tableHeader.positionChildBlocks(pc, controllingReferenceArea, ((Block)tableHeader).ResetCachedMetrics(), tableHeader.IsOverflowClipped(), childSpaceTraits);
            flowIPD += tableHeader.area.aq;
        }

        // position bodies, using the controllingReferenceArea
        foreach (TableBody body in bodies)
        {
            // Each body gets its own forked space resolver, and ApplySpaceAfter runs after it is
            // positioned, before its area.aq is added to the offset.
            RegionLayoutCalculator._1(pc, dk.cuh, controllingReferenceArea, (FlowObject2)this, (Block)body, flowIPD, 1);
            childSpaceTraits = spacing.Fork((Block)body);
            body.positionChildBlocks(pc, controllingReferenceArea, ((Block)body).ResetCachedMetrics(), body.IsOverflowClipped(), childSpaceTraits);
            spacing.ApplySpaceAfter(pc._1, childSpaceTraits, (Block)body);
            flowIPD += body.area.aq;
        }
        // positions the footer, using the controllingReferenceArea
        if (tableFooter != null)
        {
            tableFooter.RecalcIfUnlocked(pc._1);
            RegionLayoutCalculator._1(pc, dk.cuh, controllingReferenceArea, (FlowObject2)this, (Block)tableFooter, flowIPD, 1);
            childSpaceTraits = spacing.Fork((Block)tableFooter);
            tableFooter.positionChildBlocks(pc, controllingReferenceArea, ((Block)tableFooter).ResetCachedMetrics(), tableFooter.IsOverflowClipped(), childSpaceTraits);
            spacing.ApplySpaceAfter(pc._1, childSpaceTraits, (Block)tableFooter);
            flowIPD += tableFooter.area.aq;
        }

        // Rows are committed and this table recalculated only after every section has been
        // positioned, so the table's own values reflect its children.
        commitAllRows();
        ((FlowObject2)this).RecalcIfUnlocked(pc._1);
    }

    public override void performPostLayoutExpansionAndAlignment(RenderContext rc)
    {
        // dia runs on the table before any section is processed; sections follow in header,
        // bodies, footer order.
        dia();
        if (tableHeader != null)
        {
            tableHeader.performPostLayoutExpansionAndAlignment(rc);
        }

        foreach (TableBody body in bodies)
        {
            body.performPostLayoutExpansionAndAlignment(rc);
        }

        if (tableFooter != null)
        {
            tableFooter.performPostLayoutExpansionAndAlignment(rc);
        }
    }

    /// <summary>
    /// Ripple down the dislacement to the first child
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    public override void offsetChildren(int x, int y)
    {
        // Each section's area is shifted first and then its descendants, all by the same x and y.
        if (tableHeader != null)
        {
            tableHeader.ShiftArea(x, y);
            tableHeader.offsetChildren(x, y);
        }
        if (tableFooter != null)
        {
            tableFooter.ShiftArea(x, y);
            tableFooter.offsetChildren(x, y);
        }

        foreach (FlowObject2 body in bodies)
        {
            body.ShiftArea(x, y);
            body.offsetChildren(x, y);
        }
    }

    public override int getEstimatedDepth()
    {
        // Reset to 0 first so that repeated calls do not add onto an old estimate. The sum is
        // stored in area.ap and also returned.
        area.ap = 0;
        if (tableHeader != null)
        {
            area.ap += tableHeader.getEstimatedDepth();
        }
        foreach (TableBody body in bodies)
        {
            area.ap += body.getEstimatedDepth();
        }
        if (tableFooter != null)
        {
            area.ap += tableFooter.getEstimatedDepth();
        }
        return area.ap;
    }

    private void commitAllRows()
    {
        // InheritPageSequenceValue is called on every section, in header, bodies, footer order.
        if (tableHeader != null)
        {
            tableHeader.InheritPageSequenceValue();
        }

        foreach (TableBody body in bodies)
        {
            body.InheritPageSequenceValue();
        }

        if (tableFooter != null)
        {
            tableFooter.InheritPageSequenceValue();
        }
    }

    /// <summary>
    /// The total width of the columns
    /// </summary>
    /// <returns></returns>
    public int GetRegionAncestor()
    {
        return this.lengthOfTableColumnIndices;
    }

    public override string getBlockDescriptionForErrorMessages()
    {
        return "table";
    }

    /// <summary>
    /// When a header exists, its result is returned even if bodies are present, and even when that
    /// result is null.
    /// </summary>
    public Block getFirstChild()
    {
        if (tableHeader != null)
        {
            return tableHeader.GetLastRowOrNull();
        }
        if (bodies.dmj() > 0)
        {
            TableBody firstBody = (TableBody)bodies._1();
            return firstBody.GetLastRowOrNull();
        }
        return null;
    }

    public Block getLastChild()
    {
        // Returns the first row of the last body, or null when there are no bodies.
        if (bodies.dmj() > 0)
        {
            TableBody lastBody = (TableBody)bodies._2();
            return lastBody.GetFirstRow();
        }
        return null;
    }

    public Block tearOffLastChildren()
    {
        // The clone carries header and footer references without cloning them and starts with no
        // bodies. It is attached to this table and placed under this table's parent, then receives
        // the rows split off the last body.
        if (bodies.dmj() > 0)
        {
            TableArea clone = (TableArea)this.SetPageBoundaries(false, false);
            clone.AttachTo(this);
            clone.setParent(GetParent());

            TableBody removedBody = (TableBody)bodies._2();
            clone.AddBody((TableBody)(object)removedBody.SplitOffRows());
            return clone;
        }
        return null;
    }
    /// <summary>
    /// Walks the linked row nodes of every body. It returns true when there are no bodies or rows,
    /// and header and footer rows are not checked.
    /// </summary>
    public bool allChildrenHaveKeepWithNext()
    {
        foreach (TableBody body in bodies)
        {
            for (RowNode node = body.GetRowGroup().GetHeadNode(); node != null; node = node.Next)
            {
                TableRow keepWithNextWithinPage = node.Row;
                if (!keepWithNextWithinPage.keepWithNextWithinPage())
                {
                    return false;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Returns false as soon as the running row count across bodies passes 1. For example, two
    /// bodies of one row each reach 2 on the second body. No rows at all gives true.
    /// </summary>
    public bool onlyOneChild()
    {
        int sizeSoFar = 0;
        foreach (TableBody body in bodies)
        {
            sizeSoFar += body.GetRowCount();

            if (sizeSoFar > 1)
            {
                return false;
            }
        }
        if (sizeSoFar > 1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// The live body list is returned, so splitting in the base class works directly on this
    /// table's bodies.
    /// </summary>
    protected override System.Collections.IList getChildrenForSplitting()
    {
        return bodies;
    }

    /// <summary>
    /// Reports 0 when there is no header, so the base split logic reserves nothing for it.
    /// </summary>
    protected override int sizeOfHeader()
    {
        if (tableHeader != null)
        {
            return tableHeader.area.aq;
        }
        return 0;
    }

    protected override int sizeOfTrailer()
    {
        if (tableFooter != null)
        {
            return tableFooter.area.aq;
        }
        return 0;
    }

    /// <summary>
    /// A new list holding only the first body on each call, or null when there are no bodies.
    /// </summary>
    protected override ObjectList getChildrenWhichWouldNeedToSplitForThisToSplit()
    {
        if (bodies.Count == 0)
        {
            return null;
        }
        ObjectList returnBodies = new ObjectList();
        returnBodies.Add(bodies._1());
        return returnBodies;
    }

    public override void moveContentWhichNeedsMovingAfterSplit(PageContext2 pc, FlowObject2 controllingReferenceArea)
    {
        // Without a footer there is nothing to move.
        if (tableFooter == null)
        {
            return;
        }

        if (bodies.dmj() > 0)
        {
            TableBody lastBody = (TableBody)bodies._2();
            // The footer is moved so that its area._6 equals the last body's area._6 minus its
            // area.aq. Example: a last body at 800 with aq 200 gives 600, so a footer at 650 is
            // shifted by -50. It is then repositioned with a fresh SpaceResolver.
            if (AreaUtils._2((FlowObject2)this))
            {
                // if we don't do this it sits at the top of the next page and doesn't move
                int lastRowOffsetPosition = lastBody.area._6 - lastBody.area.aq;
                int offset = lastRowOffsetPosition - tableFooter.area._6;
                tableFooter.ShiftArea(0, offset);
                tableFooter.offsetChildren(0, offset);
                tableFooter.positionChildBlocks(pc, controllingReferenceArea, ((Block)tableFooter).ResetCachedMetrics(), tableFooter.IsOverflowClipped(), new SpaceResolver());
            }
        }
    }

    public override void expandLastRowToMeetTableHeight(RenderContext rc, int expansion)
    {
        // expand the last body
        if (bodies != null && bodies.dmj() > 0)
        {
            // The whole expansion goes to the last body; the header, footer and earlier bodies are
            // not changed.
            TableBody lastBody = (TableBody)bodies._2();
            lastBody.expandLastRowToMeetTableHeight(rc, expansion);
        }
    }

    public override void recalcOwnBPDAfterLockCheck(RenderContext rc)
    {
        if (BorderUtil._1((FlowObject2)this))
        {
            // The total is the table's own extent plus every section's area.aq plus one row
            // separation.
            this.area.aq = GetTotalBlockExtent();
        }
        else
        {
            this.area.aq = GetTotalBlockExtent();
        }
        if (tableHeader != null)
        {
            area.aq += tableHeader.area.aq;
        }
        foreach (TableBody body in bodies)
        {
            area.aq += body.area.aq;
        }
        if (tableFooter != null)
        {
            area.aq += tableFooter.area.aq;
        }
        // the separation after the last row
        area.aq += BorderUtil.GetRowSeparation(this);
        // The minimum height is applied last so that it acts on the full sum.
        this.ApplyMinimumBlockHeight(rc);
    }

    public override void dumpBorders()
    {
        // Borders are dumped in header, bodies, footer order, without the columns.
        if (tableHeader != null)
        {
            tableHeader.dumpBorders();
        }
        foreach (TableBody body in bodies)
        {
            body.dumpBorders();
        }
        if (tableFooter != null)
        {
            tableFooter.dumpBorders();
        }
    }

    protected override void performPostSplitPatching(RenderContext rc)
    {
        // The table is recalculated first, then the last body, so the footer shift below uses
        // fresh positions.
        RecalcIfUnlocked(rc);

        if (tableFooter != null && bodies != null && bodies.dmj() > 0)
        {
            // we need to work out how the amend the table footer down the page
            TableBody lastBody = (TableBody)bodies._2();
            ((FlowObject2)lastBody).RecalcIfUnlocked(rc);
            // if we don't do this it sits at the top of the next page and doesn't move
            if (AreaUtils._2((FlowObject2)lastBody))
            {
                // Example: a last body with area._6 of 800 and aq of 200 gives 600. A footer at
                // 700 gives an offset of 100, so it is shifted by -100. An offset of 0 skips the
                // shift.
                int lastRowOffsetPosition = lastBody.area._6 - lastBody.area.aq;
                int offset = tableFooter.area._6 - lastRowOffsetPosition;
                if (offset != 0)
                {
                    tableFooter.ShiftArea(0, -offset);
                    tableFooter.offsetChildren(0, -offset);
                }
            }
        }
    }

    private bool shouldTableHeaderBeInPlaceHolderArea()
    {
        // Property 212 is read on the first call only; later calls return the cached answer.
        if (fixedTableColWidthFlag == 0)
        {
            if (@get(212).getBool())
            {
                fixedTableColWidthFlag = 1;
            }
            else
            {
                fixedTableColWidthFlag = -1;
            }
        }
        return fixedTableColWidthFlag == 1;
    }

    private bool shouldTableFooterBeInPlaceHolderArea()
    {
        // Property 211 is read on the first call only and cached the same way.
        if (obtainBorderPrecedenceFlag == 0)
        {
            if (@get(211).getBool())
            {
                obtainBorderPrecedenceFlag = 1;
            }
            else
            {
                obtainBorderPrecedenceFlag = -1;
            }
        }
        return obtainBorderPrecedenceFlag == 1;
    }

    public bool HasLayoutExtension(LayoutContext a)
    {
        // Only the first call's argument is used. Its a.cyu ancestry is searched for
        // StaticContent, and the answer is then returned for every later argument.
        if (staticContentAncestorFlag == 0)
        {
            StaticContent staticContent = (StaticContent)(object)a.cyu.FindAncestorOfType(typeof(StaticContent));
            if (staticContent == null)
            {
                staticContentAncestorFlag = -1;
            }
            else
            {
                staticContentAncestorFlag = 1;
            }
        }
        return staticContentAncestorFlag == 1;
    }

    /// <summary>
    /// * Get the number of rows of the first body.
    /// * 
    /// * @return the number of rows
    /// </summary>

    public int InheritPageSequenceValue()
    {
        if (bodies != null && bodies.dmj() > 0)
        {
            TableBody firstBody = (TableBody)bodies._1();
            return firstBody.GetRowCount();
        }
        return 0;
    }

    /// <summary>
    /// * Get the total number of rows over all bodies.
    /// * 
    /// * @return the number of rows
    /// </summary>

    public int ResetCachedMetrics()
    {
        int numberRows = 0;
        if (bodies != null && bodies.dmj() > 0)
        {
            foreach (TableBody body in bodies)
            {
                numberRows += body.GetRowCount();
            }
        }
        return numberRows;
    }

    /// <summary>
    /// * Returns the first row of the last body.
    /// </summary>

    public TableRow GetLastBodyKeepInfo()
    {
        if (bodies != null && bodies.dmj() > 0)
        {
            TableBody body = (TableBody)bodies._2();
            if (body != null)
            {
                return body.GetFirstRowBlock();
            }
        }
        return null;
    }
    public override void getNestedFootnotes(ObjectList here)
    {
        // Footnotes are appended to the caller's list in header, footer, bodies order, which is
        // not the positioning order.
        if (tableHeader != null)
        {
            tableHeader.getNestedFootnotes(here);
        }
        if (tableFooter != null)
        {
            tableFooter.getNestedFootnotes(here);
        }
        if (bodies != null)
        {
            foreach (TableBody body in bodies)
            {
                body.getNestedFootnotes(here);
            }
        }
    }

    public override void getNestedFootnoteAnchorIds(ObjectList here)
    {
        // Anchor ids are gathered in the same header, footer, bodies order as the footnotes.
        if (tableHeader != null)
        {
            tableHeader.getNestedFootnoteAnchorIds(here);
        }
        if (tableFooter != null)
        {
            tableFooter.getNestedFootnoteAnchorIds(here);
        }
        if (bodies != null)
        {
            foreach (TableBody body in bodies)
            {
                body.getNestedFootnoteAnchorIds(here);
            }
        }
    }

    public AreaWriter getWriter()
    {
        // A new writer is created on each call.
        return new TableWriter();
    }
    public override int getImpliedIPDOfChildren()
    {
        // The widest implied IPD among the sections, or 0 when there are none.
        int ipd = 0;
        if (tableHeader != null)
        {
            ipd = System.Math.Max(ipd, tableHeader.getImpliedIPD());
        }
        if (tableFooter != null)
        {
            ipd = System.Math.Max(ipd, tableFooter.getImpliedIPD());
        }
        if (bodies != null)
        {
            foreach (TableBody body in bodies)
            {
                ipd = System.Math.Max(ipd, body.getImpliedIPD());
            }
        }
        return ipd;
    }

    public override bool prependImpl(FlowObject2 other)
    {
        TableArea otherTableArea = (TableArea)(object)other;
        // An other table with no bodies leaves this one unchanged.
        if (otherTableArea.bodies == null || otherTableArea.bodies.dmj() == 0)
        {
            return true;
        }
        // When this table has no bodies, all of other's bodies are moved here and re-parented.
        if (bodies == null || bodies.dmj() == 0)
        {
            while (otherTableArea.bodies.dmj() != 0)
            {
                IAreaNode body = (IAreaNode)otherTableArea.bodies._4();
                body.setParent(this);
                bodies._2(body);
            }
            return true;
        }
        // The search looks for a body in other that has the same instance id as this table's first
        // body. It tries the body taken with _2 first and then scans the list from dmk.
        FlowObject2 otherLastChildren = (FlowObject2)otherTableArea.bodies._2();
        FlowObject2 thisFirstChild = (FlowObject2)bodies._1();
        if (!otherLastChildren.HasSameInstanceId(thisFirstChild))
        {
            ObjectList otherAllChildren = otherTableArea.bodies.dmk();
            foreach (FlowObject2 block in otherAllChildren)
            {
                if (block.HasSameInstanceId(thisFirstChild))
                {
                    otherLastChildren = block;
                    break;
                }
            }
        }
        // A matching body is offered to TryPrepend, and only on success is one body taken out of
        // other before the rest are moved here. The method returns true on every path.
        if (otherLastChildren.HasSameInstanceId(thisFirstChild) && thisFirstChild.TryPrepend(otherLastChildren))
        {
            otherTableArea.bodies._4();
        }
        while (otherTableArea.bodies.dmj() != 0)
        {
            IAreaNode body = (IAreaNode)otherTableArea.bodies._4();
            body.setParent(this);
            bodies._2(body);
        }
        return true;
    }

    public override void accept(AreaVisitor visitor)
    {
        // The visitor sees the table first, then footer, header and bodies, which is not the
        // positioning order.
        visitor.visit(this);
        if (tableFooter != null)
        {
            tableFooter.accept(visitor);
        }
        if (tableHeader != null)
        {
            tableHeader.accept(visitor);
        }
        if (bodies != null)
        {
            foreach (TableBody body in bodies)
            {
                body.accept(visitor);
            }
        }
    }

    public void ClearState()
    {
    }

    /// <summary>
    /// Returns the shared holder's list, which is null until finalCommit creates it.
    /// </summary>
    public ObjectList GetFootnotes()
    {
        return itemHolder.Items;
    }

    public void finalCommit()
    {
        if (bodies != null)
        {
            TypedChildCollectingVisitor collectingVisitor;
            foreach (TableBody body in bodies)
            {
                // The list is created lazily. Every body's collecting visitor then appends into
                // that same list, which pieces sharing the holder also fill.
                if (itemHolder.Items == null)
                {
                    itemHolder.Items = new ObjectList();
                }
                collectingVisitor = new TypedChildCollectingVisitor(itemHolder.Items);
                body.accept(collectingVisitor);
            }
        }
    }

    public void ReleaseRows()
    {
        if (bodies != null)
        {
            // ComputeRegionAfter is called on each body in order; header and footer are not
            // included.
            foreach (TableBody body in bodies)
            {
                body.ComputeRegionAfter();
            }
        }
    }
}
