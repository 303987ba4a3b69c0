/// <summary>
/// fo:simple-page-master: page size and margins (its own properties) and the five regions.
/// </summary>
internal partial class PageMaster : NamedElement
{
	/// <summary>
	/// slot 0 region-before, 1 region-after, 2 region-start, 3 region-end, 4 region-body (PageLayout
	/// names its variables after its own rotated naming)
	/// </summary>
	private PropertyNode[] regions = new PropertyNode[5];

	public PageMaster(string masterName) : base(masterName)
	{
	}

	public PropertyNode[] _1()
	{
		return regions;
	}

	/// <summary>
	/// sets the region of a slot (see _1)
	/// </summary>
	public void SetRegion(int slot, PropertyNode region)
	{
		regions[slot] = region;
	}

	public PropertyNode GetRegion(int slot)
	{
		return regions[slot];
	}
}
