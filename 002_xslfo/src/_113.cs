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

	public override void end(LayoutContext context)
	{
		CloseImplicitRow(context);
		base.end(context);
	}

	/// <summary>
	/// A row made for cells placed directly in a body, header or footer stays open when its last
	/// cell has no ends-row. It is closed here, with its row spans, before the body itself.
	/// </summary>
	internal static void CloseImplicitRow(LayoutContext context)
	{
		TableRow row = context.eay() as TableRow;
		if (row == null)
		{
			return;
		}
		context._2();
		TableBody body = row.GetParent() as TableBody;
		if (body != null)
		{
			body.IsPlacedInFlow();
		}
	}
}
