/// <summary>
/// Orientation helpers. An orientation is upright at 0 and 180 degrees and rotated at 90 and 270.
/// </summary>
internal static partial class AreaUtils
{
	/// <summary>the orientation in degrees</summary>
	public static int _1(Orientation o)
	{
		return (int)o;
	}

	/// <summary>the two orientations have crossed axes</summary>
	public static bool _1(Orientation a, Orientation b)
	{
		return IsRotated(a) != IsRotated(b);
	}

	/// <summary>the two orientations share their axes</summary>
	public static bool _2(Orientation a, Orientation b)
	{
		return IsRotated(a) == IsRotated(b);
	}

	/// <summary>the orientation is rotated (90 or 270 degrees)</summary>
	public static bool _2(Orientation o)
	{
		return IsRotated(o);
	}

	/// <summary>the node's orientation is upright</summary>
	public static bool _2(FlowObject2 node)
	{
		return IsUpright(node.dk.cuh);
	}

	public static bool dvy(Orientation o)
	{
		return IsUpright(o);
	}

	public static bool IsUpright(Orientation o)
	{
		return o == Orientation.Rotate0 || o == Orientation.Rotate180;
	}

	public static bool IsRotated(Orientation o)
	{
		return o == Orientation.Rotate90 || o == Orientation.Rotate270;
	}

	public static bool IsTopToBottom(Orientation o)
	{
		return IsUpright(o);
	}

	public static bool IsHorizontal(Orientation o)
	{
		return IsUpright(o);
	}

	public static bool IsHorizontal(FlowObject2 node)
	{
		return IsUpright(node.dk.cuh);
	}

	/// <summary>blocks stack downward on the page</summary>
	public static bool IsVerticalFlow(FlowObject2 node)
	{
		return IsUpright(node.dk.cuh);
	}

	public static bool IsRightToLeft(FlowObject2 node)
	{
		return node.dk.cui;
	}

	public static bool HasSameOrientation(FlowObject2 a, FlowObject2 b)
	{
		return a.dk.cuh == b.dk.cuh;
	}

	/// <summary>the child's block extent and spaces run along the parent's block axis</summary>
	public static bool IncludesSpaces(FlowObject2 parent, FlowObject2 child)
	{
		return _2(parent.dk.cuh, child.dk.cuh);
	}

	/// <summary>the cell is crossed with its row, so the row height does not stretch it</summary>
	public static bool IsHeightLocked(FlowObject2 row, FlowObject2 cell)
	{
		return _1(row.dk.cuh, cell.dk.cuh);
	}
}
