using xslfo.collections;

/// <summary>
/// The named counters of the custom-counter extension elements.
/// </summary>
internal partial class RenderContext {

	/** counters by counter-name **/
	private GenericMap counters = new GenericMap();

	/// <summary>
	/// The counter named by the node's counter-name, set to its counter-initial-value (0 when
	/// none) when first used or when the node gives one; the node's counter-pre-increment and
	/// counter-post-increment ("true") say when it counts.
	/// </summary>
	public SequenceState GetCounter(FlowObject2 node) {
		string name = node.@get(271).getString();
		SequenceState state = (SequenceState) counters[name];
		if (state == null || node.HasSpecifiedProperty(274)) {
			state = new SequenceState();
			int initial = 0;
			if (node.HasSpecifiedProperty(274)) {
				int.TryParse(node.@get(274).getString(), out initial);
			}
			state.CurrentValue = initial;
			counters[name] = state;
		}
		state.IsPreIncrement = "true".Equals(node.@get(273).getString());
		state.IsPostIncrement = "true".Equals(node.@get(272).getString());
		return state;
	}

	/** open index ranges: id of the fo:begin-index-range -> { index-key, first page } **/
	private GenericMap indexRanges = new GenericMap();

	/// <summary>
	/// A fo:begin-index-range (begin) or fo:end-index-range written on a page: the end gives its
	/// index-key a citation of the pages from the begin (its ref-id) to this page.
	/// </summary>
	public void AddIndexRangePoint(FlowObject2 marker, bool begin, int page) {
		if (begin) {
			string id = marker.@get(221).getSpecified();
			string key = marker.@get(222).getSpecified();
			if (!ConfigFlags.IsNullOrEmpty(id) && !ConfigFlags.IsNullOrEmpty(key)) {
				this.indexRanges[id] = new object[] { key, page };
			}
			return;
		}
		object[] range = (object[]) this.indexRanges[marker.@get(226).getSpecified()];
		if (range != null) {
			AddIndexCitation((string) range[0], new TextNode2((int) range[1], page));
		}
	}

	/** the areas whose text is made again before held pages are written: custom-counter-max and index items **/
	private ObjectList deferredAreas = new ObjectList();

	/** whether finished pages are held back: once a custom-counter-max has been laid out **/
	private bool holdingPages = false;

	/** the pages held back until the counters have their final values **/
	private ObjectList heldPages = new ObjectList();

	/// <summary>
	/// A custom-counter-max area has been laid out: its page, and the pages after it, are written
	/// only at the end of the document, when the counter has its final value.
	/// </summary>
	public void AddCounterMax(InlineArea area) {
		this.deferredAreas.Add(area);
		this.holdingPages = true;
	}

	/// <summary>
	/// An area whose text depends on pages written before it (an index item): made again before
	/// each held page is written.
	/// </summary>
	public void AddDeferredArea(InlineArea area) {
		this.deferredAreas.Add(area);
	}

	/// <summary>
	/// Holds the finished page back (true) while custom-counter-max areas wait for their value.
	/// </summary>
	public bool HoldPage(PageLayout page) {
		if (!this.holdingPages) {
			return false;
		}
		this.heldPages.Add(page);
		return true;
	}

	public bool IsHoldingPages() {
		return this.holdingPages;
	}

	/// <summary>
	/// The held pages; pages are no longer held after this.
	/// </summary>
	public ObjectList TakeHeldPages() {
		this.holdingPages = false;
		ObjectList pages = this.heldPages;
		this.heldPages = new ObjectList();
		return pages;
	}

	/// <summary>
	/// Makes the text of the deferred areas again: the final values of the counters, the pages
	/// cited so far.
	/// </summary>
	public void UpdateDeferredAreas() {
		foreach (InlineArea area in this.deferredAreas) {
			area.updateDynamicContent(this);
			area.calculateWidth(this, null);
		}
	}
}
