using xslfo.collections;

/// <summary>
/// fo:root: the document is the root flow object; the root's attributes are applied to it so that
/// they are inherited, and it is pushed for the whole document.
/// </summary>
internal class _955 : FoNodeHandler
{
	/// <summary>
	/// the XSL-FO namespace
	/// </summary>
	public static readonly string _1 = "http://www.w3.org/1999/XSL/Format";

	public override void start(LayoutContext context, GenericMap attrs)
	{
		PdfDocument document = context.cyz;
		document.ApplyAttributes(context, attrs);
		context._1((FlowObject2)document);
	}
}
