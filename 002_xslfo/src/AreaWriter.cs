/// <summary>
/// Writes one area to a PDF page.
/// </summary>
internal partial interface AreaWriter
{
	void write(Page page, object obj);
}
