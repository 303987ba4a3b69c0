/// <summary>
/// Marks a placement that draws an image XObject.
/// </summary>
internal partial interface _282
{
}
