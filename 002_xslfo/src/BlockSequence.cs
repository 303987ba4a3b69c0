using torbera;
using torbera.exceptions;
using torbera.logging;
using xslfo.properties;

/// <summary>
/// A group of blocks laid out together. includesAll tells spanning sequences apart from column
/// ones.
/// </summary>
abstract partial class BlockSequence : Block, IBlockArea {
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
	/// Stores the index that StackedBlockSequence later passes as the height limit when placing.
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
	/// Splits a block at forced page breaks. The first piece is returned, and the later pieces are
	/// added as children.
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
		// Keeps splitting the remainder until no break is left or the split returns nothing; every
		// split yields one more child.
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
			// An empty leftover is not marked laid out.
			if (!current.isEmpty()) {
				current.SetLaidOut(true);
			}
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
}
