using System.IO;

/// <summary>
/// The form XObject of an SVG image.
/// </summary>
internal partial class SvgForm : PdfPage
{
	public SvgForm(SvgImage image)
	{
		al = new MemoryStream(image.GetContent());
	}
}
