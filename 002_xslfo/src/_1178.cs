/// <summary>
/// fo:table-row handler. The row is added to the enclosing body, header or footer; when the row
/// ends, the body updates its pending row spans, as TableCellHandler does for an implicit row.
/// </summary>
internal partial class _1178 : BlockElementHandler
{
	protected override Block makeBlock()
	{
		return new TableRow();
	}

	public override bool attachChildObjectToParent(LayoutContext context, Block block)
	{
		TableBody body = block.GetCellSelfOrAncestor();
		if (body == null)
		{
			throw new torbera.exceptions.TORBERAException(context.ebb() + " Found a fo:table-row not contained in a fo:table-body or fo:table-header or fo:table-footer");
		}
		body.AddRow((TableRow)block);
		return true;
	}

	protected override void preEnd(LayoutContext context, Block block)
	{
		TableBody body = block.GetParent() as TableBody;
		if (body != null)
		{
			body.IsPlacedInFlow();
		}
	}
}
