/// <summary>
/// A value written as it is (small direct arrays and dictionaries).
/// </summary>
internal class RawEntry : IPdfEntry
{
	private string text;

	public RawEntry(string text)
	{
		this.text = text;
	}

	public override void writeAsPDF(RenderContext rc)
	{
		rc._1(text);
	}
}
