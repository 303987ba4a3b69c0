/// <summary>
/// The fields of a border side (width in millipoints, style, colour) and the short names the
/// resolvers use.
/// </summary>
internal partial struct BorderCollapseState
{
	public int width;

	public BorderStyle style;

	public ColorValue color;

	public BorderStyle owner;

	public int cuc { get { return width; } set { width = value; } }

	public bool _1(TableRow row, bool warned)
	{
		return ApplySeparateRule(row, warned);
	}
}
