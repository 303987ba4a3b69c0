using System.IO;

internal partial class PdfPage
{
	/// <summary>
	/// The content stream of the page as a form, as it goes into the file.
	/// </summary>
	public void SetContent(byte[] bytes)
	{
		al = new MemoryStream(bytes);
	}
}
