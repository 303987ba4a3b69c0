/// <summary>
/// A list-item-label block whose isTextDestination answers false.
/// </summary>
internal class ListItemLabelArea : NonTextCompositeBlock
{
	public ListItemLabelArea()
	{
	}

	public override bool isTextDestination()
	{
		return false;
	}
}
