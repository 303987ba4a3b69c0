/*
 * Creates an IndexPage at element start, fills its properties from the attributes and passes it to
 * the context.
 */
using xslfo.collections;
using xslfo.layoutengine;
using xslfo.layoutengine.context;

namespace xslfo.transform.fo
{
	internal class IndexPageHandler : FoNodeHandler
	{
		public override void start(LayoutContext context, xslfo.collections.GenericMap attrs)
		{
			IndexPage fo = new IndexPage();
			fo.InitializeFromAttributes(attrs, context);
			context._1(fo);
		}
	}
}
