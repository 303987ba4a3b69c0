/// <summary>
/// A list-item-body block whose isTextDestination answers false.
/// </summary>
internal class ListItemBodyArea : NonTextCompositeBlock
{
	public ListItemBodyArea()
	{
	}

	public override bool isTextDestination()
	{
		return false;
	}
}
