/// <summary>
/// Marks an inline area that is content of a line (a leader).
/// </summary>
internal partial interface IInlineContent
{
}
