using xslfo.collections;

/// <summary>
/// Receives the events of the XML pull loop (ContentBuilder.ProcessNode).
/// </summary>
internal partial interface ContentNode
{
	void startElement(LayoutContext context, string localname, GenericMap attrs);

	void endElement(LayoutContext context, string localname);

	void characters(LayoutContext context, string str);

	void endDocument();
}
