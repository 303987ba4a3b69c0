/// <summary>
/// Absolute positioning of a block laid out in the flow.
/// </summary>
internal abstract partial class Block
{
	/// <summary>
	/// absolute-position="absolute" or "fixed": the block, laid out where the flow put it, is
	/// moved to its offsets in the reference area that contains it, or in the page when fixed
	/// </summary>
	public void PositionAbsolutely(PageContext2 pc, FlowObject2 referenceArea)
	{
		AreaBox container = referenceArea.area;
		if ("fixed".Equals(@get(3).getSpecified()))
		{
			// fixed: the page is the containing area
			container = new AreaBox();
			container.Width = pc.Page._1._1;
			container.Y = container.Height = pc.Page._1._2;
		}
		PositionRelativeTo(pc, referenceArea, container);
	}
}
