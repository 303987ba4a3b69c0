/// <summary>
/// Destination of finished pages: the page driver hands each laid-out PageLayout to
/// addLogicalPageImpl. ResourceManager.getDestination makes one per document.
/// </summary>
internal abstract partial class LogicalPageHandlerBase
{
	private RenderContext renderContext;

	protected LogicalPageHandlerBase(RenderContext rc)
	{
		renderContext = rc;
	}

	public abstract void addLogicalPageImpl(PageLayout logicalPage);

	/// <summary>
	/// the render context the pages are written with
	/// </summary>
	public RenderContext GetPooledInstance()
	{
		return renderContext;
	}
}
