/// <summary>
/// A RegionArea subtype that adds no members; its constructor only calls the base constructor.
/// </summary>
internal class SubRegionArea : RegionArea
{
	public SubRegionArea()
		: base()
	{
	}
}
