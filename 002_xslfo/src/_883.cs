/// <summary>
/// Writes a PositionedArea (a rule between two points or the edges of a box).
/// </summary>
internal partial class _883 : AreaWriter
{
	public void write(Page page, object obj)
	{
		PositionedArea rule = (PositionedArea)obj;
		page.AddDrawable(new LineShape(rule.area.at, rule.Left, rule.Top, rule.Right, rule.Bottom, rule.Padding, rule.dk.cul));
	}
}
