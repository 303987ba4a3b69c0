/*
 * Fills the columns of a region with a sequence of blocks and reports blocks that overflow.
 * formatAndSplit moves the children into a pending list and lays each one out through LayOut at
 * the current column depth. A block that fits is kept with Place; otherwise it is split and the
 * rest continues in the next column. After the last column, trailing keep-with-next blocks and all
 * pending blocks go to the caller's overflow list. columnCount, set by formatAndSplit, sizes the
 * arrays of the getLargest methods, and SelectColumn gives the reference area of each column.
 */
using System;
using xslfo.properties;
using torbera.logging;

class OverflowAwareSequence : BlockSequence {
	/// <summary>
	/// Stays 0 until formatAndSplit runs. Before that, the getLargest methods build empty arrays
	/// and return null.
	/// </summary>
	private int columnCount;
	public OverflowAwareSequence(RenderContext rc) {
		context = rc;
	}
	/// <summary>
	/// Acts only when property 291 is specified as "true", and needs overflowState set through
	/// SetOverflowState. It marks the state overflowed and reported, then logs the node name
	/// ("unknown" if none) and, for a multi-column region, the column height and the page master
	/// name. Integer division logs a height of 50500 as 50.
	/// </summary>
	private void ReportOverflow(MultiColumnRegion region, Block block) {
		if ("true".Equals(block.GetSpecifiedValue(291))) {
			if (block.HasSpecifiedProperty(100) || block.HasSpecifiedProperty(97)) {
				overflowState.Overflowed = true;
			}
			overflowState.Overflowed = true;
			overflowState.Reported = true;
			string text = block.GetNodeNameValue();
			if (text == null) {
				text = "unknown";
			}
			Logger logger = Logger.getLogger();
			logger.info("ibex-warn-on-overflow: formatting object id='" + text + "'");
			if (region != null) {
				object[] parts = new object[5];
				parts[0] = "ibex-warn-on-overflow: containing region column height=";
				parts[1] = region.area.Height / 1000;
				parts[2] = "pts(";
				parts[3] = region.area.Height / 1000 * 0.035277776f;
				parts[4] = "cm)";
				logger.info(string.Concat(parts));
				logger.info("ibex-warn-on-overflow: name of containing region=" + region.GetName());
				FlowObject2 pageSequence = region.GetPageSequenceAncestor();
				if (pageSequence != null) {
					logger.info("ibex-warn-on-overflow: name of containing page master=" + pageSequence.get(186).getSpecified());
				}
			}
		}
	}
	/// <summary>
	/// The limit comes from property 100. Otherwise it comes from property 97, which for a
	/// ConditionalLength means its 282 component, or 283 when that is auto.
	/// </summary>
	private void ReportOverflowAmount(RegionArea region, int columns, Block block, int height) {
		int limit = 0;
		if (block.HasSpecifiedProperty(100)) {
			limit = block.get(100).getMps(region);
		} else if (block.HasSpecifiedProperty(97)) {
			Property property = block.get(97);
			Property effective = property;
			if (effective is ConditionalLength) {
				effective = property.get(282);
				if (effective.isAuto()) {
					effective = property.get(283);
				}
			}
			limit = effective.getMps(region);
		}
		// Example: a limit of 200000 over 2 columns becomes 400000, and a height of 450000 logs
		// (450000 - 400000) / 1000 = 50. A limit of 0 logs nothing.
		limit *= columns;
		if (limit > 0 && height > limit) {
			int overflow = (height - limit) / 1000;
			Logger logger = Logger.getLogger();
			object[] parts = new object[5];
			parts[0] = "ibex-warn-on-overflow: block has overflowed by ";
			parts[1] = overflow;
			parts[2] = "pts(";
			parts[3] = overflow * 0.035277776f;
			parts[4] = "cm)";
			logger.info(string.Concat(parts));
		}
	}
	/// <summary>
	/// When every block in the column keeps with next, or the column is empty, nothing moves.
	/// Otherwise trailing keep-with-next blocks are taken from the end into moved in their original
	/// order, and the first block without the keep goes into lastBlocks. Example: A, B(keep),
	/// C(keep) moves B and C and stores A.
	/// </summary>
	private void MoveTrailingKeeps(ObjectList moved, ObjectList[] columns, Block[] lastBlocks, int index) {
		bool allKeep = true;
		foreach (Block block in columns[index]) {
			KeepWithNext keepWithNext = block.getKeepWithNext();
			if (!keepWithNext.WithinPage && !keepWithNext.WithinColumn) {
				allKeep = false;
				break;
			}
		}
		if (!allKeep) {
			while (columns[index].Size() > 0) {
				Block last = (Block)columns[index].Last();
				KeepWithNext lastKeep = last.getKeepWithNext();
				if (lastKeep.WithinPage || lastKeep.WithinColumn) {
					moved.AddFirst(last);
					columns[index].RemoveLast();
				} else {
					lastBlocks[index] = last;
					return;
				}
			}
		}
	}
	/// <summary>
	/// Takes the first child for each column index that InheritPageSequenceValue returns, ignoring
	/// out-of-range indexes. Blocks whose property 84 has its 284 part set to "retain" come first:
	/// a single one is returned as it is, several go to FindLargestSpace, and with none all first
	/// blocks go there.
	/// </summary>
	public override Block getLargestFirstBlockAfterFormatting() {
		Block[] firsts = new Block[columnCount];
		foreach (Block block in children) {
			int column = block.InheritPageSequenceValue();
			if (column >= 0 && column < firsts.Length && firsts[column] == null) {
				firsts[column] = block;
			}
		}
		ObjectList retained = new ObjectList();
		int i;
		string specified;
		for (i = 0; i < firsts.Length; i++) {
			if (firsts[i] != null) {
				specified = firsts[i].get(84).get(284).getSpecified();
				if ("retain".Equals(specified)) {
					retained.Add(firsts[i]);
				}
			}
		}
		if (retained.Size() > 0) {
			if (retained.Size() == 1) {
				return (Block)retained.First();
			}
			return FindLargestSpace(retained);
		} else {
			return FindLargestSpace(firsts);
		}
	}
	/// <summary>
	/// Compares the optimum length from ApplyAfterBlock. Null entries are skipped, the strict
	/// comparison keeps the earlier block on a tie, and an all-null array gives null.
	/// </summary>
	private Block FindLargestSpace(Block[] blocks) {
		Block result = null;
		LengthTriplet largest = null;
		for (int i = 0; i < blocks.Length; i++) {
			if (blocks[i] != null) {
				SpaceSpec spec = new SpaceSpec();
				spec.ApplyAfterBlock(blocks[i]);
				if (largest == null) {
					largest = spec.GetLength();
					result = blocks[i];
				} else {
					LengthTriplet length = spec.GetLength();
					if (length.GetOptimum() > largest.GetOptimum()) {
						largest = length;
						result = blocks[i];
					}
				}
			}
		}
		return result;
	}
	private Block FindLargestSpace(ObjectList list) {
		Block[] blocks = new Block[list.Size()];
		int index = 0;
		foreach (Block block in list) {
			blocks[index++] = block;
		}
		return FindLargestSpace(blocks);
	}    public override Block getLargestLastBlockAfterFormatting() {
		// Later children overwrite earlier ones, which leaves the last child of each column. The
		// "retain" test then reads property 85 in place of 84.
		Block[] lasts = new Block[columnCount];
		{
			foreach (Block block in children) {
				int column = block.InheritPageSequenceValue();
				if (column >= 0 && column < lasts.Length) {
					lasts[column] = block;
				}
			}
		}
		ObjectList retained = new ObjectList();
		int i;
		string specified;
		for (i = 0; i < lasts.Length; i++) {
			if (lasts[i] != null) {
				specified = lasts[i].get(85).get(284).getSpecified();
				if ("retain".Equals(specified)) {
					retained.Add(lasts[i]);
				}
			}
		}
		if (retained.Size() > 0) {
			if (retained.Size() == 1) {
				return (Block)retained.First();
			}
			return FindLargestSpace(retained);
		} else {
			return FindLargestSpace(lasts);
		}
	}

	// The column filler.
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
		// ShouldKeepTogether must run first, or limitIndex is 0. Example: 500000 with a bpdLimit
		// of 400000 gives 400000.
		int limit = System.Math.Min(limitIndex, bpdLimit);
		// The depth of the sequence below the top of the region: only a sequence at the top may
		// force a block that does not fit.
		bool sequenceAtTop = region.area.an._2 - area._6 - area._10 <= 0;
		Orientation orientation = region.dk.cuh;
		RenderContext rc = pc._1;

		// Place rebuilds children, so afterwards it lists only the placed blocks, in placement
		// order.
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
				// Because of the previous check, a column break on the first block of a column is
				// ignored, so no column is left empty. On the last column the block goes back to
				// pending and ends the page.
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
			// LayOut must run before the fit test, because it sets area._10 from the resolved
			// space.
			LayOut(pc, rc, orientation, reference, spacing, previous, block, used);
			// The fit test leaves out area._11, but used still adds it. Example: used 30000, _10
			// 6000, aq 20000, _11 4000 and limit 60000: 56000 fits, and used becomes 60000.
			int extent = block.area._10 + block.area.aq;
			// Absolutely positioned blocks pass the test and change neither used nor previous.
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
			// The column counts as top only while it is empty and is either not the first column
			// or belongs to a sequence at the region top.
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
					// used may now exceed limit. block becomes null so it is not queued again.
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
			// The block goes back to the front of pending and is tried in the next column, even
			// when none of it fitted.
			if (block != null)
			{
				pending.Prepend(block);
			}

			// The column is full.
			if (column + 1 >= columnCount)
			{
				// A page break is reported only when blocks remain, so a block forced in with
				// nothing after it reports none.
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
			// Works on the current column. Moved blocks leave children and reach overflowBlocks
			// ahead of pending, in their original order.
			MoveTrailingKeeps(moved, columns, lastBlocks, column);
			foreach (Block block in moved)
			{
				children.Remove(block);
			}
			overflowBlocks.AddRange(moved);
			overflowBlocks.AddRange(pending);
		}

		// The sequence takes the depth of its deepest column: columns reaching 40000 and 55000
		// give 55000.
		area.aq = deepest;
		area.an._4 = deepest;
		return pageBreak;
	}

	/// <summary>
	/// Stores the column with SetPageOffset, and keeps children and the per-column lists in
	/// placement order.
	/// </summary>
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
		// Resolve must come before Fork, which reads Resolved and Pending. ApplySpaceAfter then
		// passes the children's trailing space to the block's last child or back into spacing for
		// the next block.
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
		// Keeps the inset between an._1 and _5. Example: _5 1000 and an._1 1500 give 500, so a
		// column offset of 90000 gives _5 90000 and an._1 90500.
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
