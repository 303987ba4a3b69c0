/// <summary>
/// Common base for Flow and StaticContent, adding nothing to FlowObject2.
/// </summary>
internal abstract class FlowBase : FlowObject2
{
}
