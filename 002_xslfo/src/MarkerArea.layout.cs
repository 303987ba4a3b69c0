internal partial class MarkerArea
{
	/// <summary>the kind of element the record was made for</summary>
	public ElementType acw;
}
