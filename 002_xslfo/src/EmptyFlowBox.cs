/// <summary>
/// Text node whose constructor sets nothing beyond the base TextNode.
/// </summary>
internal class EmptyFlowBox : TextNode
{
    public EmptyFlowBox()
    {
    }
}
