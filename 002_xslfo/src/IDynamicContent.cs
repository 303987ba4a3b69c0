/// <summary>
/// Marker: an inline area whose text is filled in during layout (updateDynamicContent).
/// </summary>
internal partial interface IDynamicContent
{
}
