/// <summary>
/// <para>8.10.2 Formatting XSL lists: fo:list-block</para>
/// </summary>
internal class SimpleBlockHandler : BlockElementHandler
{
	public SimpleBlockHandler()
	{
	}


	#region FOcontext implementation
	/// <summary>
	/// The handler builds a ListBlock for each element.
	/// </summary>
	protected override Block makeBlock(){
		return new ListBlock();
	}

	#endregion

}
