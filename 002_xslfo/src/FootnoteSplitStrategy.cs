/// <summary>
/// Keeps top-level blocks while each extent, with space before and after, leaves more than zero
/// room after footnotes and separator. The first block that does not fit is split in the room left.
/// Its fitting part ends the page, and that block and all after it go to the front of the deferred
/// list in their order. Fails when the first block does not fit, the split fails, or all blocks
/// fit. Splitting the last block triggers MergeAdjacentBlocks.
/// </summary>
internal class FootnoteSplitStrategy : FootnoteLayoutStrategy
{
	public override bool layout(FootnoteLayoutContext context)
	{
		ObjectList blocks = context.Body.getTopLevelBlocks();
		int available = context.Body.area.BlockSize - context.FootnoteHeight - context.SeparatorHeight;
		int remaining = available;
		int index = 0;
		while (index < blocks.Size())
		{
			Block block = (Block)blocks[index];
			int extent = block.area.BlockSize + block.area.SpaceBefore + block.area.SpaceAfter;
			if (remaining - extent > 0)
			{
				remaining -= extent;
				index++;
			}
			else
			{
				if (index == 0)
				{
					return false;
				}
				BreakContext breakContext = new BreakContext();
				breakContext.AtTopOfPage = index == 0;
				breakContext.IgnoreKeeps = false;
				breakContext.AvailableSpace = remaining;
				breakContext.FinalPass = false;
				breakContext.RenderContext = context.RenderContext;
				Block fittingPart = block.SplitBlock(breakContext);
				bool lastBlock = false;
				if (fittingPart != null)
				{
					if (index + 1 == blocks.Size())
					{
						lastBlock = true;
					}
					for (int i = index, count = blocks.Size(); i < count; i++)
					{
						context.Deferred.Prepend(blocks.RemoveLast());
					}
					blocks.Truncate(index);
					blocks.Append(fittingPart);
				}
				else
				{
					return false;
				}
				if (lastBlock)
				{
					this.MergeAdjacentBlocks(context);
				}
				return true;
			}
		}
		return false;
	}
}
