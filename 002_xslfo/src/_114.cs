/// <summary>
/// fo:table-header handler. The header becomes the header of the enclosing table.
/// </summary>
internal partial class _114 : BlockElementHandler
{
	protected override Block makeBlock()
	{
		return new TableHeader();
	}

	public override bool attachChildObjectToParent(LayoutContext context, Block block)
	{
		TableArea table = block.GetListSelfOrAncestor();
		if (table == null)
		{
			throw new torbera.exceptions.TORBERAException(context.ebb() + " Found a fo:table-header not contained in a fo:table");
		}
		table.SetHeader((TableHeader)block);
		return true;
	}

	public override void end(LayoutContext context)
	{
		_113.CloseImplicitRow(context);
		base.end(context);
	}
}
