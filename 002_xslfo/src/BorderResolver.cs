/// <summary>
/// Resolves the borders of a table's rows and cells before layout. The render context supplies one
/// for each border model.
/// </summary>
internal abstract partial class BorderResolver
{
	protected RenderContext fa;

	protected TableArea fb;

	public abstract void init(RenderContext rc, TableArea table);

	public abstract void resolve();
}
