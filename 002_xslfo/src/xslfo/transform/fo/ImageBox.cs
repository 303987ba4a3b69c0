using xslfo.collections;
using xslfo.io;
using xslfo.layoutengine;
using xslfo.layoutengine.context;
using xslfo.properties;

namespace xslfo.transform.fo
{
	/// <summary> Represents the inline containing the footnote body and the line area on a page.</summary>
	internal class ImageBox : InlineArea, IPositionable
	{
		/// <summary>
		/// The footnote number fixed at construction; IsHidden returns it.
		/// </summary>
		private int footnoteNumber;
		
		public ImageBox(float fs, PageLayout page, int footnoteNumber) : base(fs, page)
		{
			this.footnoteNumber = footnoteNumber;
		}
		
		public override bool isWhiteSpace()
		{
			return false;
		}
		
		public int IsHidden()
		{
			return footnoteNumber;
		}
		
		/// <summary>
		/// Always rendered and never white space, whatever its content.
		/// </summary>
		public override bool mustBeRendered()
		{
			return true;
		}
		
		public override AreaWriter getWriter()
		{
			// A box with no characters gets its writer from WriterProvider instead of the base
			// class.
			if (GetCharCount() == 0)
			{
				return WriterProvider._1();
			}
			return base.getWriter();
		}
	}
}
