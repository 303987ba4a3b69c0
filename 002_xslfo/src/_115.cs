/// <summary>
/// fo:table-footer handler. The footer becomes the footer of the enclosing table.
/// </summary>
internal partial class _115 : BlockElementHandler
{
	protected override Block makeBlock()
	{
		return new TableFooter();
	}

	public override bool attachChildObjectToParent(LayoutContext context, Block block)
	{
		TableArea table = block.GetListSelfOrAncestor();
		if (table == null)
		{
			throw new torbera.exceptions.TORBERAException(context.ebb() + " Found a fo:table-footer not contained in a fo:table");
		}
		table.SetFooter((TableFooter)block);
		return true;
	}

	public override void end(LayoutContext context)
	{
		_113.CloseImplicitRow(context);
		base.end(context);
	}
}
