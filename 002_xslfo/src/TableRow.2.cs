/*
 * Represents one table row during layout: it owns its cells, assigns them column positions,
 * computes its own height from theirs and splits itself when a page break falls inside it. AddCell
 * and AddCellWithIndex set this row as each cell's parent; recalcOwnBPD then sets the row height
 * and AlignCells stretches every cell to match it. getAreaImpl builds a new row for the part that
 * fits and leaves empty placeholders behind. ResolveSpans adjusts the extra height of cells
 * registered through AddSpanningCell.
 */
using System;

using torbera.collections;
using torbera.exceptions;
using torbera.logging;

internal class TableRow :
	BlockArea,
	ICloneable,
	ILayoutNode
{
	/// <summary>
	/// Shared by all rows and wrapped to 0 after long.MaxValue, so serials are unique only until
	/// then.
	/// </summary>
	private static long serialCounter;

	private long serial;

	public int nextColumn;

	private int rowFlags;

	private GenericList cells = new GenericList();

	/// <summary>
	/// Created on the first AddSpanningCell call; null means the row has no spanning cells.
	/// </summary>
	private GenericList spanningCells;

	public TableRow()
	{
		if (serialCounter == long.MaxValue)
		{
			serialCounter = 0;
		}
		this.serial = serialCounter++;
	}

	public long GetSerial()
	{
		return serial;
	}

	private bool IsFlagSet()
	{
		return (rowFlags & 1) != 0;
	}

	public void SetFlag(bool value)
	{
        if (value)
        {
            rowFlags |= 1;
        }
        else if ((rowFlags & 1) != 0)
        {
            rowFlags ^= 1;
        }
    }

	public void AddCell(TableCell cell)
	{
        if (cell != null)
        {
            cell.setParent(this);
            cells.Add(cell);
        }
    }

	/// <summary>
	/// Property 199 holds a one-based column number, so 3 gives index 2.
	/// </summary>
	public void AddCellWithIndex(TableCell cell)
	{
        if (cell != null)
        {
            cell.setParent(this);
            if (cell._3((short)199))
            {
                var num = cell.@get(199).getInteger();
                cell.SetColumnIndex(num - 1);
            }
            else
            {
                var obj = _1();
                if (obj is TableBody)
                {
                    var tparts = (TableBody)obj;
                    GenericList invalidIndexesForCell = tparts.GetPendingSpans();
                    if (invalidIndexesForCell != null && invalidIndexesForCell.Count > 0)
                    {
                        // A pending span that starts at nextColumn pushes it past the span's end;
                        // for example, a span from 2 to 3 with nextColumn 2 gives 4. The list is
                        // walked once, so a span starting at the new column is skipped only if it
                        // comes later in the list.
                        foreach (SpanInfo tinvalid in invalidIndexesForCell)
                        {
                            if (tinvalid.startIndex == nextColumn)
                            {
                                nextColumn = tinvalid.endIndex + 1;
                            }
                        }
                    }
                }
                cell.SetColumnIndex(nextColumn);
            }
            // The next free column follows this cell's last column, including for a cell with an
            // explicit index.
            nextColumn = cell.GetEndColumn() + 1;
            cells.Add(cell);
        }
    }

	public int CellCount()
	{
		return cells.Count;
	}

	public void AlignCells()
	{
        var num = 0;
        if (TableUtils._1(this))
        {
            num = TableUtils.dmf(this);
        }
        // Each cell grows by the row height less cza() and, when TableUtils._1 is true, less dmf;
        // for example, 500 - 20 - 10 = 470.
        var num2 = df.aq - num - cza();
        foreach (TableCell was in cells)
        {
            was.ExpandSize(Direction.cmx, num2);
        }
    }

	public GenericList GetCells()
	{
		return cells;
	}

	/// <summary>
	/// Returns null when some cell cannot split; otherwise returns a new row holding what fits in
	/// context.bi and leaves empty cells behind in this row.
	/// </summary>
	public override BlockArea getAreaImpl(LayoutContext context)
	{
        var flag = true;
        if (context.bj)
        {
            flag = true;
        }
        else
        {
            foreach (TableCell value in cells)
            {
                if (!value.canBeSplit(context))
                {
                    flag = false;
                    break;
                }
            }
        }
        if (!flag)
        {
            return null;
        }
        var was = new TableRow();
        was.initialiseHead(this);
        if (cells.Count == 0)
        {
            return was;
        }
        // The available space, less df._9 and context._2, is written back to context.bi, so the
        // caller's context changes too.
        var num2 = (((context.bi - df._9) - context._2));
        context.bi = num2;
        context.bj = context.bj && was.cells.Count == 0;
        var flag2 = true;
        var flag3 = false;
        for (var num4 = 0; num4 < cells.Count; num4++)
        {
            var tLine = (TableCell)cells[num4];
            if (!flag3 && !tLine.isEmpty())
            {
                flag3 = true;
            }
            var num3 = tLine.df.aq;
            // A cell that fits whole moves to the new row, and a blank cell with copied dimensions
            // takes its place here.
            if (num3 <= context.bi)
            {
                flag2 = false;
                was.AddCell(tLine);
                context.bj = false;
                var tLine2 = new TableCell();
                tLine2.setParent(this);
                tLine2._2(tLine);
                tLine2.df = DimensionCopier._1(tLine.df);
                tLine2.db = DimensionCopier._1(tLine.db);
                // The empty remainder takes the placed cell's place in this row.
                cells[num4] = tLine2;
            }
            else
            {
                var flag5 = tLine.isEmpty();
                // A cell that is too tall is asked to split. If that fails before anything
                // non-empty was placed, the loop stops; after that point the cell is skipped.
                var tLine3 = (TableCell)tLine.czj(context);
                if (tLine3 == null)
                {
                    if (!flag2)
                    {
                        continue;
                    }
                    break;
                }
                else
                {
                    if (!flag5)
                    {
                        flag2 = false;
                    }
                    was.AddCell(tLine3);
                }
            }
        }
        // If nothing was placed while some cell had content, the row cannot start here, so null is
        // returned.
        if (flag2)
        {
            if (flag3)
            {
                return null;
            }
        }
        if (was.cells.Count == 0)
        {
            return null;
        }
        return was;
    }

	public int ChildCount()
	{
	    return cells.Count;
	}

	public override void calculateTraitsRecursively(RenderContext rc, Orientation orientationOfParent)
	{
	    if (this is IReferenceArea)
	    {
            // Only rows that are also reference areas adjust the orientation passed on to their
            // cells.
            orientationOfParent = cuk(orientationOfParent);
        }
	    _2(orientationOfParent);
	    foreach (TableCell value in cells)
	    {
	        value.calculateTraitsRecursively(rc, orientationOfParent);
	    }
    }

	public override void performPostLayoutExpansionAndAlignment(RenderContext rc)
	{
	    // czc runs and AlignCells stretches the cells before each cell does its own expansion.
	    czc();
	    AlignCells();
	    foreach (TableCell value in cells)
	    {
	        value.performPostLayoutExpansionAndAlignment(rc);
	    }
    }

	public override void offsetChildren(int x, int y)
	{
	    foreach (TableCell value in cells)
	    {
	        value._2(x, y);
	        value.offsetChildren(x, y);
	    }
    }

	protected override int getEstimatedDepthImpl()
	{
	    var num = 0;
	    if (cells.Count > 0)
	    {
	        var tl = (TableCell)cells.first();
	        num += tl.getEstimatedDepth();
	    }
	    return num;
    }

	public bool HasMultiRowCell()
	{
        foreach (TableCell value in cells)
        {
            // Tests GetColSpan, so any cell spanning several columns makes this true.
            if (value.GetColSpan() > 1)
            {
                return true;
            }
        }
        return false;
    }

	/// <summary>
	/// Walks the row chain from firstRow, adding row heights for up to GetColSpan rows or until it
	/// reaches the cell's own _1 row, then sets the cell's extra height from the difference.
	/// Example: cell height 50, extra 0 and rows totalling 40 give extra 10 and realign this row; a
	/// difference of -10 gives extra 10 without realigning.
	/// </summary>
	public void ResolveSpans(RenderContext rc, RowNode firstRow, bool checkOffset)
	{
        if (spanningCells == null || spanningCells.size() == 0)
        {
            return;
        }
        // With checkOffset, a negative df._5 skips the whole resolution.
        if (checkOffset && df._5 < 0)
        {
            return;
        }
        foreach (TableCell value in spanningCells)
        {
            var num = value.GetColSpan();
            var tListCell = firstRow;
            var num2 = 0;
            var obj = value._1();
            for (var num3 = 0; num3 < num && (tListCell != null && tListCell._1 != null); num3++)
            {
                num2 += tListCell._1.df.aq;
                if (tListCell._1 == obj)
                {
                    break;
                }
                tListCell = tListCell._2;
            }
            TableUtils._1(this);
            var num4 = value.df.aq - value.GetExtraHeight();
            var num5 = num4 - num2;
            if (num5 > 0)
            {
                value.SetExtraHeight(num5);
                value.recalcOwnBPD(rc);
                AlignCells();
            }
            else if (num5 < 0)
            {
                value.SetExtraHeight(-num5);
                value.recalcOwnBPD(rc);
            }
        }
    }

	public override void moveMarkers()
	{
	    foreach (TableCell tl in cells)
	    {
	        if (tl != null)
	        {
	            tl.moveMarkers();
	        }
	    }
    }

	public override string getBlockDescriptionForErrorMessages()
	{
	    return "row";
    }

	protected override GenericList getChildrenWhichWouldNeedToSplitForThisToSplit()
	{
	    return null;
    }

	public GenericList getHorizontalChildren()
	{
	    var gl = new GenericList();
	    foreach (TableCell tl in cells)
	    {
	        gl.Add(tl);
	    }
	    return gl;
    }

	/// <summary>
	/// The larger of the cell count and the highest end column plus one; in a three-cell row whose
	/// last cell ends at column 4, the result is 5.
	/// </summary>
	public int GetSpanHeight()
	{
	    var num = cells.Count;
	    foreach (TableCell tl in cells)
	    {
	        num = Math.Max(num, tl.GetEndColumn() + 1);
	    }
	    return num;
    }

	public void AddSpanningCell(TableCell cell)
	{
	    if (spanningCells == null)
	    {
	        spanningCells = new GenericList();
	    }
	    spanningCells.Add(cell);
	}

	public override void expandLastRowToMeetTableHeight(RenderContext rc, int expansion)
	{
	    // The height grows first so that AlignCells stretches the cells to the new height.
	    df.aq += expansion;
	    AlignCells();
	}

	public void ClearCellsState()
	{
	    if (cells != null && cells.size() > 0)
	    {
	        foreach (var t in cells)
	        {
	            var tr = (TableCell)t;
	            tr.ResetBorders();
	        }
	    }
	}

	/// <summary>
	/// The row height is the tallest cell less its extra height, measured from df.aq or df.ap as
	/// BlockLayoutUtil._1 chooses. Only cells with GetColSpan 1 count, unless every cell spans two
	/// or more. Example: cells of 30 and 40 plus a two-span cell of 60 give 40.
	/// </summary>
	public override void recalcOwnBPD(RenderContext rc)
	{
	    df.aq = 0;
	    var flag = true;
	    foreach (TableCell tl in cells)
	    {
	        if (tl.GetColSpan() < 2)
	        {
	            flag = false;
	            break;
	        }
	    }
	    foreach (TableCell tl2 in cells)
	    {
	        var num = 0;
	        if (!BlockLayoutUtil._1(this, tl2))
	        {
	            num = tl2.df.aq - tl2.GetExtraHeight();
	        }
	        else
	        {
	            num = tl2.df.ap - tl2.GetExtraHeight();
	        }
	        if (tl2.GetColSpan() == 1 || flag)
	        {
	            df.aq = Math.Max(df.aq, num);
	        }
	    }
	    var flag2 = TableUtils._1(this);
	    if (flag2)
	    {
	        df.aq += base._3();
	    }
	    else
	    {
	        df.aq += cza();
	    }
	    // dmf is added only to a non-empty row, when TableUtils._1 is true and flag bit 1 is
	    // clear.
	    if (cells.Count > 0 && flag2 && !IsFlagSet())
	    {
	        df.aq += TableUtils.dmf(this);
	    }
	    _2(rc);
	}
}
