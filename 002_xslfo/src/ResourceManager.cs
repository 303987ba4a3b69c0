/// <summary>
/// Supplies a document with its render context and with the destination of its finished pages.
/// </summary>
internal abstract partial class ResourceManager
{
	public abstract RenderContext createAppropriateRenderingContext(DocumentBase document);

	public abstract LogicalPageHandlerBase getDestination(RenderContext context);
}

/// <summary>
/// The PDF render context, and finished pages passed to the context's page tracker.
/// </summary>
internal partial class DefaultManager : ResourceManager
{
	public override RenderContext createAppropriateRenderingContext(DocumentBase document)
	{
		PdfPageWriter context = new PdfPageWriter(document);
		return context;
	}

	public override LogicalPageHandlerBase getDestination(RenderContext context)
	{
		return new LogicalPageHandler(context);
	}
}
