/*
 * Consumes an element's whole subtree from the shared reader without processing it, then sets
 * context.cyy.
 */
using xslfo.collections;


	class SkipContentHandler : FoNodeHandler
	{
		override
		public void start(LayoutContext context, GenericMap attrs)
		{
			System.Xml.XmlReader reader = context.cyt;
            reader.ReadOuterXml();
			context.cyy = true;
		}
	}
