/// <summary>
/// Visits areas. The sub-interfaces are markers that change what an area passes on.
/// </summary>
internal partial interface AreaVisitor
{
	void visit(FlowObject2 target);
}

/// <summary>Marker: a visitor that does not descend into the children of composite blocks.</summary>
internal partial interface IFlowVisitor : AreaVisitor
{
}

/// <summary>Marker: a visitor that also visits the inline areas of lines.</summary>
internal partial interface ChildrenVisitor : AreaVisitor
{
}
