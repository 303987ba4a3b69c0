/// <summary>
/// An empty inline area put in a line for end or center alignment; LineAdjuster sets its width.
/// </summary>
internal partial class _349 : InlineArea
{
	public _349(float fontSize, PageLayout page) : base(fontSize, page)
	{
	}
}
