/// <summary>
/// Marks a placement that draws a form XObject.
/// </summary>
internal partial interface _284
{
}
