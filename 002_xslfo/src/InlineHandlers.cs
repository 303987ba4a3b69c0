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
/// fo:begin-index-range: read for its properties only; the index pages come from the
/// citations recorded by key (see IndexItemHandler).
/// </summary>
internal class _118 : FoNodeHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		FlowObject2 range = new FlowObject2();
		range.InitializeFromAttributes(attrs, context);
		context._1(range);
	}
}

/// <summary>
/// fo:end-index-range: read for its properties only, as fo:begin-index-range.
/// </summary>
internal class _119 : FoNodeHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		FlowObject2 range = new FlowObject2();
		range.InitializeFromAttributes(attrs, context);
		context._1(range);
	}
}
