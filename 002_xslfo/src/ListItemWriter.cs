/**
 * writes a list item, its label and its body out to a page
 */
internal partial class ListItemWriter : DestinationWriterBase, AreaWriter
{
	public void write(Page page, object obj)
	{
		ListItem area = obj as ListItem;
		if (area == null) return;

		WriteAttributes(page, (FlowObject2)area);

		PropertyWriter.WriteProperties(page, area, false);

		ListItemLabelArea label = area.IsPlacedInFlow();
		if (label != null)
		{
			label.Render(page);
		}
		ListItemBodyArea body = area.GetAfterChild();
		if (body != null)
		{
			body.Render(page);
		}
	}
}
