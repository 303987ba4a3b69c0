/// <summary>
/// An item added to a document through PdfDocument.AddFlowItem.
/// </summary>
internal partial class FlowItem
{
}
