/// <summary>
/// The column filler.
/// </summary>
partial class OverflowAwareSequence
{
	/// <summary>
	/// Fills the columns of the region with the blocks of the sequence, each column up to the
	/// height stored by ShouldKeepTogether. A block that does not fit is split; the part that fits
	/// stays, the rest starts the next column. When the last column is full, trailing blocks with
	/// keep-with-next move along, and everything left goes to overflowBlocks. Returns true when
	/// the page is full (a page break).
	/// </summary>
	public override bool formatAndSplit(PageContext2 pc, RegionArea region, int bpdLimit, bool discard, SpaceResolver spacing, ObjectList overflowBlocks, bool rearrangeForSmallerHeight)
	{
		columnCount = region.getColumnCount();
		if (columnCount < 1)
		{
			columnCount = 1;
		}
		MultiColumnRegion multi = region as MultiColumnRegion;
		if (multi == null)
		{
			columnCount = 1;
		}
		int limit = System.Math.Min(limitIndex, bpdLimit);
		// The depth of the sequence below the top of the region: only a sequence at the top may
		// force a block that does not fit.
		bool sequenceAtTop = region.area.an._2 - area._6 - area._10 <= 0;
		Orientation orientation = region.dk.cuh;
		RenderContext rc = pc._1;

		ObjectList pending = new ObjectList(children);
		children.Clear();
		ObjectList[] columns = new ObjectList[columnCount];
		Block[] lastBlocks = new Block[columnCount];
		for (int c = 0; c < columnCount; c++)
		{
			columns[c] = new ObjectList();
		}

		int column = 0;
		int used = 0;
		int deepest = 0;
		Block previous = null;
		bool pageBreak = false;
		FlowObject2 reference = SelectColumn(region, multi, column);

		while (pending.Size() > 0)
		{
			Block block = (Block)pending.RemoveFirst();
			// break-before="column" (GetColumnBreakAfter reads break-before, 138): the block starts
			// the next column, or the next page after the last column
			if (previous != null && block.GetColumnBreakAfter() == BreakType.Column)
			{
				if (column + 1 >= columnCount)
				{
					pending.Prepend(block);
					pageBreak = true;
					break;
				}
				column++;
				used = 0;
				previous = null;
				reference = SelectColumn(region, multi, column);
			}
			block.setParent(this);
			LayOut(pc, rc, orientation, reference, spacing, previous, block, used);
			int extent = block.area._10 + block.area.aq;
			if (used + extent <= limit || block.isAbsolutelyPositioned())
			{
				if (block.isAbsolutelyPositioned())
				{
					block.PositionAbsolutely(pc, region);
				}
				Place(block, column, columns);
				if (!block.isAbsolutelyPositioned())
				{
					used += extent + block.area._11;
					previous = block;
				}
				deepest = System.Math.Max(deepest, used);
				// break-after="column" (GetColumnBreakBefore reads break-after, 137)
				if (pending.Size() > 0 && block.GetColumnBreakBefore() == BreakType.Column)
				{
					if (column + 1 >= columnCount)
					{
						pageBreak = true;
						break;
					}
					column++;
					used = 0;
					previous = null;
					reference = SelectColumn(region, multi, column);
				}
				continue;
			}

			// The block does not fit: keep the part that does.
			BreakContext context = new BreakContext();
			context.AvailableSpace = limit - used;
			bool atTop = used == 0 && (column > 0 || sequenceAtTop);
			context.AtTopOfPage = atTop;
			context.FirstAttempt = true;
			context.RenderContext = rc;
			Block part = block.SplitBlock(context);
			if (part == null && atTop)
			{
				// Nothing fits at the top of an empty column: keeps are given up.
				BreakContext forced = new BreakContext();
				forced.AvailableSpace = limit;
				forced.AtTopOfPage = true;
				forced.IgnoreKeeps = true;
				forced.RenderContext = rc;
				part = block.SplitBlock(forced);
				if (part == null)
				{
					// It cannot be split either: it stays here and overflows the column.
					ReportOverflow(multi, block);
					ReportOverflowAmount(region, columnCount, block, extent);
					Place(block, column, columns);
					used += extent + block.area._11;
					deepest = System.Math.Max(deepest, used);
					block = null;
				}
			}
			if (part != null)
			{
				part.setParent(this);
				Place(part, column, columns);
				used += part.area._10 + part.area.aq + part.area._11;
				deepest = System.Math.Max(deepest, used);
			}
			if (block != null)
			{
				pending.Prepend(block);
			}

			// The column is full.
			if (column + 1 >= columnCount)
			{
				pageBreak = pending.Size() > 0;
				break;
			}
			column++;
			used = 0;
			previous = null;
			reference = SelectColumn(region, multi, column);
		}

		if (pageBreak)
		{
			ObjectList moved = new ObjectList();
			MoveTrailingKeeps(moved, columns, lastBlocks, column);
			foreach (Block block in moved)
			{
				children.Remove(block);
			}
			overflowBlocks.AddRange(moved);
			overflowBlocks.AddRange(pending);
		}

		area.aq = deepest;
		area.an._4 = deepest;
		return pageBreak;
	}

	private void Place(Block block, int column, ObjectList[] columns)
	{
		block.SetPageOffset(column);
		children.Add(block);
		columns[column].Add(block);
	}

	/// <summary>
	/// Positions a block at the given depth of the current column and lays out its content.
	/// </summary>
	private void LayOut(PageContext2 pc, RenderContext rc, Orientation orientation, FlowObject2 reference, SpaceResolver spacing, Block previous, Block block, int used)
	{
		spacing.Resolve(previous, block);
		block.area._10 = spacing.Resolved;
		RegionLayoutCalculator._1(pc, orientation, reference, this, block, used, 1);
		SpaceResolver childSpacing = spacing.Fork(block);
		block.positionChildBlocks(pc, reference, block.ResetCachedMetrics(), block.IsOverflowClipped(), childSpacing);
		spacing.ApplySpaceAfter(rc, childSpacing, block);
	}

	/// <summary>
	/// The reference area of a column: the region itself when it has one column, else its
	/// spill-over area moved to the column.
	/// </summary>
	private FlowObject2 SelectColumn(RegionArea region, MultiColumnRegion multi, int column)
	{
		if (multi == null || columnCount < 2)
		{
			return region;
		}
		RegionArea shadow = multi.GetSpilloverRegion(region);
		int inset = shadow.area.an._1 - shadow.area._5;
		shadow.area._5 = multi.GetColumnOffset(column);
		shadow.area.an._1 = shadow.area._5 + inset;
		shadow.area._6 = region.area._6;
		shadow.area.an._2 = region.area.an._2;
		shadow.area.an._4 = region.area.an._4;
		return shadow;
	}
}
