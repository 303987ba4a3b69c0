/// <summary>
/// A region of a simple-page-master (fo:region-body, -before, -after, -start, -end). Its
/// properties (column-count, column-gap, extent, precedence, region-name, margins) are read by
/// PageLayout.
/// </summary>
internal partial class PropertyNode : FlowObject2
{
	public PropertyNode()
	{
	}
}
