/// <summary>
/// Makes the stroked segments of leader rules.
/// </summary>
internal static partial class RuleLine
{
	public static LineShape Create(Point start, Point end, int thickness, int priority, ColorValue color)
	{
		return new LineShape(priority, start.X, start.Y, end.X, end.Y, thickness, color);
	}
}
