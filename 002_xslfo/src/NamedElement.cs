/// <summary>
/// A named layout master (simple-page-master or page-sequence-master), the value type of the
/// document's page-master map.
/// </summary>
internal abstract partial class NamedElement : FlowObject2
{
	private string name;

	protected NamedElement(string name)
	{
		this.name = name;
	}

	public string GetName()
	{
		return name;
	}

	/// <summary>
	/// called each time a page sequence that uses this master starts
	/// </summary>
	public virtual void reset()
	{
	}
}
