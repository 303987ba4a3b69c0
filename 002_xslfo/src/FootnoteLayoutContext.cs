/// <summary>
/// What the footnote strategies work on: the body region, the heights of the footnotes and of
/// the separator, and the lists that carry blocks and footnotes over to the next page.
/// </summary>
internal partial class FootnoteLayoutContext
{
	/// <summary>the body region</summary>
	public RegionArea _1;
	/// <summary>the height of the footnote separator</summary>
	public int _2;
	/// <summary>the layout manager of the body</summary>
	public ILayoutable abs;
	/// <summary>blocks deferred to the next page</summary>
	public ObjectList abt;
	/// <summary>the height of the footnotes</summary>
	public int abu;
	public RenderContext abv;
	/// <summary>footnotes deferred to the next page</summary>
	public ObjectList abw;

	public RegionArea Body { get { return _1; } set { _1 = value; } }
	public int FootnoteHeight { get { return abu; } set { abu = value; } }
	public int SeparatorHeight { get { return _2; } set { _2 = value; } }
	public ObjectList Deferred { get { return abt; } set { abt = value; } }
	public ObjectList DeferredFootnotes { get { return abw; } set { abw = value; } }
	public RenderContext RenderContext { get { return abv; } set { abv = value; } }
}
