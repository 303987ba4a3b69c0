/// <summary>
/// The spacing of an inline area within its line: the space specified before and after it, the
/// space resolved against its neighbour, and its placement against the baseline.
/// </summary>
internal partial struct _734
{
	/// <summary>space-start / space-end, optimum</summary>
	public int _8;
	public int _9;
	/// <summary>the resolved space before the word</summary>
	public int _10;
	/// <summary>conditionality retain, before and after</summary>
	public bool bnp;
	public bool bnq;
	/// <summary>precedence, before and after</summary>
	public string bnr;
	public string bns;
	/// <summary>extra width drawn under decorations</summary>
	public int _2;
	public int _6;
	/// <summary>distance from the top (or side) of the line to the baseline</summary>
	public int baselineOffset;
	/// <summary>vertical-align shift from the baseline</summary>
	public int verticalOffset;
	public int startIndent;
	/// <summary>the word is placed in a rotated line</summary>
	public bool rotated;
	/// <summary>origin of the line, kept for destinations</summary>
	public int lineX;
	public int lineY;
	public bool hasLineOrigin;
	public int ip;

	public bool bno { get { return rotated; } set { rotated = value; } }
	public bool IsVertical { get { return rotated; } set { rotated = value; } }
}
