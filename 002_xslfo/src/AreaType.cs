/// <summary>
/// The kind of a region area.
/// </summary>
internal enum AreaType
{
	Start = 0,
	End = 1,
	Before = 2,
	After = 3,
	Body = 4,
	Footnote = 5,
	FootnoteSeparator = 6
}
