/// <summary>
/// Flow object whose SetLastInPage only records whether it has children, read back by
/// hasAnyChildren; accept visits itself.
/// </summary>
internal class Flow : FlowBase, IChildrenHolder, IFlowOwner, IAreaSource, IChildFlag
{
	private bool hasChildren;

	public new void SetLastInPage(bool value)
	{
		hasChildren = value;
	}

	public bool hasAnyChildren()
	{
		return hasChildren;
	}

	public void accept(AreaVisitor visitor)
	{
		visitor.visit(this);
	}
}
