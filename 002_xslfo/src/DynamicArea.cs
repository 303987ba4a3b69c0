/*
 * Walks up the parent chain to the enclosing PageLayout and passes its logical page number to
 * ShouldKeepTogether.
 */
using torbera.logging;


internal class DynamicArea : NumberedArea
{

	public DynamicArea(float fontSize, PageLayout page)
		: base(fontSize, page)
	{
	}

	public override void updateDynamicContent(RenderContext rc)
	{
		FlowObject2 parent = this;
		//Find the page
		while (parent != null && !(parent is PageLayout)) {
			parent = parent.GetParent();
		}
		// If no PageLayout ancestor exists, a warning is logged and nothing is passed.
		if (parent == null)
		{
			Logger.getLogger().warning("Cannot find parent page to get page number");
			return;
		}
		var page = (PageLayout)parent;
		this.ShouldKeepTogether(page.GetLogicalPageNumber());
	}
}
