/// <summary>
/// The names the handlers use for PdfDocument's methods.
/// </summary>
partial class PdfDocument
{
	/// <summary>
	/// a finished top-level block goes to layout
	/// </summary>
	public void _1(LayoutContext context, Block block)
	{
		ApplyPageSettings(context, block);
	}
}
