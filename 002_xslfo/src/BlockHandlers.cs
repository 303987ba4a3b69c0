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
/// fo:float: a FloatBlock, attached to the block it stands in like any block; CompositeBlock
/// places it (PlaceFloat) and lays the content beside it out again (ApplyFloatIntrusions).
/// </summary>
internal class _117 : BlockElementHandler
{
	protected override Block makeBlock()
	{
		return new FloatBlock();
	}
}
