using xslfo.collections;

/// <summary>
/// fo:footnote: the citation, a ReplacedNode numbered in document order, added to the current
/// block and pushed; words read directly under it become ReplacedNodes with the same number.
/// </summary>
internal class _315 : FoNodeHandler
{
	private int footnoteCount = 0;

	public override void start(LayoutContext context, GenericMap attrs)
	{
		footnoteCount++;
		ReplacedNode citation = new ReplacedNode(footnoteCount);
		citation.InitializeFromAttributes(attrs, context);
		context.cyu._1(citation);
		context._1((FlowObject2)citation);
	}
}

/// <summary>
/// fo:footnote-body: a FootnoteBlock, given to the nearest enclosing composite block, which hands
/// its footnotes to the footnote region of the page it is laid out on.
/// </summary>
internal class _316 : BlockElementHandler
{
	protected override Block makeBlock()
	{
		return new FootnoteBlock();
	}

	public override bool attachChildObjectToParent(LayoutContext context, Block block)
	{
		for (FlowObject2 parent = block.GetParent(); parent != null; parent = parent.GetParent())
		{
			if (parent is CompositeBlock)
			{
				((CompositeBlock)parent).addFootnote((FootnoteBlock)block);
				return true;
			}
		}
		return false;
	}
}
