/// <summary>
/// Bidirectional character types of the Unicode bidi algorithm.
/// </summary>
internal enum _1203
{
	/// <summary>left-to-right</summary>
	cxv = 0,
	/// <summary>right-to-left</summary>
	cxw = 1,
	L = 0,
	R = 1,
	AL = 2,
	EN = 3,
	ES = 4,
	ET = 5,
	AN = 6,
	CS = 7,
	NSM = 8,
	BN = 9,
	B = 10,
	S = 11,
	WS = 12,
	ON = 13,
	LRE = 14,
	LRO = 15,
	RLE = 16,
	RLO = 17,
	PDF = 18
}
