/// <summary>
/// The linefeed-treatment of a block.
/// </summary>
internal enum LinefeedTreatment
{
	TreatAsSpace = 0,
	Ignore = 1,
	Preserve = 2
}
