/// <summary>
/// The page rectangle of a PageLayout: its size (_1) and its top-left corner (area).
/// </summary>
internal partial class PageDimensions : FlowObject2
{
	/// <summary>
	/// a width (_1) and a height (_2)
	/// </summary>
	public partial class Size
	{
		public int _1;
		public int _2;
	}

	public Size _1 = new Size();
}

/// <summary>
/// The content rectangle of a page: the page less its margins, carrying the page master's
/// properties (writing mode, orientation).
/// </summary>
internal partial class ContentAreaBox : FlowObject2
{
}
