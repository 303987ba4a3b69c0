/// <summary>
/// The layout side of the render context: the line breaker and its helpers, and the numbering
/// state of dynamic inlines.
/// </summary>
internal partial class RenderContext {

	private LineBreakClassifier lineBreakClassifier = new LineBreakClassifier();
	private KerningContext kerningContext = new KerningContext();
	private BlockLayoutEngine layoutEngine = new BlockLayoutEngine();
	private SequenceState sequenceState;
	/// <summary>lines holding images are written like any other line</summary>
	private bool imageLayoutDisabled = true;

	/// <summary>
	/// A new, empty list for the line breaker to collect the words of a line set in.
	/// </summary>
	public ObjectList dva() {
		return new ObjectList();
	}

	public LineBreakClassifier duc() {
		return lineBreakClassifier;
	}

	public KerningContext dul() {
		return kerningContext;
	}

	public BlockLayoutEngine getLayoutEngine() {
		return layoutEngine;
	}

	/// <summary>
	/// No post-layout handler is registered for line sets.
	/// </summary>
	public AreaHandler getHandler(LineBlockArea lineSet) {
		return null;
	}

	/// <summary>
	/// No page layout manager is registered for reference areas.
	/// </summary>
	public PageLayoutManager GetPageLayoutManager(CompositeBlock block) {
		return null;
	}

	public bool IsImageLayoutDisabled() {
		return imageLayoutDisabled;
	}

	public void SetImageLayoutDisabled(bool value) {
		imageLayoutDisabled = value;
	}

	/// <summary>
	/// The numbering state that dynamic number inlines read, or null when none is set.
	/// </summary>
	public SequenceState GetSequenceState(FlowObject2 node) {
		if (node != null && node.HasSpecifiedProperty(271)) {
			return GetCounter(node);
		}
		return sequenceState;
	}

	public SequenceState _1(FlowObject2 node) {
		return GetSequenceState(node);
	}

	public void SetSequenceState(SequenceState state) {
		sequenceState = state;
	}
}
