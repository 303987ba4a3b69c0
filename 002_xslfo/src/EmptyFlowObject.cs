/// <summary>
/// FlowObject2 subclass that adds no members of its own beyond a parameterless constructor.
/// </summary>
internal class EmptyFlowObject: FlowObject2
{
    public EmptyFlowObject() : base()
    { }
}
