/// <summary>
/// Base for footnote layout strategies. MergeAdjacentBlocks joins the first two deferred blocks
/// when both are Blocks with the same instance id, which SplitBlock copies onto a split part; the
/// second absorbs the first through TryPrepend.
/// </summary>
internal abstract class FootnoteLayoutStrategy
{
	public abstract bool layout(FootnoteLayoutContext context);

	protected void MergeAdjacentBlocks(FootnoteLayoutContext context)
	{
		if (context.Deferred.Size() > 1)
		{
			FlowObject2 first = (FlowObject2)context.Deferred.Get(0);
			FlowObject2 second = (FlowObject2)context.Deferred.Get(1);
			if (first is Block && second is Block)
			{
				Block firstBlock = (Block)first;
				Block secondBlock = (Block)second;
				if (firstBlock.HasSameInstanceId(secondBlock))
				{
					context.Deferred.RemoveFirst();
					secondBlock.TryPrepend(firstBlock);
				}
			}
		}
	}
}
