/// <summary>
/// Writes a PositionedArea (a rule between two points or the edges of a box).
/// </summary>
internal partial class _883 : AreaWriter
{
	public void write(Page page, object obj)
	{
		throw new System.NotImplementedException();
	}
}
