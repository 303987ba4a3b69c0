/// <summary>
/// The context handed down while blocks are positioned in a region: the render context, the
/// footnote region of the page, and the scratch fields RegionLayoutCalculator fills for the block
/// being placed.
/// </summary>
internal partial class PageContext2
{
	public RenderContext _1;
	/// <summary>the footnote region of the body, or null</summary>
	public RegionArea footnoteRegion;
	/// <summary>the page being laid out</summary>
	public PageLayout Page;
	/// <summary>the controlling reference area</summary>
	public FlowObject2 car;
	/// <summary>the parent of the block being placed</summary>
	public FlowObject2 cau;
	/// <summary>the block being placed</summary>
	public Block cav;
	/// <summary>the inline-progression-dimension (width) of the block being placed</summary>
	public xslfo.properties.Property caw;
	/// <summary>start indent</summary>
	public int cas;
	/// <summary>end indent</summary>
	public int _2;
	/// <summary>offset in the block-progression direction (the depth used so far)</summary>
	public int _4;
	public int _5;
	public int _6;
	/// <summary>extra offset before the block</summary>
	public int _7;
	/// <summary>start and end border plus padding</summary>
	public int _11;
	public int _12;
	/// <summary>before and after border plus padding</summary>
	public int _13;
	public int _14;
	/// <summary>block-progression limit</summary>
	public int _15;
	/// <summary>overflow is discarded</summary>
	public bool cax;

	public PageContext2(RenderContext rc)
	{
		_1 = rc;
	}

	public PageContext2(RenderContext rc, RegionArea footnotes)
	{
		_1 = rc;
		footnoteRegion = footnotes;
	}

	public RenderContext RenderContext { get { return _1; } set { _1 = value; } }
	public RenderContext renderContext { get { return _1; } set { _1 = value; } }
}
