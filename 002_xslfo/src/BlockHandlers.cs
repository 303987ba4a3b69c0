/// <summary>
/// fo:block: a composite block, which is also the text destination of its content.
/// </summary>
internal class _109 : BlockElementHandler
{
	protected override Block makeBlock()
	{
		return new CompositeBlock();
	}
}

/// <summary>
/// fo:block-container: a reference area that holds blocks only.
/// </summary>
internal class _110 : BlockElementHandler
{
	protected override Block makeBlock()
	{
		return new ReferenceAreaBlock();
	}
}

/// <summary>
/// fo:float: the float is attached to its nearest flow by a FlowChildAttacher, so it is laid out
/// as a block of its own.
/// </summary>
internal class _117 : BlockElementHandler
{
	protected override Block makeBlock()
	{
		AttachableBlock block = new AttachableBlock();
		block.SetChildAttacher(new FlowChildAttacher());
		return block;
	}

	public override bool attachChildObjectToParent(LayoutContext context, Block block)
	{
		AttachableBlock attachable = (AttachableBlock)block;
		return attachable.GetChildAttacher().attachChildObjectToParent(context, attachable);
	}
}
