/// <summary>
/// Something placed on a page with a drawing priority (z-order).
/// </summary>
internal partial interface RenderBase
{
    int getPriority();
}
