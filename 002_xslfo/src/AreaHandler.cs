/// <summary>
/// Work done on a line set after layout (RenderContext.getHandler).
/// </summary>
internal abstract partial class AreaHandler
{
	public abstract void handle(RenderContext rc, LineBlockArea lineSet);
}

/// <summary>
/// Work done on a reference area after its layout (RenderContext.GetPageLayoutManager).
/// </summary>
internal abstract partial class PageLayoutManager
{
	public abstract void Apply(RenderContext rc, CompositeBlock block);
}
