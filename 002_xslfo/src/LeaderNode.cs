/// <summary>
/// Text node that produces a Leader area linked back to this node.
/// </summary>
class LeaderNode : TextNode, FlowableNode, _102
{
    public InlineArea CreateArea(float fontSize, RenderContext rc)
    {
        Leader space = new Leader(fontSize, rc.dua());
        space._2((FlowObject2)this);
        return space;
    }

    public LeaderNode()
    {
    }
}
