/// <summary>
/// Absolute positioning of a block laid out in the flow.
/// </summary>
internal abstract partial class Block
{
	/// <summary>
	/// absolute-position="absolute" or "fixed": the block, laid out where the flow put it, is
	/// moved to its left and top offsets in the reference area that contains it
	/// </summary>
	public void PositionAbsolutely(PageContext2 pc, FlowObject2 referenceArea)
	{
		PositionRelativeTo(pc, referenceArea, referenceArea.area);
	}
}
