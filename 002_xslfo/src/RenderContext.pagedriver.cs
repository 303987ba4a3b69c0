/**
 * the page side of the render context: the page being laid out and the page tracker.
 */
internal partial class RenderContext {

	/** writes the finished pages (set by LogicalPageHandler) **/
	private PageTracker pageTracker;

	/**
	** the page being laid out, null between pages
	**/
	public PageLayout dua() {
		return dtt().GetCurrentPage();
	}

	public PageTracker dtr() {
		return this.pageTracker;
	}

	public void SetPageTracker(PageTracker tracker) {
		this.pageTracker = tracker;
	}
}
