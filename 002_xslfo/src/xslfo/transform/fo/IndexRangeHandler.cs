/*
 * Creates a ConditionalContainer at element start, fills its properties from the attributes and
 * passes it to the context; the base class handles the end.
 */
using xslfo.collections;
using xslfo.layoutengine;
using xslfo.layoutengine.context;
using GenericMap = xslfo.collections.GenericMap;

namespace xslfo.transform.fo
{
	internal class IndexRangeHandler : FoNodeHandler
	{
		public override void  start(LayoutContext context, xslfo.collections.GenericMap attrs)
		{
			ConditionalContainer fo = new ConditionalContainer();
			fo.InitializeFromAttributes(attrs, context);
			context._1(fo);
		}
	}
}
