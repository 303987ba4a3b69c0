using System.Collections;

/// <summary>
/// Collects the drawables (rules, borders, backgrounds) an area produces for its page.
/// </summary>
internal partial class ContentAppender
{
	private ArrayList items = new ArrayList();

	public ContentAppender()
	{
	}

	public void Append(object drawable)
	{
		items.Add(drawable);
	}

	public IList GetItems()
	{
		return items;
	}
}
