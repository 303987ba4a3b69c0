using torbera;
using torbera.exceptions;
using torbera.logging;
using xslfo.properties;

/// <summary>
/// A group of blocks laid out together. includesAll tells spanning sequences apart from column
/// ones.
/// </summary>
abstract class BlockSequence : Block, IBlockArea {
	protected ObjectList children = new ObjectList();
	protected int limitIndex;
	protected bool includesAll;
	protected RenderContext context;
	protected OverflowState overflowState;
	public abstract Block getLargestFirstBlockAfterFormatting();
	public abstract Block getLargestLastBlockAfterFormatting();
	public abstract bool formatAndSplit(PageContext2 pc, RegionArea region, int bpdLimit, bool discard, SpaceResolver childSpacing, ObjectList overflowBlocks, bool rearrangeForSmallerHeight);
	/// <summary>
	/// Only writes a debug dump of the sequence and its children's y positions to the log; it
	/// places nothing.
	/// </summary>
	public void IsPlacedInFlow() {
		string span = "all";
		if (!includesAll) {
			span = "none";
		}
		Logger logger = Logger.getLogger();
		object[] parts = new object[4];
		parts[0] = "DUMP: sra:";
		parts[1] = span;
		parts[2] = " count=";
		parts[3] = children.Size();
		logger.info(string.Concat(parts));
		foreach (Block block in children) {
			Logger blockLogger = Logger.getLogger();
			parts = new object[4];
			parts[0] = "sra.area.y ";
			parts[1] = area.Y;
			parts[2] = " block.area.y ";
			parts[3] = block.area.Y;
			blockLogger.info(string.Concat(parts));
		}
	}
	public bool IsAll() {
		return includesAll;
	}
	public Block GetFirstBlock() {
		if (children.Size() > 0) {
			return (Block)children.First();
		}
		return null;
	}
	/// <summary>
	/// Returns the last child, or null when the list is empty.
	/// </summary>
	public Block GetPageAncestor() {
		if (children.Size() > 0) {
			return (Block)children.Last();
		}
		return null;
	}
	/// <summary>
	/// Stores the height left that formatAndSplit places up to, or up to its own limit when smaller.
	/// </summary>
	public void ShouldKeepTogether(int index) {
		limitIndex = index;
	}
	public virtual bool rearrange() {
		return false;
	}
	public void SetOverflowState(OverflowState state) {
		overflowState = state;
	}
	/// <summary>
	/// Null blocks are dropped, so the list never holds a null entry.
	/// </summary>
	private void AddChild(Block block) {
		if (block != null) {
			children.Add(block);
		}
	}
	/// <summary>
	/// Splits a block at forced page breaks. The piece before the first break is added as a child,
	/// and the rest, which the caller puts back at the front of the flow, is returned.
	/// </summary>
	private Block SplitAtPageBreaks(Block block) {
		Block current = block;
		Block result = null;
		if (block.containsChildrenWithPageBreaks(true)) {
			BreakContext breakContext = new BreakContext();
			// Unbounded height means the split happens only at explicit breaks, never for lack of
			// room.
			breakContext.AvailableHeight = int.MaxValue;
			breakContext.Force = true;
			breakContext.Context = context;
			breakContext.SplitAtBreaks = true;
			Block remainder = block.SplitBlock(breakContext);
			if (remainder == null) {
				current = null;
				result = block;
			} else {
				current = remainder;
				result = block;
			}
		}
		if (current == null) {
			return result;
		}
		// Keeps splitting the piece until no break is left in it or the split returns or leaves
		// nothing; every split yields one more child.
		for (;; ) {
			BreakVisitor visitor = new BreakVisitor();
			current.accept(visitor);
			if (!visitor.HasBreak()) {
				AddChild(current);
				break;
			}
			BreakContext splitContext = new BreakContext();
			splitContext.AvailableHeight = int.MaxValue;
			splitContext.Force = true;
			splitContext.Context = context;
			splitContext.SplitAtBreaks = true;
			bool regionAfter = current.ComputeRegionAfter();
			Block rest = current.SplitBlock(splitContext);
			if (rest == null) {
				AddChild(current);
				break;
			}
			if (regionAfter) {
				rest.SetLaidOut(true);
			}
			AddChild(rest);
			// A piece cut again at the break it starts or ends with leaves an empty leftover,
			// which is no piece of its own.
			if (current.isEmpty()) {
				break;
			}
			current.SetLaidOut(true);
		}
		return result;
	}
	public override void performPostLayoutExpansionAndAlignment(RenderContext rc) {
	}
	protected override ObjectList getChildrenWhichWouldNeedToSplitForThisToSplit() {
		return null;
	}
	public void AttachTo(FlowObject2 parent) {
		foreach (FlowObject2 child in children) {
			child.setParent(parent);
		}
	}
	public ObjectList GetChildren() {
		return children;
	}
	/// <summary>
	/// Sets the space on the last child only; an empty sequence ignores the request.
	/// </summary>
	public override void setSpaceAfterOnLastChild(RenderContext rc, int requestedSpaceAfter) {
		if (children != null && children.Size() > 0) {
			Block last = (Block)children.Last();
			last.area.SpaceAfter = requestedSpaceAfter;
		}
	}

	// How a sequence takes its blocks from the flow.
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
	/// An empty rest (the block ended with a break-after, its own or its last child's) is dropped.
	/// </summary>
	private bool TakeBlock(Block block, ObjectList flow) {
		Block rest = SplitAtPageBreaks(block);
		if (rest != null) {
			if (!rest.isEmpty()) {
				flow.Prepend(rest);
			}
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
