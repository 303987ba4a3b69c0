/// <summary>
/// Moves whole trailing top-level blocks to the next page so the footnotes fit. A single block is
/// left to other strategies.
/// </summary>
internal class FootnoteOverflowStrategy : FootnoteLayoutStrategy
{
	public override bool layout(FootnoteLayoutContext context)
	{
		ObjectList blocks = context.Body.getTopLevelBlocks();
		if (blocks.Size() == 1)
		{
			return false;
		}
		int available = context.Body.area.BlockSize - context.FootnoteHeight - context.SeparatorHeight;
		int remaining = available;
		int placed = 0;
		int pending = 0;
		int pendingExtent = 0;
		// placed counts blocks that may end the page; pending counts blocks kept with the next
		// one, still waiting for a block that allows a break, and pendingExtent their extents.
		while (placed + pending < blocks.Size())
		{
			Block block = (Block)blocks[placed + pending];
			int extent = block.area.BlockSize + block.area.SpaceBefore + block.area.SpaceAfter;
			if (extent <= remaining)
			{
				bool canBreakAfter = false;
				// The first block may always end the page, whatever its keep.
				if (placed == 0)
				{
					canBreakAfter = true;
				}
				else if (!block.keepWithNextWithinPage())
				{
					canBreakAfter = true;
				}
				if (canBreakAfter)
				{
					placed++;
					placed += pending;
					pending = 0;
					pendingExtent = 0;
				}
				else
				{
					pending++;
					pendingExtent += extent;
				}
				remaining -= extent;
			}
			else
			{
				// Fails if not even the first block fits.
				if (placed == 0)
				{
					return false;
				}
				if (available > 0)
				{
					// Fails if the page would be left too empty; with 10000 remaining of 40000
					// available, 25% would be empty. The pending blocks move away too.
					float emptyPercentage = 100f * (remaining + pendingExtent) / available;
					if (emptyPercentage > xslfo.UserAgent.FootnoteMaxPercentageOfPageWhichCanBeEmpty)
					{
						return false;
					}
				}
				// Moves every block from index placed onward, including pending ones, to the front
				// of the deferred list, last block first, so their order is kept.
				for (int count = blocks.Size(), i = placed; i < count; i++)
				{
					Block moved = (Block)blocks.RemoveLast();
					context.Deferred.Prepend(moved);
				}
				return true;
			}
		}
		return false;
	}
}
