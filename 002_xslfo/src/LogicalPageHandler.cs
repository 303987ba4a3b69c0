using torbera;
using torbera.logging;
using xslfo;

/**
 * Logical page handler that passes each logical page on to a page tracker
 * registered with the render context.
 */
class LogicalPageHandler : LogicalPageHandlerBase
{

	private PageTracker layoutContext;
	public LogicalPageHandler(RenderContext rc)
		: base(rc)
	{
		layoutContext = new PageTracker(rc);
		// Registering the tracker on the render context makes the one receiving pages here
		// reachable through it.
		rc.SetPageTracker(layoutContext);
	}

	public override void addLogicalPageImpl(PageLayout logicalPage)
	{
		layoutContext.AddLogicalPage(GetPooledInstance(),
			logicalPage);
	}
}
