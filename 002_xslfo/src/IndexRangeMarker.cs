/// <summary>
/// fo:begin-index-range (begin) or fo:end-index-range in the line: an empty inline that records,
/// when the page it is on is written, the page where the range of its index-key begins or ends.
/// </summary>
internal partial class IndexRangeMarker : FixedTextNode, FlowableNode
{
	private bool begin;

	public IndexRangeMarker(bool begin)
	{
		this.begin = begin;
		SetText("");
	}

	public InlineArea make(float fontSize, RenderContext rc)
	{
		return new MarkerArea(fontSize, rc.dua(), this);
	}

	/// <summary>
	/// the empty area of the marker; writing it records the page
	/// </summary>
	private class MarkerArea : InlineArea, AreaWriter
	{
		private IndexRangeMarker marker;

		public MarkerArea(float fontSize, PageLayout page, IndexRangeMarker marker)
			: base(fontSize, page)
		{
			this.marker = marker;
		}

		public override bool isWhiteSpace()
		{
			return false;
		}

		public override AreaWriter getWriter()
		{
			return this;
		}

		public void write(Page page, object obj)
		{
			page.dtc().AddIndexRangePoint(marker, marker.begin, page.dte().GetLogicalPageNumber());
		}
	}
}
