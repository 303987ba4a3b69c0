/// <summary>
/// How a sequence takes its blocks from the flow.
/// </summary>
abstract partial class BlockSequence {
	public RenderContext GetRenderContext() {
		return context;
	}

	/// <summary>
	/// Takes the blocks of this sequence from the front of the flow: the first block, and for a
	/// column sequence the blocks after it up to a spanning block. A block cut at a forced page
	/// break leaves its rest at the front of the flow. Returns true when a forced page break ends
	/// the sequence, so the rest of the flow starts a new page.
	/// </summary>
	public new bool ApplyAncestorList(ObjectList flow) {
		if (flow.Size() == 0) {
			return false;
		}
		Block first = (Block)flow.RemoveFirst();
		if (TakeBlock(first, flow)) {
			return true;
		}
		if (includesAll) {
			return false;
		}
		while (flow.Size() > 0) {
			Block next = (Block)flow.First();
			if (next.IsSpanAll()) {
				return false;
			}
			if (StartsWithPageBreak(next)) {
				return true;
			}
			flow.RemoveFirst();
			if (TakeBlock(next, flow)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Adds the block, cut at its forced page breaks; true when a break ends the sequence after it.
	/// An empty rest (the break was at the very start of the block) is dropped.
	/// </summary>
	private bool TakeBlock(Block block, ObjectList flow) {
		Block rest = SplitAtPageBreaks(block);
		if (rest != null && !rest.isEmpty()) {
			flow.Prepend(rest);
			return true;
		}
		// break-after (137): page, odd-page or even-page
		return BreakTypeHelper.IsPageBreak(PageContext.GetPageBreakAfter(block));
	}

	/// <summary>
	/// A page break before the block itself or before its first descendant.
	/// </summary>
	private static bool StartsWithPageBreak(Block block) {
		for (Block current = block; current != null; ) {
			if (BreakTypeHelper.IsPageBreak(current.GetBreakAfterType())) {
				return true;
			}
			CompositeBlock composite = current as CompositeBlock;
			if (composite == null || composite.GetChildren() == null || composite.GetChildren().Size() == 0) {
				return false;
			}
			current = composite.GetChildren().First() as Block;
		}
		return false;
	}
}
