using torbera.logging;
using xslfo.collections;

/// <summary>
/// fo:inline and fo:inline-container: a text node without text that carries the properties; the
/// words read while it is the current object copy them.
/// </summary>
internal class _685 : FoNodeHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		TextNode carrier = new TextNode();
		carrier.InitializeFromAttributes(attrs, context);
		context._1((FlowObject2)carrier);
	}
}

/// <summary>
/// fo:character: a text node holding the character, added to the current block.
/// </summary>
internal class _687 : FoNodeHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		TextNode node = new TextNode();
		node.InitializeFromAttributes(attrs, context);
		if (!node.HasSpecifiedProperty((short)121))
		{
			Logger.getLogger().warning(context.ebb() + " a fo:character does not have a character attribute");
		}
		else
		{
			node.SetText(node.get(121).getString());
		}
		context.cyu._1(node);
		context._1((FlowObject2)node);
	}
}

/// <summary>
/// fo:page-number: a placeholder that takes the number of the page it is laid out on.
/// </summary>
internal class _116 : FoNodeHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		TextNode p = new DynamicAreaFactory();
		p.InitializeFromAttributes(attrs, context);
		context.cyu._1(p);
		context._1((FlowObject2)p);
	}
}

/// <summary>
/// fo:begin-index-range: an empty inline (IndexRangeMarker) that marks where the range of its
/// index-key begins; its id is what the fo:end-index-range names.
/// </summary>
internal class _118 : FoNodeHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		IndexRangeMarker range = new IndexRangeMarker(true);
		range.InitializeFromAttributes(attrs, context);
		context.cyu._1(range);
		context._1(range);
	}
}

/// <summary>
/// fo:end-index-range: an empty inline (IndexRangeMarker) that ends the range whose
/// fo:begin-index-range has the id of its ref-id.
/// </summary>
internal class _119 : FoNodeHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		IndexRangeMarker range = new IndexRangeMarker(false);
		range.InitializeFromAttributes(attrs, context);
		context.cyu._1(range);
		context._1(range);
	}
}
