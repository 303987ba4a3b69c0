/// <summary>
/// Visitor that collects markers only from table rows and cells, appending each marker on its own;
/// other objects and null marker lists are skipped.
/// </summary>
internal class TypedChildCollectingVisitor : AreaVisitor, IFlowVisitor
{
	private ObjectList collected = new ObjectList();

	public TypedChildCollectingVisitor(ObjectList collection)
	{
		this.collected = collection;
	}

	public void visit(FlowObject2 target)
	{
		if (target is TableRow || target is TableCell)
		{
			ObjectList markers = target.GetMarkers();
			if (markers != null)
			{
				foreach (ExtentTracker marker in markers)
				{
					this.collected.Append(marker);
				}
			}
		}
	}
}
