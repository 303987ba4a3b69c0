/// <summary>
/// A drawable with a priority; the page writes drawables in priority order.
/// </summary>
internal abstract partial class DrawableBase : RenderBase
{
	private int priority;

	protected DrawableBase(int priority)
	{
		this.priority = priority;
	}

	public abstract void writeAsPDF(RenderContext rc, PdfGraphicsWriter pts);

	public int getPriority()
	{
		return priority;
	}
}
