/// <summary>
/// Empty marker interface; the page-number and page-count inlines implement it.
/// </summary>
internal interface IDynamicInline
{
}
