/// <summary>
/// Looks for a forced page break inside a block: a descendant with a page break before or after.
/// The block the walk starts from does not count.
/// </summary>
internal partial class BreakVisitor : AreaVisitor
{
	private bool found;
	private FlowObject2 root;

	public BreakVisitor()
	{
	}

	public void visit(FlowObject2 target)
	{
		if (root == null)
		{
			root = target;
			return;
		}
		if (found || !(target is Block))
		{
			return;
		}
		Block block = (Block)target;
		if (block.IsPageBreakBefore() || BreakTypeHelper.IsPageBreak(block.GetBreakAfterType()))
		{
			found = true;
		}
	}

	public bool HasBreak()
	{
		return found;
	}
}
