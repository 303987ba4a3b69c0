/// <summary>
/// The names PageLayout, StaticContent and the footnote strategies use for RegionArea members.
/// </summary>
internal partial class RegionArea
{
	/// <summary>
	/// the kind of region (start, end, before, after, body, footnote, separator)
	/// </summary>
	private AreaType bni;

	/// <summary>
	/// marks the region as used by the page master (SetLastInPage)
	/// </summary>
	public void _1(bool value)
	{
		SetLastInPage(value);
	}

	/// <summary>
	/// sets the region name (ReportUnknownAttribute)
	/// </summary>
	public void _1(string name)
	{
		ReportUnknownAttribute(name);
	}

	/// <summary>
	/// true when the page master defines this region (InheritPageSequenceValue)
	/// </summary>
	public bool _4()
	{
		return InheritPageSequenceValue();
	}

	public string doo()
	{
		return GetRegionName();
	}

	public string GetName()
	{
		return GetRegionName();
	}

	public void dor()
	{
		ComputeRegionBounds();
	}

	/// <summary>
	/// appends the blocks of a static content (ApplyAncestorList)
	/// </summary>
	public void AddBlocks(ObjectList blocks)
	{
		ApplyAncestorList(blocks);
	}

	/// <summary>
	/// The y of the lowest block edge laid out so far (the region top when it holds no block).
	/// Less the region bottom (area._6 - area.aq) it gives the room still free below the blocks.
	/// </summary>
	public int GetAvailableHeight()
	{
		return GetLowestBlockEdge();
	}
}

partial class MultiColumnRegion
{
	/// <summary>
	/// sets the column gap (ShouldKeepTogether)
	/// </summary>
	public void _1(int colGap)
	{
		ShouldKeepTogether(colGap);
	}
}
