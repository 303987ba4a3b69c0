/// <summary>
/// Vertical alignment of an inline area within its line.
/// </summary>
internal enum _295
{
	Baseline = 0,
	BeforeEdge = 1,
	TextBeforeEdge = 2,
	AfterEdge = 3,
	TextAfterEdge = 4,
	Middle = 5
}
