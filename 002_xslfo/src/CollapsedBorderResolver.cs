using System.Collections;

/// <summary>
/// BorderResolver for the collapsed border model. For each side of each cell the winning border
/// is chosen among the cell, its row, its row group, its columns and the table (on the outer edges)
/// and the cells and rows beside it: a hidden border wins and leaves none, else the wider border, then the
/// style in the order double, solid, dashed, dotted, ridge, outset, groove, inset.
/// A border between two cells is drawn once, by the cell before or at the start of it; the other
/// cell gets no border on that side. The row, row group and table borders are moved into the
/// cells, so they are zeroed. Running the resolver again gives the same result.
/// </summary>
internal partial class CollapsedBorderResolver : BorderResolver
{
	private const int BEFORE = 0;
	private const int AFTER = 1;
	private const int START = 2;
	private const int END = 3;

	/// <summary>
	/// The rows of the header, the bodies and the footer in that order.
	/// </summary>
	private ArrayList rows = new ArrayList();

	/// <summary>
	/// The row group of each row.
	/// </summary>
	private ArrayList groups = new ArrayList();

	/// <summary>
	/// One Hashtable per row: column number to the cell covering it.
	/// </summary>
	private ArrayList grid = new ArrayList();

	public override void init(RenderContext rc, TableArea table)
	{
		fa = rc;
		fb = table;
	}

	public override void resolve()
	{
		if (fb == null)
		{
			return;
		}
		rows.Clear();
		groups.Clear();
		grid.Clear();
		if (fb.GetHeader() != null)
		{
			AddGroup(fb.GetHeader());
		}
		foreach (TableBody body in fb.GetBodies())
		{
			AddGroup(body);
		}
		if (fb.GetFooter() != null)
		{
			AddGroup(fb.GetFooter());
		}
		// A table without rows keeps its own borders.
		if (rows.Count == 0)
		{
			return;
		}
		// The sides are chosen from the borders as they were before this pass, so that the order
		// in which cells are visited does not matter.
		Hashtable chosen = new Hashtable();
		for (int r = 0; r < rows.Count; r++)
		{
			TableRow row = (TableRow)rows[r];
			foreach (TableCell cell in row.GetCells())
			{
				chosen[cell] = ResolveCell(cell, r);
			}
		}
		foreach (DictionaryEntry entry in chosen)
		{
			TableCell cell = (TableCell)entry.Key;
			BorderCollapseState[] sides = (BorderCollapseState[])entry.Value;
			cell.dk.cuj = sides[BEFORE];
			cell.dk._2 = sides[AFTER];
			cell.dk._3 = sides[START];
			cell.dk._4 = sides[END];
		}
		for (int r = 0; r < rows.Count; r++)
		{
			Clear((FlowObject2)rows[r]);
			Clear((FlowObject2)groups[r]);
		}
		Clear(fb);
		// The cells' border sets are built again from the resolved sides.
		if (fb.GetHeader() != null)
		{
			fb.GetHeader().ResetCachedMetrics();
		}
		if (fb.GetFooter() != null)
		{
			fb.GetFooter().ResetCachedMetrics();
		}
		foreach (TableBody body in fb.GetBodies())
		{
			body.ResetCachedMetrics();
		}
	}

	private void AddGroup(TableBody group)
	{
		int first = rows.Count;
		for (RowNode node = group.GetRowGroup().GetHeadNode(); node != null; node = node.Next)
		{
			rows.Add(node.Row);
			groups.Add(group);
			grid.Add(new Hashtable());
		}
		// A cell covers its columns in its own row and in the rows it spans, within its group.
		for (int r = first; r < rows.Count; r++)
		{
			TableRow row = (TableRow)rows[r];
			foreach (TableCell cell in row.GetCells())
			{
				int lastRow = System.Math.Min(rows.Count - 1, r + cell.GetColumnSpan() - 1);
				for (int i = r; i <= lastRow; i++)
				{
					Hashtable columns = (Hashtable)grid[i];
					for (int c = cell.GetRowIndex(); c <= cell.InheritPageSequenceValue(); c++)
					{
						if (!columns.ContainsKey(c))
						{
							columns[c] = cell;
						}
					}
				}
			}
		}
	}

	private TableCell CellAt(int r, int c)
	{
		if (r < 0 || r >= grid.Count || c < 0)
		{
			return null;
		}
		return (TableCell)((Hashtable)grid[r])[c];
	}

	/// <summary>
	/// The fo:table-column of column number c (0-based), or null.
	/// </summary>
	private TableColumnArea ColumnAt(int c)
	{
		if (fb.GetPageAncestor() != null)
		{
			foreach (TableColumnArea column in fb.GetPageAncestor())
			{
				if (column.GetExtent() == c)
				{
					return column;
				}
			}
		}
		return null;
	}

	private BorderCollapseState[] ResolveCell(TableCell cell, int firstRow)
	{
		int lastRow = System.Math.Min(rows.Count - 1, firstRow + cell.GetColumnSpan() - 1);
		int firstColumn = cell.GetRowIndex();
		int lastColumn = cell.InheritPageSequenceValue();
		TableRow row = (TableRow)rows[firstRow];
		TableRow endRow = (TableRow)rows[lastRow];
		TableBody group = (TableBody)groups[firstRow];
		TableBody endGroup = (TableBody)groups[lastRow];
		BorderCollapseState[] result = new BorderCollapseState[4];

		// before: this cell, its first row and, at the top of a group or of the table, the group
		// and the table; the cells above draw the border when there are any.
		BorderCollapseState before = Winner(cell.dk.cuj, row.dk.cuj);
		bool groupTop = firstRow == 0 || groups[firstRow - 1] != group;
		if (groupTop)
		{
			before = Winner(before, group.dk.cuj);
		}
		if (firstRow == 0)
		{
			before = Winner(before, fb.dk.cuj);
			for (int c = firstColumn; c <= lastColumn; c++)
			{
				TableColumnArea column = ColumnAt(c);
				if (column != null)
				{
					before = Winner(before, column.dk.cuj);
				}
			}
		}
		bool cellAbove = false;
		for (int c = firstColumn; c <= lastColumn; c++)
		{
			if (CellAt(firstRow - 1, c) != null)
			{
				cellAbove = true;
			}
		}
		result[BEFORE] = cellAbove ? None() : before;

		// after: this cell, its last row and, at the bottom of a group or of the table, the group
		// and the table; the cells below and their rows and groups are compared too.
		BorderCollapseState after = Winner(cell.dk._2, endRow.dk._2);
		bool groupBottom = lastRow == rows.Count - 1 || groups[lastRow + 1] != endGroup;
		if (groupBottom)
		{
			after = Winner(after, endGroup.dk._2);
		}
		if (lastRow == rows.Count - 1)
		{
			after = Winner(after, fb.dk._2);
			for (int c = firstColumn; c <= lastColumn; c++)
			{
				TableColumnArea column = ColumnAt(c);
				if (column != null)
				{
					after = Winner(after, column.dk._2);
				}
			}
		}
		else
		{
			TableRow nextRow = (TableRow)rows[lastRow + 1];
			after = Winner(after, nextRow.dk.cuj);
			if (groupBottom)
			{
				after = Winner(after, ((TableBody)groups[lastRow + 1]).dk.cuj);
			}
			for (int c = firstColumn; c <= lastColumn; c++)
			{
				TableCell below = CellAt(lastRow + 1, c);
				if (below != null)
				{
					after = Winner(after, below.dk.cuj);
				}
			}
		}
		result[AFTER] = after;

		// start: this cell and, in the first column, its rows, groups and the table; the cell
		// before it draws the border when there is one.
		BorderCollapseState start = cell.dk._3;
		if (ColumnAt(firstColumn) != null)
		{
			start = Winner(start, ColumnAt(firstColumn).dk._3);
		}
		bool cellBefore = false;
		for (int r = firstRow; r <= lastRow; r++)
		{
			if (CellAt(r, firstColumn - 1) != null)
			{
				cellBefore = true;
			}
		}
		if (!cellBefore)
		{
			for (int r = firstRow; r <= lastRow; r++)
			{
				start = Winner(start, ((TableRow)rows[r]).dk._3);
				start = Winner(start, ((TableBody)groups[r]).dk._3);
			}
			start = Winner(start, fb.dk._3);
		}
		result[START] = cellBefore ? None() : start;

		// end: this cell and the cells after it; with none after it, its rows, groups and the
		// table.
		// the end of its last column and the start of the next column meet there too
		BorderCollapseState end = cell.dk._4;
		if (ColumnAt(lastColumn) != null)
		{
			end = Winner(end, ColumnAt(lastColumn).dk._4);
		}
		if (ColumnAt(lastColumn + 1) != null)
		{
			end = Winner(end, ColumnAt(lastColumn + 1).dk._3);
		}
		bool cellAfter = false;
		for (int r = firstRow; r <= lastRow; r++)
		{
			TableCell next = CellAt(r, lastColumn + 1);
			if (next != null)
			{
				cellAfter = true;
				end = Winner(end, next.dk._3);
			}
		}
		if (!cellAfter)
		{
			for (int r = firstRow; r <= lastRow; r++)
			{
				end = Winner(end, ((TableRow)rows[r]).dk._4);
				end = Winner(end, ((TableBody)groups[r]).dk._4);
			}
			end = Winner(end, fb.dk._4);
		}
		result[END] = end;

		for (int i = 0; i < 4; i++)
		{
			if (result[i].style == BorderStyle.none || result[i].style == BorderStyle.hidden)
			{
				result[i].width = 0;
			}
		}
		return result;
	}

	private static BorderCollapseState None()
	{
		BorderCollapseState none = new BorderCollapseState();
		none.width = 0;
		none.style = BorderStyle.none;
		return none;
	}

	private static void Clear(FlowObject2 node)
	{
		node.dk.cuj = None();
		node.dk._2 = None();
		node.dk._3 = None();
		node.dk._4 = None();
	}

	/// <summary>
	/// The border that wins of two; on a tie the first.
	/// </summary>
	private static BorderCollapseState Winner(BorderCollapseState a, BorderCollapseState b)
	{
		if (a.style == BorderStyle.hidden)
		{
			return a;
		}
		if (b.style == BorderStyle.hidden)
		{
			return b;
		}
		int widthA = a.style == BorderStyle.none ? 0 : a.width;
		int widthB = b.style == BorderStyle.none ? 0 : b.width;
		if (widthB > widthA)
		{
			return b;
		}
		if (widthA > widthB)
		{
			return a;
		}
		if (StyleRank(b.style) > StyleRank(a.style))
		{
			return b;
		}
		return a;
	}

	private static int StyleRank(BorderStyle style)
	{
		switch (style)
		{
			case BorderStyle.doubled:
				return 8;
			case BorderStyle.solid:
				return 7;
			case BorderStyle.dashed:
				return 6;
			case BorderStyle.dotted:
				return 5;
			case BorderStyle.ridge:
				return 4;
			case BorderStyle.outset:
				return 3;
			case BorderStyle.groove:
				return 2;
			case BorderStyle.inset:
				return 1;
		}
		return 0;
	}
}
