/// <summary>
/// Places the blocks of a spanning sequence one below the other across the whole region.
/// </summary>
internal static partial class SequenceLayout
{
	/// <summary>
	/// Lays out the children of the sequence from its top down to the height limit. A block that
	/// does not fit is split; the part that fits stays, and the rest with every block after it
	/// goes to overflow. A block that cannot be split at the top of the region stays and
	/// overflows.
	/// </summary>
	public static void Place(PageContext2 context, ObjectList overflow, PageLayout page, RegionArea region, BlockSequence sequence, ObjectList children, int height, SpaceResolver spacing)
	{
		RenderContext rc = sequence.GetRenderContext();
		PageContext2 pc = context;
		if (pc == null)
		{
			pc = new PageContext2(rc, region.getFootnoteRegion());
			pc.Page = page;
		}
		int limit = height > 0 ? height : int.MaxValue;
		Orientation orientation = region.dk.cuh;
		ObjectList pending = new ObjectList(children);
		children.Clear();
		int used = 0;
		Block previous = null;
		// Only a sequence at the top of the region may force a block that does not fit.
		bool sequenceAtTop = region.area.an._2 - sequence.area._6 - sequence.area._10 <= 0;
		while (pending.Size() > 0)
		{
			Block block = (Block)pending.RemoveFirst();
			block.setParent(sequence);
			spacing.Resolve(previous, block);
			block.area._10 = spacing.Resolved;
			RegionLayoutCalculator._1(pc, orientation, region, sequence, block, used, 1);
			SpaceResolver childSpacing = spacing.Fork(block);
			block.positionChildBlocks(pc, region, block.ResetCachedMetrics(), block.IsOverflowClipped(), childSpacing);
			spacing.ApplySpaceAfter(rc, childSpacing, block);
			int extent = block.area._10 + block.area.aq;
			if (used + extent <= limit || block.isAbsolutelyPositioned())
			{
				children.Add(block);
				if (!block.isAbsolutelyPositioned())
				{
					used += extent + block.area._11;
					previous = block;
				}
				continue;
			}
			BreakContext breakContext = new BreakContext();
			breakContext.AvailableSpace = limit - used;
			breakContext.AtTopOfPage = used == 0 && sequenceAtTop;
			breakContext.FirstAttempt = true;
			breakContext.RenderContext = rc;
			Block part = block.SplitBlock(breakContext);
			if (part == null && used == 0 && sequenceAtTop)
			{
				breakContext = new BreakContext();
				breakContext.AvailableSpace = limit;
				breakContext.AtTopOfPage = true;
				breakContext.IgnoreKeeps = true;
				breakContext.RenderContext = rc;
				part = block.SplitBlock(breakContext);
				if (part == null)
				{
					children.Add(block);
					block = null;
				}
			}
			if (part != null)
			{
				part.setParent(sequence);
				children.Add(part);
			}
			if (block != null)
			{
				pending.Prepend(block);
			}
			break;
		}
		if (overflow != null)
		{
			overflow.AddRange(pending);
		}
	}
}
