/// <summary>
/// A point in millipoints. A value type: assigning a point copies it.
/// </summary>
internal partial struct Point
{
	public int _1;
	public int _2;

	public int X { get { return _1; } set { _1 = value; } }
	public int Y { get { return _2; } set { _2 = value; } }
}
