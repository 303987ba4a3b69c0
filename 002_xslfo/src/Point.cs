/// <summary>
/// A point in millipoints.
/// </summary>
internal partial class Point
{
	public int _1;
	public int _2;

	public Point()
	{
	}

	public int X { get { return _1; } set { _1 = value; } }
	public int Y { get { return _2; } set { _2 = value; } }
}
