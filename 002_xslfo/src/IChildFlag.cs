/// <summary>
/// Marker interface of the flow objects (FlowObject2, Flow).
/// </summary>
internal partial interface IChildFlag
{
}
