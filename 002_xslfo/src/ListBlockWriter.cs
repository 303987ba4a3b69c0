/**
 * writes a list block and its items out to a page
 */
internal partial class ListBlockWriter : DestinationWriterBase, AreaWriter
{
	public void write(Page page, object obj)
	{
		ListBlock area = obj as ListBlock;
		if (area == null) return;

		WriteAttributes(page, (FlowObject2)area);

		PropertyWriter.WriteProperties(page, area, false);
		WriterRegistry.WriteChildren(page, area.IsPlacedInFlow());
	}
}
