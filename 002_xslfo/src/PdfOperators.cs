/// <summary>
/// The operator tokens under the name the content-stream writers use (they are PdfOperatorSet's).
/// </summary>
internal abstract partial class PdfOperators : PdfOperatorSet
{
}
