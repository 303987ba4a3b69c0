/// <summary>
/// Page size and region placement of a page; the rest of the page is in PageLayout.cs.
/// </summary>
internal partial class PageLayout
{
	/// <summary>
	/// the page size: _1 width, _2 height
	/// </summary>
	public PageDimensions.Size _1 = new PageDimensions.Size();

	/// <summary>
	/// Places one side region on the page. The variant follows the page orientation: 1 for 0
	/// degrees, 2 for 90, 3 for 180 and 4 for 270. The body region is placed by InitializePage.
	/// </summary>
	public void PositionRegion(RegionArea region)
	{
		int variant = (AreaUtils._1(region.dk.cuh) / 90) % 4 + 1;
		if (region == startRegion)
		{
			switch (variant)
			{
				case 1: LayoutStartRegion1(); break;
				case 2: LayoutStartRegion2(); break;
				case 3: LayoutStartRegion3(); break;
				default: LayoutStartRegion4(); break;
			}
		}
		else if (region == endRegion)
		{
			switch (variant)
			{
				case 1: LayoutEndRegion1(); break;
				case 2: LayoutEndRegion2(); break;
				case 3: LayoutEndRegion3(); break;
				default: LayoutEndRegion4(); break;
			}
		}
		else if (region == beforeRegion)
		{
			switch (variant)
			{
				case 1: LayoutBeforeRegion1(); break;
				case 2: LayoutBeforeRegion2(); break;
				case 3: LayoutBeforeRegion3(); break;
				default: LayoutBeforeRegion4(); break;
			}
		}
		else if (region == afterRegion)
		{
			switch (variant)
			{
				case 1: LayoutAfterRegion1(); break;
				case 2: LayoutAfterRegion2(); break;
				case 3: LayoutAfterRegion3(); break;
				default: LayoutAfterRegion4(); break;
			}
		}
	}

	/// <summary>
	/// the logical page number
	/// </summary>
	public int dqk()
	{
		return GetLogicalPageNumber();
	}
}
