/// <summary>
/// Uses this area's SequenceState from the render context, optionally incrementing CurrentValue
/// before and after recording it as DisplayedValue.
/// </summary>
internal class PageNumberArea : NumberedArea
{

	public PageNumberArea(float fontSize, PageLayout page)
		: base(fontSize, page)
	{
	}

	public override void updateDynamicContent(RenderContext rc)
	{

		SequenceState parentListMeta = rc.GetSequenceState(this);
		if (null == parentListMeta)
		{
			return;
		}
		// Example: CurrentValue 3 with pre-increment shows 4, while with post-increment it shows 3
		// and leaves 4.
		if (parentListMeta.IsPreIncrement)
		{
			parentListMeta.CurrentValue++;
		}

		this.ShouldKeepTogether(parentListMeta.CurrentValue);
		parentListMeta.DisplayedValue = parentListMeta.CurrentValue;

		if (parentListMeta.IsPostIncrement)
		{
			parentListMeta.CurrentValue++;
		}
	}
}
