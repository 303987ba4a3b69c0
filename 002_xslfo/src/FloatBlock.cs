/// <summary>
/// fo:float: a block placed beside the flow. ShouldKeepTogether records the y at which it is
/// placed, IsPlacedInFlow returns it.
/// </summary>
internal partial class FloatBlock : CompositeBlock
{
	private int top;

	public FloatBlock()
	{
	}

	public new void ShouldKeepTogether(int y)
	{
		top = y;
	}

	public new int IsPlacedInFlow()
	{
		return top;
	}

	public override string getBlockDescriptionForErrorMessages()
	{
		return "float";
	}
}
