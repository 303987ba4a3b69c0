/// <summary>
/// Reference orientation of an area. The values are the degrees AreaUtils._1 returns.
/// </summary>
internal enum Orientation
{
	Rotate0 = 0,
	zn = 0,
	Rotate90 = 90,
	Rotate180 = 180,
	Rotate270 = 270
}
