/// <summary>
/// Writes the borders and background of an area onto a page (before its content, so the content
/// is drawn over them).
/// </summary>
internal static partial class PropertyWriter
{
	/// <summary>
	/// backgroundOnly leaves the borders out (cells of a table with collapsed borders).
	/// </summary>
	public static void WriteProperties(Page page, FlowObject2 area, bool backgroundOnly)
	{
		IBorderedArea bordered = area as IBorderedArea;
		if (page == null || bordered == null)
		{
			return;
		}
		ContentAppender append = new ContentAppender();
		ObjectList images = new ObjectList();
		bordered.getBorders(page.GetRenderContext(), append, images, backgroundOnly);
		foreach (object item in append.GetItems())
		{
			IRenderable drawable = item as IRenderable;
			if (drawable != null)
			{
				page.AddDrawable(drawable);
			}
		}
	}

	public static void _1(Page page, FlowObject2 area, bool backgroundOnly)
	{
		WriteProperties(page, area, backgroundOnly);
	}
}
