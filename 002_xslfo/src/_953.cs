using xslfo.collections;

/// <summary>
/// fo:retrieve-table-marker handler. The marker records how many rows its header or footer had
/// when it was read; the rows of the retrieved marker are inserted there before each layout.
/// </summary>
internal partial class _953 : FoNodeHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		MarkerArea marker = new MarkerArea(ElementType.RetrieveTableMarker);
		marker.InitializeFromAttributes(attrs, context);
		TableHeaderOrFooter headerOrFooter = marker.GetRowSelfOrAncestor();
		if (headerOrFooter == null)
		{
			torbera.logging.Logger.getLogger().warning(context.ebb() + " Found a fo:retrieve-table-marker not contained in a fo:table-header or fo:table-footer");
		}
		else
		{
			marker.ShouldKeepTogether(headerOrFooter.GetRowCount());
			headerOrFooter.AddMarker(marker);
		}
		context._1((FlowObject2)marker);
	}
}
