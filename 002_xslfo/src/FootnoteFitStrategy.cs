/// <summary>
/// Succeeds only when the body's remaining height, available minus used, holds the footnote plus
/// separator heights; content already overrunning the body fails.
/// </summary>
internal class FootnoteFitStrategy : FootnoteLayoutStrategy
{
	public override bool layout(FootnoteLayoutContext context)
	{
		int used = context.Body.area.Y - context.Body.area.BlockSize;
		int available = context.Body.GetAvailableHeight();
		int remaining = available - used;
		if (remaining < 0)
		{
			return false;
		}
		if (remaining < context.FootnoteHeight + context.SeparatorHeight)
		{
			return false;
		}
		return true;
	}
}
