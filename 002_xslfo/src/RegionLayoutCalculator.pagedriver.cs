/// <summary>
/// The entry points of RegionLayoutCalculator: they load the geometry of one child into the
/// PageContext2 and place the child with the body of its orientation.
/// </summary>
internal partial class RegionLayoutCalculator
{
	/// <summary>
	/// Places child in parent: sets its x, y, content box and inline size. offset is the block
	/// progression depth already used in the parent; the space before must already be in
	/// child.area._10. The orientation is the one of the parent's frame. The last argument is
	/// not used.
	/// </summary>
	public static void _1(PageContext2 pc, Orientation orientation, FlowObject2 referenceArea, FlowObject2 parent, Block child, int offset, int n)
	{
		pc.car = referenceArea;
		pc.cau = parent;
		pc.cav = child;
		pc.caw = child.@get(101);
		pc.cas = child.ComputeBlockExtent();
		pc._2 = child.ComputeInlineExtent();
		pc._4 = offset;
		pc._7 = 0;
		pc._11 = child.GetTotalBeforeSpace();
		pc._12 = child.GetTotalEndSpace();
		pc._13 = child.GetSpaceBeforeTotal();
		pc._14 = child.GetTotalAfterSpace();
		switch (AreaUtils._1(orientation))
		{
			case 90:
				PositionForOrientation90(pc);
				break;
			case 180:
				PositionForOrientation180(pc);
				break;
			case 270:
				PositionForOrientation270(pc);
				break;
			default:
				PositionForOrientation0(pc);
				break;
		}
	}

	public static void PositionBlock(PageContext2 pc, Orientation orientation, FlowObject2 referenceArea, FlowObject2 parent, Block child, int offset, int n)
	{
		_1(pc, orientation, referenceArea, parent, child, offset, n);
	}

	public static void Calculate(PageContext2 pc, Orientation orientation, FlowObject2 referenceArea, FlowObject2 parent, Block child, int offset, int n)
	{
		_1(pc, orientation, referenceArea, parent, child, offset, n);
	}

	/// <summary>
	/// places a child in the normal flow (list items, list labels and bodies)
	/// </summary>
	public static void PlaceChild(PageContext2 pc, Orientation orientation, FlowObject2 referenceArea, FlowObject2 parent, Block child, int offset, int n)
	{
		_1(pc, orientation, referenceArea, parent, child, offset, n);
	}
}
