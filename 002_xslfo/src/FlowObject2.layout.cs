/// <summary>
/// The layout side of FlowObject2: the traits and the orientation setters.
/// </summary>
internal partial class FlowObject2
{
	public Traits traits = default(Traits);

	public ref Traits dk { get { return ref traits; } }
	public ref Traits positioning { get { return ref traits; } }
	public ref Traits Position { get { return ref traits; } }
	public ref Traits position { get { return ref traits; } }

	public void ApplyOrientation(Orientation a)
	{
		SetLayoutContext(a);
	}

	public void SetOrientation(Orientation a)
	{
		SetLayoutContext(a);
	}

	public void _2(Orientation a)
	{
		SetLayoutContext(a);
	}

	/// <summary>
	/// absolute-position (id 3) is absolute or fixed: the area takes no space in the flow.
	/// </summary>
	public bool isAbsolutelyPositioned()
	{
		string value = @get(3).getSpecified();
		return "absolute".Equals(value) || "fixed".Equals(value);
	}
}
