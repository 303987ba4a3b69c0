/// <summary>
/// Builds a Leader with rc.dua() and copies this node's properties onto it.
/// </summary>
class LeaderNode : TextNode, FlowableNode, _102
{
    public InlineArea make(float fontSize, RenderContext rc)
    {
        Leader space = new Leader(fontSize, rc.dua());
        space.AdoptProperties((FlowObject2)this);
        return space;
    }

    public LeaderNode()
    {
    }
}
