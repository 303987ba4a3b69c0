/*
 * An inline area that is never treated as white space and always reports that it must be rendered;
 * its writer comes unchanged from the base area.
 */
using Property = xslfo.properties.Property;
using xslfo.collections;
using xslfo.layoutengine;
using xslfo.layoutengine.context;
using xslfo.properties;

namespace xslfo.transform.fo
{
	/// <summary> Represents an inline containing the footnote body.</summary>
	internal class ReplacedBox : InlineArea, IPositionable
	{
		public ReplacedBox(float fs, PageLayout page) : base(fs, page)
		{
		}

		public override bool mustBeRendered()
		{
			return true;
		}

		public override AreaWriter getWriter()
		{
			return base.getWriter();
		}

		public override bool isWhiteSpace()
		{
			return false;
		}
	}
}
