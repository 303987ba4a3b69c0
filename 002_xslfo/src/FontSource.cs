/// <summary>
/// The metrics a PDF-side font wraps.
/// </summary>
internal partial interface FontSource : FontInfo
{
}
