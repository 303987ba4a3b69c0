/// <summary>
/// fo:table handler. The table goes into an enclosing fo:table-and-caption when it is the direct
/// child of one, else into the nearest container as any block does.
/// </summary>
internal partial class _111 : BlockElementHandler
{
	protected override Block makeBlock()
	{
		return new TableArea();
	}

	public override bool attachChildObjectToParent(LayoutContext context, Block block)
	{
		FlowObject2 parent = block.GetParent();
		if (parent is TableCaptionArea)
		{
			((TableCaptionArea)parent).SetTable((TableArea)block);
			return true;
		}
		return base.attachChildObjectToParent(context, block);
	}
}
