/// <summary>
/// The kind of a break-before or break-after.
/// </summary>
internal enum BreakType
{
	Auto = 0,
	Column = 1,
	Page = 2,
	OddPage = 3,
	EvenPage = 4
}
