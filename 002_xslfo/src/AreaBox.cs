/// <summary>
/// A rectangle in millipoints: _1 = x, _2 = y (the top; y decreases downward), _3 = width, _4 = height.
/// The readable names are the same four fields.
/// </summary>
internal partial struct Rect
{
	public int _1;
	public int _2;
	public int _3;
	public int _4;

	public int X { get { return _1; } set { _1 = value; } }
	public int x { get { return _1; } set { _1 = value; } }
	public int Y { get { return _2; } set { _2 = value; } }
	public int y { get { return _2; } set { _2 = value; } }
	public int Width { get { return _3; } set { _3 = value; } }
	public int width { get { return _3; } set { _3 = value; } }
	public int inlineSize { get { return _3; } set { _3 = value; } }
	public int Height { get { return _4; } set { _4 = value; } }
	public int height { get { return _4; } set { _4 = value; } }
	public int blockSize { get { return _4; } set { _4 = value; } }
	public int bottom { get { return _4; } set { _4 = value; } }
}

/// <summary>
/// The geometry of an area, in millipoints. A value type: getAreaRO() hands out a copy, and
/// AreaCopier copies it. The readable names are aliases of the short fields.
/// </summary>
internal partial struct AreaBox
{
	/// <summary>x of the outer box</summary>
	public int _5;
	/// <summary>y of the outer box (its top edge)</summary>
	public int _6;
	/// <summary>the offset point (the baseline origin); moves with ShiftArea</summary>
	public int _7;
	public int _8;
	/// <summary>start indent, used beside floats</summary>
	public int _9;
	/// <summary>resolved space-before</summary>
	public int _10;
	/// <summary>resolved space-after</summary>
	public int _11;
	/// <summary>outer inline-progression dimension</summary>
	public int ao;
	/// <summary>outer block-progression dimension</summary>
	public int aq;
	/// <summary>the content rectangle</summary>
	public Rect an;
	/// <summary>estimated depth</summary>
	public int ap;
	/// <summary>z-order</summary>
	public int at;
	/// <summary>the size is locked</summary>
	public bool ar;
	public AreaAdjustment Adjustment;
	public AreaPosition position;
	/// <summary>baseline shift of a leader</summary>
	public int Shift;
	public int lineHeight;
	public int ipOffset;
	/// <summary>the text shape type</summary>
	public int style;
	public int SourceLine;
	/// <summary>offset of an image inside its block</summary>
	public int offsetX;
	public int offsetY;

	public int X { get { return _5; } set { _5 = value; } }
	public int x { get { return _5; } set { _5 = value; } }
	public int X1 { get { return _5; } set { _5 = value; } }
	public int Y { get { return _6; } set { _6 = value; } }
	public int y { get { return _6; } set { _6 = value; } }
	public int Y1 { get { return _6; } set { _6 = value; } }
	public int maxExpansion { get { return _6; } set { _6 = value; } }
	public int X2 { get { return _7; } set { _7 = value; } }
	public int baselineX { get { return _7; } set { _7 = value; } }
	public int Y2 { get { return _8; } set { _8 = value; } }
	public int baselineY { get { return _8; } set { _8 = value; } }

	public int InlineSize { get { return ao; } set { ao = value; } }
	public int inlineSize { get { return ao; } set { ao = value; } }
	public int ipd { get { return ao; } set { ao = value; } }
	public int Width { get { return ao; } set { ao = value; } }
	public int width { get { return ao; } set { ao = value; } }
	public int extent { get { return ao; } set { ao = value; } }

	public int BlockSize { get { return aq; } set { aq = value; } }
	public int blockSize { get { return aq; } set { aq = value; } }
	public int bpd { get { return aq; } set { aq = value; } }
	public int Height { get { return aq; } set { aq = value; } }
	public int height { get { return aq; } set { aq = value; } }
	public int TotalHeight { get { return aq; } }
	public int contentHeight { get { return an._4; } set { an._4 = value; } }

	public int SpaceBefore { get { return _10; } set { _10 = value; } }
	public int spaceBefore { get { return _10; } set { _10 = value; } }
	public int beforeOffset { get { return _10; } set { _10 = value; } }
	public int SpaceAfter { get { return _11; } set { _11 = value; } }
	public int spaceAfter { get { return _11; } set { _11 = value; } }

	public int startIndent { get { return _9; } set { _9 = value; } }
	public int indent { get { return _9; } set { _9 = value; } }
	public int Offset { get { return _9; } set { _9 = value; } }

	public int estimatedDepth { get { return ap; } set { ap = value; } }
	public int EstimatedDepth { get { return ap; } set { ap = value; } }
	public int depth { get { return ap; } set { ap = value; } }

	public int groupId { get { return at; } set { at = value; } }
	public bool sizeFixed { get { return ar; } set { ar = value; } }

	public int _4()
	{
		return style;
	}
}

internal partial struct AreaAdjustment
{
	public int HeightIncrease;
}

internal partial struct AreaPosition
{
	public int bp;
	public int ip;
}
