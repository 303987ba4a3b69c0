/*
 * Handles the start of an fo:flow element. The current object must be a page sequence, only the
 * first flow in each sequence is used, and a non-blank flow-name is required. The new Flow becomes
 * the current object, and its name becomes the page state's current region.
 */
using torbera.exceptions;
using torbera.logging;
using xslfo.collections;

internal class FlowElementHandler : FoNodeHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		FlowObject2 current = context.GetCurrentObject();
		if (!(current is PageSequence))
		{
			throw new TORBERAException(context.GetLocation() + " Found a fo:flow element not inside a fo:page-sequence element");
		}
		PageSequence pageSequence = (PageSequence)current;
		if (pageSequence.GetFlowCount() > 0)
		{
			Logger.getLogger().warning("A page sequence with master-reference '" + pageSequence.@get(186).getString() + "' contains more than one fo:flow.  The XSL-FO standard requires that a fo:page-sequence contain exactly one fo:flow. All but the first one are ignored");
			// A second flow is skipped with a warning, not an error, so the document still lays
			// out.
			context.SkipElement();
			return;
		}
		pageSequence.IncrementFlowCount();
		string flowName = attrs.getString("flow-name");
		if (ConfigFlags.IsBlank(flowName))
		{
			throw new TORBERAException("fo:flow has no flow-name attribute ");
		}
		Flow flow = new Flow();
		flow.InitializeFromAttributes(attrs, context);
		// For each id below 292, a specified property that is not inherited is logged at info
		// level as not applicable, except id 182.
		for (short id = 0; id < 292; id++)
		{
			if (id != 182 && !PropertyRegistry.InheritedFlags[id] && flow.HasSpecifiedProperty(id))
			{
				Logger.getLogger().info("property " + PropertyRegistry.PropertyNames[id] + " is not applicable to a fo:flow");
			}
		}
		context.Push(flow);
		pageSequence.SetLastInPage(true);
		context.PageState.setCurrentRegionName(flowName);
	}
}
