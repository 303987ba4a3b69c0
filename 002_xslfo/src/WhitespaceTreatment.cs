/// <summary>
/// The white-space-treatment of a block.
/// </summary>
internal enum WhitespaceTreatment
{
	Ignore = 0,
	Preserve = 1,
	IgnoreIfBeforeLinefeed = 2,
	IgnoreIfAfterLinefeed = 3,
	IgnoreIfSurroundingLinefeed = 4
}
