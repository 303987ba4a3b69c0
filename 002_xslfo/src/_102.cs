/// <summary>
/// Marks a text node that takes no character data: FoTreeHandler drops the text found inside it.
/// </summary>
internal partial interface _102
{
}
