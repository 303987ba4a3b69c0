/// <summary>
/// The layout side of ObjectList.
/// </summary>
public partial class ObjectList
{
	/// <summary>
	/// Lets the visitor walk every item that is an area source, in order.
	/// </summary>
	internal void accept(AreaVisitor visitor)
	{
		foreach (object item in this)
		{
			if (item is IAreaSource)
			{
				((IAreaSource)item).accept(visitor);
			}
		}
	}
}
