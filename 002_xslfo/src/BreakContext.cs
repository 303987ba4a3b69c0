/// <summary>
/// What a split at a page or column end may use: the room left, whether the block is at the top
/// of the page (so something must be taken), and whether keeps, widows and orphans are ignored.
/// The readable names are aliases of the same few fields.
/// </summary>
internal partial class BreakContext
{
	/// <summary>the room left</summary>
	public int bn;
	/// <summary>border and padding already used</summary>
	public int bo;
	/// <summary>at the top of the page: the fitting part must not be empty</summary>
	public bool _2;
	/// <summary>keeps, widows and orphans are ignored</summary>
	public bool _4;
	public RenderContext bm;
	/// <summary>split only at forced breaks</summary>
	public bool SplitAtBreaks;
	public bool FinalPass;
	public bool FirstAttempt;

	public BreakContext()
	{
	}

	public BreakContext(BreakContext other)
	{
		bn = other.bn;
		bo = other.bo;
		_2 = other._2;
		_4 = other._4;
		bm = other.bm;
		SplitAtBreaks = other.SplitAtBreaks;
		FinalPass = other.FinalPass;
		FirstAttempt = other.FirstAttempt;
	}

	public int AvailableSpace { get { return bn; } set { bn = value; } }
	public int AvailableHeight { get { return bn; } set { bn = value; } }
	public int available { get { return bn; } set { bn = value; } }
	public int availableDepth { get { return bn; } set { bn = value; } }
	public int availableHeight { get { return bn; } set { bn = value; } }
	public int Limit { get { return bn; } set { bn = value; } }

	public int BorderPaddingExtent { get { return bo; } set { bo = value; } }
	public int Consumed { get { return bo; } set { bo = value; } }
	public int reservedHeight { get { return bo; } set { bo = value; } }

	public bool AtTopOfPage { get { return _2; } set { _2 = value; } }
	public bool atTopOfPage { get { return _2; } set { _2 = value; } }
	public bool allowPartial { get { return _2; } set { _2 = value; } }
	public bool DiscardOverflow { get { return _2; } set { _2 = value; } }

	public bool IgnoreKeeps { get { return _4; } set { _4 = value; } }
	public bool clip { get { return _4; } set { _4 = value; } }
	public bool Force { get { return _4; } set { _4 = value; } }
	public bool ForceSplit { get { return _4; } set { _4 = value; } }
	public bool mustSplit { get { return _4; } set { _4 = value; } }

	public RenderContext RenderContext { get { return bm; } set { bm = value; } }
	public RenderContext renderContext { get { return bm; } set { bm = value; } }
	public RenderContext Context { get { return bm; } set { bm = value; } }
}
