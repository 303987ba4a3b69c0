/// <summary>
/// fo:table-body handler. The body is added to the enclosing table.
/// </summary>
internal partial class _113 : BlockElementHandler
{
	protected override Block makeBlock()
	{
		return new TableBody();
	}

	public override bool attachChildObjectToParent(LayoutContext context, Block block)
	{
		TableArea table = block.GetListSelfOrAncestor();
		if (table == null)
		{
			throw new torbera.exceptions.TORBERAException(context.ebb() + " Found a fo:table-body not contained in a fo:table");
		}
		table.AddBody((TableBody)block);
		return true;
	}
}
