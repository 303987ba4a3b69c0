/// <summary>
/// Visitor that appends each visited non-null object's marker list to the list passed to its
/// constructor.
/// </summary>
internal class ChildCollectingVisitor : AreaVisitor
{
	private ObjectList collected = new ObjectList();

	public ChildCollectingVisitor(ObjectList collection)
	{
		this.collected = collection;
	}

	public void visit(FlowObject2 target)
	{
		if (target != null)
		{
			this.collected.Append(target.GetMarkers());
		}
	}
}
