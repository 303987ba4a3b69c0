/*
 * Handles a body holding exactly one top-level block. The block is split into the space left after
 * the footnotes and separator; the fitting part stays and the rest goes to the front of the
 * deferred list. When it cannot split, the footnotes move to the deferred footnotes instead. Both
 * outcomes return true; any other block count returns false.
 */
using torbera.logging;

internal class FootnoteSingleBlockStrategy : FootnoteLayoutStrategy
{
	public override bool layout(FootnoteLayoutContext context)
	{
		ObjectList blocks = context.Body.getTopLevelBlocks();
		if (blocks.Size() != 1)
		{
			return false;
		}
		int available = context.Body.area.BlockSize - context.FootnoteHeight - context.SeparatorHeight;
		Block block = (Block)blocks.First();
		BreakContext breakContext = new BreakContext();
		// At the top of the page, SplitBlock drops an oversized space before to 0 instead of
		// failing.
		breakContext.AtTopOfPage = true;
		breakContext.IgnoreKeeps = false;
		breakContext.AvailableSpace = available;
		breakContext.FinalPass = false;
		breakContext.RenderContext = context.RenderContext;
		Block fittingPart = block.SplitBlock(breakContext);
		if (fittingPart != null)
		{
			blocks.Clear();
			blocks.Append(fittingPart);
			context.Deferred.Prepend(block);
			this.MergeAdjacentBlocks(context);
			return true;
		}
		Logger.getLogger().info("cannot fit block (id=" + block.GetNodeNameValue() + ") and footnotes, cannot split block, moving footnotes to next page");
		FootnoteRegion region = context.Body.getFootnoteRegion();
		if (region != null)
		{
			ObjectList footnotes = region.getTopLevelBlocks();
			context.DeferredFootnotes.AddRange(footnotes);
			footnotes.Clear();
		}
		return true;
	}
}
