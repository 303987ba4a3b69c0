/*
 * Keeps an ordered list of child areas, blocks and line sets, for a block that can receive text.
 * Text nodes collect in a pending LineArea until a block is added or FlushPendingText runs.
 * GetPageAncestor then groups runs of loose LineAreas into LineBlockAreas and sets
 * childrenNormalized, which the layout methods check first. positionChildBlocks stacks the
 * children along the block-progression direction with a running offset; when floats appear, it
 * joins line sets across them and trims and indents the content beside them. getAreaImpl cuts the
 * block at a page end into a new head of the same type, and footnotes are held in a separate list.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using torbera.fot;
using torbera.logging;

internal partial class CompositeBlock : Block, ContainerNode, ICompositeArea, ITextDestination, IAreaSource, BlockSequence2, IChildrenHolder, IContainerArea, ICloneable, IPositionable {
	/// <summary>
	/// Set by updateAfterAttributesSet: true unless property 119 is specified as exactly "false".
	/// </summary>
	private bool whitespaceCollapse;
	/// <summary>
	/// Node id of the first child passed to add, or 0 until then. isYourFirstChild compares against
	/// it; children added through AddNode or PrependBlock never set it.
	/// </summary>
	private long firstChildId;
	/// <summary>
	/// Collects text from append, prepend, addText and addLineFeed. FlushPendingText moves it into
	/// children only once it holds at least one text item, then sets it to null.
	/// </summary>
	private LineArea pendingLine;
	/// <summary>
	/// Created by the first addFootnote and holds each footnote once; it is kept apart from
	/// children, so footnotes are not laid out as children here.
	/// </summary>
	private ObjectList footnotes;
	/// <summary>
	/// True while children holds only Block and LineBlockArea nodes. AddNode clears it for any
	/// other node, such as a flushed LineArea, and GetPageAncestor sets it again after grouping.
	/// </summary>
	private bool childrenNormalized;
	private ObjectList children = new ObjectList();

	public CompositeBlock() {
	}

	/// <summary>
	/// A single line set is already in grouped form, so the block starts normalized.
	/// </summary>
	public CompositeBlock(LineBlockArea lineSet) {
		childrenNormalized = true;
		children.Add(lineSet);
		lineSet.setParent(this);
	}

	public override Object Clone() {
		// Grouping runs before the copy is taken, so the copy starts from normalized children.
		GetPageAncestor();
		CompositeBlock copy = (CompositeBlock)base.Clone();
		if (children != null) {
			copy.children = (ObjectList)children.Clone();
		}

		return copy;
	}

	public void append(TextNode inline) {
		// The pending line is created on first use, takes this block's properties and has this
		// block as its parent.
		if (pendingLine == null) {
			pendingLine = new LineArea();
			pendingLine.AdoptProperties(this);
			pendingLine.setParent(this);
		}

		FlowObject2 parent = inline.GetParent();
		// Only a text node with no parent yet is adopted; one that already has a parent keeps it.
		if (parent == null) {
			inline.setParent(this);
		}

		pendingLine.appendText(inline);
	}

	/// <summary>
	/// Same as append, but the text goes to the front of the pending line.
	/// </summary>
	public void prepend(TextNode inline) {
		if (pendingLine == null) {
			pendingLine = new LineArea();
			pendingLine.AdoptProperties(this);
			pendingLine.setParent(this);
		}

		FlowObject2 parent = inline.GetParent();
		if (parent == null) {
			inline.setParent(this);
		}

		pendingLine.prependText(inline);
	}

	public void addLineFeed(FlowObject2 parent, char ch) {
		// Under "preserve" for property 114, a newline becomes a LineBreakMarker and any other
		// character becomes a SoftHyphenMarker; any other setting yields a PageMasterChildElement.
		// The node takes its properties from parent, not from this block, and is then appended
		// like text.
		string treatment = @get(114).getString();
		TextNode ld = null;
		if ("preserve".Equals(treatment)) {
			if (ch == CharConstants.Newline) // newline
				ld = new LineBreakMarker();
			else
				ld = new SoftHyphenMarker();
		}
		else {
			ld = new PageMasterChildElement();
		}
		ld.AdoptProperties(parent);
		append(ld);
	}

	public void addText(TextNode inline, FlowObject2 parent) {
		inline.AdoptPropertiesNoOverride(parent);
		append(inline);
	}

	/// <summary>
	/// Returns the live child list, so a caller that changes it changes this block's children.
	/// </summary>
	public ObjectList IsPlacedInFlow() {
		return children;
	}

	protected override IList getChildrenForSplitting() {
		return children;
	}

	public void add(Block child) {
		// Only the first add records an id; later calls leave it as it is.
		if (firstChildId == 0) {
			firstChildId = child.GetNodeId();
		}
		// Flushing first keeps document order: text gathered before this child becomes a line
		// ahead of it.
		FlushPendingText();

		// Footnotes belong in the footnotes list through addFootnote; one passed here is logged
		// and dropped.
		if (child is FootnoteBlock) {
			Logger.getLogger().severe("child of composite block is footnote and should not be (1)");
			return;
		}

		if (child != null) {
			children.Add(child);
			child.SetLastInPage(true);
			child.setParent(this);
		}
	}

	protected void PrependBlock(Block block) {
		// Pending text is flushed to the end of the list, while the block goes to the front.
		FlushPendingText();
		if (block is FootnoteBlock) {
			Logger.getLogger().severe("child of composite block is footnote and should not be (2)");
			return;
		}

		if (block != null) {
			children.Insert(0, block);
			block.SetLastInPage(true);
			block.setParent(this);
		}
	}

	/// <summary>
	/// Puts a line set first, without flushing pending text and without the footnote check.
	/// </summary>
	private void PrependLineBlock(LineBlockArea lineBlock) {
		if (lineBlock != null) {
			children.Insert(0, lineBlock);
			lineBlock.setParent(this);
		}
	}

	public void AddNode(IAreaNode node) {
		if (node is FootnoteBlock) {
			Logger.getLogger().severe("child of composite block is footnote and should not be (3)");
			return;
		}

		if (node != null) {
			children.Add(node);
			node.setParent(this);
			// Blocks and line sets keep the grouped form. Anything else, such as the LineArea from
			// FlushPendingText, means GetPageAncestor must group again before layout.
			if (childrenNormalized && !(node is LineBlockArea) && !(node is Block)) {
				childrenNormalized = false;
			}
		}
	}

	/// <summary>
	/// Unlike AddNode, this leaves childrenNormalized unchanged; getAreaImpl and
	/// tearOffLastChildren use it to put a node back at the front.
	/// </summary>
	public void PrependNode(IAreaNode node) {
		if (node is FootnoteBlock) {
			Logger.getLogger().severe("child of composite block is footnote and should not be (3)");
			return;
		}

		if (node != null) {
			children.Insert(0, node);
			node.setParent(this);
		}
	}

	public void addFootnote(FootnoteBlock fnote) {
		if (fnote != null) {
			if (footnotes == null) {
				footnotes = new ObjectList();
			}
			// A footnote added twice is kept once.
			if (!footnotes.Contains(fnote)) {
				footnotes.Add(fnote);
			}
		}
	}

	public void FlushPendingText() {
		// An empty pending line is neither added nor discarded, so later text keeps going into it.
		if (pendingLine != null && pendingLine.getTextItemCount() > 0) {
			AddNode(pendingLine);
			pendingLine = null;
		}
	}

	// combines consecutive lines into line sets
	protected void GetPageAncestor() {
		if (childrenNormalized) {
			return;
		}
		FlushPendingText();
		ObjectList list = new ObjectList();

		LineBlockArea ls = null;
		// Drains children into a new list. Each run of consecutive LineAreas becomes one
		// LineBlockArea, parented like the first line of the run; for example, line, line, block,
		// line becomes a set of two lines, the block, then a set of one line. A set is kept only
		// when its own GetPageAncestor returns above zero.
		while (children.Size() > 0) {
			IAreaNode child = (IAreaNode)children.RemoveFirst();
			if (child is LineArea) {
				if (ls == null) {
					ls = new LineBlockArea(this);
					ls.setParent(((LineArea)child).GetParent());
					// The line set shares this block's groupId.
					ls.area.groupId = area.groupId;
				}
				ls.addCommittedLine((LineArea)child);
			}
			else {
				if (ls != null && ls.GetPageAncestor() > 0) {
					list.Add(ls);
					ls = null;
				}
				// Nodes that are neither LineArea, Block nor LineBlockArea are not carried into
				// the new list.
				if (child is Block || child is LineBlockArea) {
					list.Add(child);
				}
			}
		}

		if (ls != null && ls.GetPageAncestor() > 0) {
			list.Add(ls);
		}
		children = list;
		childrenNormalized = true;
	}

	private CompositeBlock CreateEmptyCopy() {
		// Reflection yields a copy of the runtime type, so NonTextCompositeBlock and
		// ReferenceAreaBlock split into their own types. GetConstructor(Type.EmptyTypes) finds
		// only a public parameterless constructor; without one this throws.
		Type type = GetType();
		ConstructorInfo constructor = type.GetConstructor(Type.EmptyTypes);
		if (constructor == null) {
			throw new Exception("public error type '" + type.Name + "' does not have a no-argument constructor");
		}
		object[] parameters = new object[0];
		CompositeBlock composite = (CompositeBlock)constructor.Invoke(parameters);
		return composite;
	}

	protected override bool widowsAndOrphansPreventSplit(int widows, int orphans) {
		// Widows and orphans can hold a block whole only when it has exactly one child. A single
		// line set asks hasOverflowLines, and a single composite child is asked the same
		// recursively; anything else allows the split.
		if (children.Size() == 1) {
			FlowObject2 only = (FlowObject2)children.First();
			if (only is LineBlockArea) {
				LineBlockArea ls = (LineBlockArea)only;
				return ls.hasOverflowLines(widows, orphans);
			}
			if (only is CompositeBlock) {
				CompositeBlock comp = (CompositeBlock)only;
				return comp.widowsAndOrphansPreventSplit(widows, orphans);
			}
		}
		return false;
	}

	public Block getLastChild() {
		if (children != null && children.Size() > 0) {
			// Groups first, so a trailing run of lines counts as a line set and yields null rather
			// than a LineArea.
			GetPageAncestor();
			// check that it is a block before returning
			IAreaNode last = (IAreaNode)children.Last();
			if (last is Block) {
				return (Block)last;
			}
			return null;
		}
		return null;
	}

	/// <summary>
	/// Does not group first. With block then set it returns that block; with set then set, or a
	/// single set, it returns null.
	/// </summary>
	public Block GetLastBlockChild() {
		if (children != null && children.Size() > 0) {
			// check that it is a block before returning
			IAreaNode last = (IAreaNode)children.Last();
			if (last is Block) {
				return (Block)last;
			}
			else if (last is LineBlockArea) {
				// if the last one is a line set, that means we need the one before
				int s = children.Size();
				if (s > 1) {
					int i = s - 2;
					FlowObject2 beforeLast = (FlowObject2)children.Get(i);
					if (beforeLast is Block) {
						return (Block)beforeLast;
					}
				}
			}
			return null;
		}
		return null;
	}

	/// <summary>
	/// Returns null when the first child is a line set, and does not group first.
	/// </summary>
	public Block getFirstChild() {
		if (children != null && children.Size() > 0) {
			IAreaNode first = (IAreaNode)children.First();
			if (first is Block) {
				return (Block)first;
			}
			return null;
		}
		return null;
	}

	/// <summary>
	/// Mirror of GetLastBlockChild at the front: a leading line set is skipped once, so set then
	/// block gives that block.
	/// </summary>
	public Block GetFirstBlockChild() {
		if (children != null && children.Size() > 0) {
			// check that it is a block before returning
			IAreaNode first = (IAreaNode)children.First();
			if (first is Block) {
				return (Block)first;
			}
			else if (first is LineBlockArea && children.Size() > 1) {
				IAreaNode second = (IAreaNode)children.Get(1);
				if (second is Block) {
					return (Block)second;
				}
			}
			return null;
		}
		return null;
	}
	
	public override void dumpPosition() {
		if (!childrenNormalized) {
			GetPageAncestor();
		}
		string s = @get(221).getSpecified();
		if (s.StartsWith("#")) {
			s = "";
		}
		else {
			s = " id-att=\"" + s + "\"";
		}
		long j = 0;
		if (GetParent() != null) {
			j = GetParent().GetNodeId();
		}
		// Children are dumped one Trace indent level deeper, and the level is restored afterwards.
		Trace.IndentLevel++;
		foreach (FlowObject2 child in children) {
			child.dumpPosition();
		}
		Trace.IndentLevel--;
	}

	protected bool IsInsideFootnoteArea() {
		// Climbs the parent chain and returns true at the first RegionArea ancestor, or false when
		// the chain ends without one.
		for (FlowObject2 parent = GetParent(); parent != null; parent = parent.GetParent()) {
			if (parent is RegionArea) {
				return true;
			}
		}
		return false;
	}
	
	public override bool containsChildrenWithPageBreaks(bool currentlyAtTopOfPage) {
		if (!childrenNormalized) {
			GetPageAncestor();
		}

		// Only Block children count. The first block is judged with currentlyAtTopOfPage as given
		// and each later one as not at the top; each block's own children are searched with the
		// same flag before moving on.
		foreach (FlowObject2 child in children) {
			if (child is Block) {
				Block block = (Block)child;
				BreakType propertyWithNestedSubproperties = block.GetBreakAfterType();
				bool breakPossibleBeforeHere = block.IsPageBreakBefore();
				// && binds before ||: a break-after (IsPageBreakBefore reads 137) counts even at the
				// top of the page, while a break-before (GetBreakAfterType reads 138) counts only
				// when not at the top.
				if(breakPossibleBeforeHere || BreakTypeHelper.IsPageBreak(propertyWithNestedSubproperties) && !currentlyAtTopOfPage) {
					return true;
				}
				else if(block.containsChildrenWithPageBreaks(currentlyAtTopOfPage)) {
					return true;
				}
				else {
					currentlyAtTopOfPage = false;   // after the first one for example its position isn't at the top
				}
			}
		}
		return false;
	}

	public override bool isTextDestination() {
		return true;
	}

	public virtual Block getLastChildForSpaceResolution() {
		return GetLastBlockChild();
	}

	public virtual Block getFirstChildForSpaceResolution() {
		return GetFirstBlockChild();
	}
	
	public override void calculateTraitsRecursively(RenderContext rc, Orientation orientationOfParent) {
		if (!childrenNormalized) {
			GetPageAncestor();
		}

		SetParentOrientation(orientationOfParent);
		foreach (IAreaNode child in children) {
			// For an IBlockArea, the parent's orientation is turned by ApplyRotation, and the
			// children get this block's resulting Position.orientation. Other blocks pass the
			// parent's orientation straight through.
			if (this is IBlockArea) {
				SetParentOrientation(ApplyRotation(orientationOfParent));
				child.calculateTraitsRecursively(rc, Position.orientation);
			}
			else {
				child.calculateTraitsRecursively(rc, orientationOfParent);
			}
		}
	}
	
	public override KeepWithNext getKeepWithNext() {
		KeepWithNext rs = base.getKeepWithNext();
		// A keep on this block itself wins. Otherwise a Block as the last child lends its keep,
		// marked fromChild; a trailing line set leaves this block's own value.
		if (rs.withinPage || rs.withinColumn) {
			return rs;
		}

		if (children != null && children.Size() > 0) {
			IAreaNode last = (IAreaNode)children.Last();
			if (last != null && last is Block) {
				Block lastBlock = last as Block;
				rs = lastBlock.getKeepWithNext();
				rs.fromChild = true;
			}
		}
		return rs;
	}
	
	/// <summary>
	/// Pending text that has not been flushed does not count; HasPendingText reports that.
	/// </summary>
	public override bool isEmpty() {
		return children == null || children.Size() == 0;
	}

	public bool HasPendingText() {
		if (pendingLine == null) {
			return false;
		}
		if (pendingLine.getTextItemCount() > 0) {
			return true;
		}
		return false;
	}

	public bool hasAnyChildren() {
		return !isEmpty();
	}

	/// <summary>
	/// Runs LayoutChildren once with spacing, and again with a clone when right-to-left. It then
	/// recalculates the size unless the size is locked, and reference areas that are right-to-left
	/// or whose dk.cuh is Rotate180 or Rotate270 run a third pass. For example, a right-to-left
	/// IBlockArea lays out three times, an upright-flow one turned 270 twice, and a right-to-left
	/// plain block twice.
	/// </summary>
	public override void positionChildBlocks(PageContext2 pc, FlowObject2 controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing) {
		bool isBody = this is IBlockArea;
		bool rtl = AreaUtils.IsRightToLeft(this);
		bool flipped = isBody && (dk.cuh == Orientation.Rotate180 || dk.cuh == Orientation.Rotate270);
		SpaceResolver spacingRtl = null;
		SpaceResolver spacingCopy = null;
		if (rtl || flipped) {
			// Clones are taken before the first pass because placing children changes the resolver
			// (ApplySpaceAfter, and Collapsible set to false), so each later pass starts from the
			// same spacing state.
			spacingRtl = (SpaceResolver)spacing.Clone();
			if (isBody) {
				spacingCopy = (SpaceResolver)spacing.Clone();
			}
		}

		LayoutChildren(pc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacing);
		if (rtl) {
			LayoutChildren(pc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacingRtl);
		}

		// Unless area.sizeFixed is set, the cast calls FlowObject2's RecalcIfUnlocked, not the
		// method of the same name in this class.
		if (!area.sizeFixed) {
			((FlowObject2)this).RecalcIfUnlocked(pc.renderContext);
		}

		// Reference areas lay out a third time after the size recalculation so children see the
		// final extent; so do those turned by 180 or 270, whose children stand from its far side.
		if (rtl || flipped) {
			if (isBody) {
				LayoutChildren(pc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacingCopy);
			}
		}
	}

	public int PlaceFloat(PageContext2 pc, FlowObject2 controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, FloatBlock curBlock, SpaceResolver spacing, int lastMaxSpaceBefore) {
		Block prev = null;

		// prev is always null, so the float's space-before is resolved as if nothing came before
		// it.
		spacing.Resolve(prev, curBlock);
		int spaceBefore = spacing.Resolved;
		curBlock.area.spaceBefore = spaceBefore;

		FlowObject2 refArea = controllingReferenceArea;
		// A reference area positions the float against itself; other blocks use the controlling
		// reference area.
		if (this is IBlockArea) {
			refArea = this;
		}
		RegionLayoutCalculator.PositionBlock(pc, Position.orientation, refArea, this, curBlock, lastMaxSpaceBefore, 1);
		SpaceResolver newSpacing = spacing.Fork(curBlock);

		curBlock.positionChildBlocks(pc, refArea, curBlock.ResetCachedMetrics(), curBlock.IsOverflowClipped(), newSpacing);
		spacing.ApplySpaceAfter(pc.renderContext, newSpacing, curBlock);
		if (!curBlock.isAbsolutelyPositioned()) {
			// Only space-before is added to the float's own size. For example, offset 100,
			// blockSize 40 and spaceBefore 10 give 150 with a limit of 200; with a limit of 120,
			// the overflow rules decide.
			int size = curBlock.area.blockSize;
			size += spaceBefore;
			if (lastMaxSpaceBefore + size <= blockProgressionDimensionLimit) {
				lastMaxSpaceBefore += size;
			}
			else {
				// Visible overflow counts the full size anyway; hidden overflow splits the float
				// to the room left and counts only the part returned by SplitBlock.
				if (discardOverflow == false) {
					Logger.getLogger().warning(curBlock.getBlockDescriptionForErrorMessages() + " at " + curBlock.GetLocationText() + " has overflowed height limit, content is visible ");
					lastMaxSpaceBefore += size;
				}
				else {
					Logger.getLogger().warning(curBlock.getBlockDescriptionForErrorMessages() + " at " + curBlock.GetLocationText() + " has overflowed height limit, content is hidden");
					BreakContext lc = new BreakContext();
					lc.available = blockProgressionDimensionLimit - lastMaxSpaceBefore;
					lc.allowPartial = true;
					lc.clip = true;
					lc.renderContext = pc.renderContext;
					Block retValBlock = curBlock.SplitBlock(lc);
					if (retValBlock != null) {
						((FlowObject2)retValBlock).RecalcIfUnlocked(pc.renderContext);
						lastMaxSpaceBefore += retValBlock.area.blockSize;
					}
				}
			}
		}
		return lastMaxSpaceBefore;
	}
	
	public void RecalcIfUnlocked(RenderContext rc) {
		// Runs the post-layout step on each child: blocks expand and align, and line sets lay out
		// their lines again. Other child kinds are skipped.
		foreach (FlowObject2 child in children) {
			if (child is Block) {
				Block block = (Block)child;
				block.performPostLayoutExpansionAndAlignment(rc);
			}
			else if (child is LineBlockArea) {
				LineBlockArea ls = (LineBlockArea)child;
				ls.dispatchLayout(rc);
			}
		}
	}
	
	public override void offsetChildren(int x, int y) {
		// Each child is shifted and then asked to shift its own children, so the move reaches
		// descendants as far as their offsetChildren passes it on.
		foreach (FlowObject2 child in children) {
			child.ShiftArea(x, y);
			child.offsetChildren(x, y);
		}
	}
	
	public override int getEstimatedDepth() {
		// The sum of the children's estimates is stored in area.estimatedDepth as well as
		// returned; with no children it is 0.
		area.estimatedDepth = 0;
		foreach (IAreaNode child in children) {
			area.estimatedDepth += child.getEstimatedDepth();
		}
		return area.estimatedDepth;
	}

	public Block tearOffLastChildren() {
		// Moves a tail of children into a new empty copy that has this block's instance id and
		// parent. The last child always moves, then each child before it moves while it keeps with
		// next within the page. For example, a, b (keeping), c leaves a here and returns b, c; if
		// every child keeps, all move and this block ends empty.
		if (children.Size() > 0) {
			CompositeBlock copy = CreateEmptyCopy();
			copy.AttachTo(this);
			copy.CopyInstanceId(this);
			copy.setParent(GetParent());
			while (children.Size() > 0) {
				if (copy.children.Size() == 0) {
					copy.AddNode((IAreaNode)children.RemoveLast());
				}
				else {
					IAreaNode test = (IAreaNode)children.Last();
					if (!test.keepWithNextWithinPage()) {
						break;
					}
					copy.PrependNode((IAreaNode)children.RemoveLast());
				}
			}
			return copy;
		}
		return null;
	}

	public bool allChildrenHaveKeepWithNext() {
		// An empty block gives true.
		foreach (FlowObject2 child in children) {
			if (!child.keepWithNextWithinPage()) {
				return false;
			}
		}
		return true;
	}

	public bool onlyOneChild() {
		return children.Size() == 1;
	}
	
	protected override ObjectList getChildrenWhichWouldNeedToSplitForThisToSplit() {
		// For splitting, only the first child is reported; null when there are none.
		if (children.Size() == 0) {
			return null;
		}

		ObjectList pass = new ObjectList();
		pass.Add(children.First());
		return pass;
	}

	public override void recalcOwnBPDAfterLockCheck(RenderContext rc) {
		// Starts from GetTotalBlockExtent and adds each in-flow child's block size with its
		// spaces. A child in another orientation adds its inlineSize instead, and absolutely
		// positioned children add nothing.
		int startminSpace = GetTotalBlockExtent();
		area.blockSize = startminSpace;

		int maxMinsAndCurs = 0; //max space that will be taken up by a single child, not adding spaces
		foreach (IAreaNode child in children) {
			if (child.isAbsolutelyPositioned())
				continue;

			// floats next to their elements were causing the height to increase, and increasing it so much that
			// it would move outside the height of its parent.
			if (child is FloatBlock) {
				// A float's reach is the total so far plus its size. It joins the total only when
				// FloatWidth is at least the content inline size; otherwise it only bounds the
				// result through maxMinsAndCurs, which each float overwrites, so the last float
				// sets that bound. For example, start 10, a child of 50+5+5 gives 70, a narrow
				// float of 100 reaches 170, a child of 20 gives 90, and the result is 170.
				FloatBlock curBlock = (FloatBlock)child;
				if (AreaUtils.HasSameOrientation(this, curBlock)) {
					maxMinsAndCurs = area.blockSize + (curBlock.area.blockSize + curBlock.area.spaceBefore + curBlock.area.spaceAfter);
					// a float that leaves no room beside it takes its height in the flow
					if (FloatWidth(curBlock) >= area.an.inlineSize) {
						area.blockSize = maxMinsAndCurs;
					}
				}
				else {
					// A float in another orientation offers its inlineSize as its reach and never
					// joins the total.
					maxMinsAndCurs = area.blockSize + curBlock.area.inlineSize;
				}
			}
			else if (child is Block) {
				Block curBlock = (Block)child;
				if (AreaUtils.HasSameOrientation(this, curBlock)) {
					area.blockSize += (curBlock.area.blockSize + curBlock.area.spaceBefore + curBlock.area.spaceAfter);
				}
				else {
					area.blockSize += curBlock.area.inlineSize;
				}
			}
			else if (child is LineBlockArea) {
				LineBlockArea curBlock = (LineBlockArea)child;
				area.blockSize += (curBlock.area.blockSize + curBlock.area.spaceBefore + curBlock.area.spaceAfter);
			}
		}

		area.blockSize = Math.Max(area.blockSize, maxMinsAndCurs);
		// After the minimum height is applied, the content height is the total less the starting
		// extent.
		base.ApplyMinimumBlockHeight(rc);
		area.an.blockSize = area.blockSize - startminSpace;
	}

	public override void performPostLayoutExpansionAndAlignment(RenderContext rc) {
		// Reference areas first let the render context's page layout manager act on them, when
		// there is one. Display-align then shifts the children, and finally each child runs its
		// own post-layout step.
		if (this is IBlockArea) {
			PageLayoutManager pageLM = rc.GetPageLayoutManager(this);
			if (pageLM != null) {
				pageLM.Apply(rc, this);
			}
		}

		AlignContent();
		RecalcIfUnlocked(rc);
	}

	public override bool canContainCharacterData() {
		return true;
	}
	
	public bool isYourFirstChild(Block child) {
		// Only the child recorded by the first add matches; a null child is never first.
		if (child == null) {
			return false;
		}
		return child.GetNodeId() == firstChildId;
	}

	public override void setSpaceAfterOnLastChild(RenderContext rc, int requestedSpaceAfter) {
		// With no children nothing happens. The last child may be a line set as well as a block,
		// and the change is followed by FlowObject2's RecalcIfUnlocked through the cast.
		if (children == null || children.Size() < 1) {
			return;
		}

		FlowObject2 last = (FlowObject2)children.Last();
		last.area.spaceAfter = requestedSpaceAfter;
		((FlowObject2)this).RecalcIfUnlocked(rc);
	}

	public override void getLengthOfLongestLineForTableAutoFormat(LineLengthStats mc) {
		// Each child reports, in order, into the shared stats object.
		if (children == null || children.Size() < 1) {
			return;
		}
		foreach (IAreaNode child in children) {
			child.getLengthOfLongestLineForTableAutoFormat(mc);
		}
	}

	public void clearFootnotes() {
		if (footnotes != null) {
			footnotes.Clear();
		}
	}

	public void getFootnotes(PageContext2 pc) {
		// Each held footnote is added to the page's footnote region. The list is left as is;
		// clearFootnotes is what empties it.
		if (pc == null || pc.footnoteRegion == null || footnotes == null) {
			return;
		}
		foreach (FootnoteBlock footnote in footnotes) {
			((RegionArea)pc.footnoteRegion).AddBlock(footnote);
		}
	}

    public override void getNestedFootnotes(ObjectList here) {
		// This block's footnotes come first, then those of Block children depth first; line sets
		// are not asked.
		if (footnotes != null) {
			here.AddRange(footnotes);
		}

		if (children != null) {
			foreach (IAreaNode child in children) {
				if (child is Block) {
					Block block = (Block)child;
					block.getNestedFootnotes(here);
				}
			}
		}
	}

    public override void getNestedFootnoteAnchorIds(ObjectList here) {
		// Anchor ids come from Block children and line sets; this block's own footnotes list is
		// not used here.
		if (children != null) {
			foreach (IAreaNode child in children) {
				if (child is Block) {
					Block block = (Block)child;
					block.getNestedFootnoteAnchorIds(here);
				}
				else if (child is LineBlockArea) {
					LineBlockArea ls = (LineBlockArea)child;
					ls.ApplyAncestorList(here);
				}
			}
		}
	}
	
	public WhitespaceTreatment getWhitespaceTreatment() {
		return whitespaceTreatment;
	}

	public LinefeedTreatment getLinefeedTreatment() {
		return linefeedTreatment;
	}

	public override void updateAfterAttributesSet() {
		// Any value not matched leaves the defaults: TreatAsSpace, IgnoreIfSurroundingLinefeed and
		// collapsing on. treat-as-zero-width-space logs a warning and keeps TreatAsSpace.
		linefeedTreatment = LinefeedTreatment.TreatAsSpace;
		string lft = @get(114).getSpecified();
		if ("ignore".Equals(lft)) {
			linefeedTreatment = LinefeedTreatment.Ignore;
		}
		else if ("preserve".Equals(lft)) {
			linefeedTreatment = LinefeedTreatment.Preserve;
		}
		else if ("treat-as-zero-width-space".Equals(lft)) {
			torbera.logging.Logger.getLogger().warning("treat-as-zero-width-space is not supported");
		}

		whitespaceTreatment = WhitespaceTreatment.IgnoreIfSurroundingLinefeed;
		string wst = @get(115).getSpecified();
		if ("ignore".Equals(wst)) {
			whitespaceTreatment = WhitespaceTreatment.Ignore;
		}
		else if ("preserve".Equals(wst)) {
			whitespaceTreatment = WhitespaceTreatment.Preserve;
		}
		else if ("ignore-if-before-linefeed".Equals(wst)) {
			whitespaceTreatment = WhitespaceTreatment.IgnoreIfBeforeLinefeed;
		}
		else if ("ignore-if-after-linefeed".Equals(wst)) {
			whitespaceTreatment = WhitespaceTreatment.IgnoreIfAfterLinefeed;
		}

		whitespaceCollapse = true;
		string wsc = @get(119).getSpecified();
		if ("false".Equals(wsc)) {
			whitespaceCollapse = false;
		}
	}

	public bool getWhitespaceCollapse() {
		return whitespaceCollapse;
	}
	
	public virtual AreaWriter getWriter() {
		return ContainerWriter.Instance();
	}

	public override int getImpliedIPDOfChildren() {
		// Widest implied inline size among the children, or 0 with none.
		int impliedIPD = 0;
		if (children != null) {
			foreach (IAreaNode child in children) {
				impliedIPD = Math.Max(impliedIPD, child.getImpliedIPD());
			}
		}
		return impliedIPD;
	}

	private void LayoutChildren(PageContext2 pc, FlowObject2 controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing) {
		if (!childrenNormalized) {
			GetPageAncestor();
		}

		// The float passes run only when placement found a float, and in this order. Sealed empty
		// line sets go first, so that an empty one does not sit between a float and the line set
		// it splits. Then line sets split by a float are joined, then the content beside each
		// float is trimmed and indented.
		bool split = PlaceChildrenAndDetectFloats(pc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacing);
		if (split) {
			RemoveEmptyLineBlocks();
			MergeLineBlocksAroundFloats(pc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacing);
			ApplyFloatIntrusions(pc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacing);
		}
	}

	// drops sealed line sets that have no pending lines
	private void RemoveEmptyLineBlocks() {
		// Rebuilds the list in order; unsealed line sets are kept even when empty.
		ObjectList old = new ObjectList(children);
		children = new ObjectList();
		foreach (IAreaNode child in old) {
			if (child is LineBlockArea) {
				LineBlockArea ls = (LineBlockArea)child;
				if (ls.isSealed() && ls.getPendingLineCount() == 0) {
					continue;
				}
			}
			children.Append(child);
		}
	}

	// places the children one after another and reports whether any floats were found
	private bool PlaceChildrenAndDetectFloats(PageContext2 pc, FlowObject2 controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing) {
		bool hadFloats = false;
		// The last block that fit; the next block's space-before is resolved against it, and null
		// is used for the first.
		Block lastMaxSpaceExaminedBlock = null;
		// Running offset along the block-progression direction, taken by the children placed so
		// far.
		int lastMaxSpaceBefore = 0;

		Orientation d = Position.orientation;

		// children is rebuilt from hold. Leaving the loop by break drops whatever is still in
		// hold, which is how hidden overflow removes the content after the cut.
		ObjectList hold = new ObjectList(children);
		children = new ObjectList();

		// Once set, the remaining children are copied over without being laid out.
		bool hyperSplit = false;

		while (hold.Size() > 0) {
			IAreaNode child = (IAreaNode)hold.RemoveFirst();
			if (hyperSplit == true) {
				children.Add(child);
			}
			else if (child is FloatBlock) { // float
				FloatBlock block = (FloatBlock)child;
				// The float is laid out at the current offset with its own fresh SpaceResolver.
				// The offset is left unchanged, so floats take no room in the flow here;
				// ApplyFloatIntrusions makes room for them afterwards.
				block.ShouldKeepTogether(area.y - lastMaxSpaceBefore);
				PlaceFloat(pc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, block, new SpaceResolver(), lastMaxSpaceBefore);
				children.Add(block);
				hadFloats = true;
			}
			else {
				if (child is Block) {
					bool fit = false;
					Block block = (Block)child;

					// A rotated reference area inside an upright flow gets this block's inline
					// size as its block size, with sizeFixed set so later recalculation keeps it.
					if (block is ReferenceAreaBlock && AreaUtils.IsUpright(d)) {
						if (AreaUtils.IsRotated(block.Position.orientation)) {
							block.area.blockSize = area.inlineSize;
							block.area.an.blockSize = block.area.blockSize - block.GetTotalInlineSpace();
							block.area.sizeFixed = true;
						}
					}

					// Indent and cached metrics are reset, so each layout pass starts the child
					// afresh.
					block.area.startIndent = 0;
					((FlowObject2)block).ResetCachedMetrics();
					spacing.Resolve(lastMaxSpaceExaminedBlock, block);
					block.area.spaceBefore = spacing.Resolved;
					FlowObject2 refArea = controllingReferenceArea;
					if (this is IBlockArea) {
						refArea = this;
					}
					RegionLayoutCalculator.PositionBlock(pc, Position.orientation, refArea, this, block, lastMaxSpaceBefore, 1);
					SpaceResolver newSpacing = spacing.Fork(block);
					block.positionChildBlocks(pc, refArea, block.ResetCachedMetrics(), block.IsOverflowClipped(), newSpacing);
					spacing.ApplySpaceAfter(pc.renderContext, newSpacing, block);
					// Absolutely positioned blocks are positioned against refArea and kept, but
					// take no room.
					if (block.isAbsolutelyPositioned()) {
						block.PositionAbsolutely(pc, refArea);
						children.Add(child);
					}
					else {
						// Example: offset 300, blockSize 100, spaceBefore 12 and spaceAfter 6 give
						// 418, which exceeds a limit of 400, so the overflow rules apply.
						int size = block.area.blockSize + block.area.spaceBefore + block.area.spaceAfter;
						if (lastMaxSpaceBefore + size <= blockProgressionDimensionLimit) {
							children.Add(child);
							fit = true;
							lastMaxSpaceBefore += size;
						}
						else {
							if (discardOverflow == false) {
								Logger.getLogger().warning(block.getBlockDescriptionForErrorMessages() + " at " + block.GetLocationText() + " has overflowed height limit, content is visible ");
								children.Add(child);
								fit = true;
								lastMaxSpaceBefore += size;
							}
							else {
								// Hidden overflow: the block is cut to the room left, the returned
								// part is laid out again at indent 0 and kept, and the loop ends
								// whether or not a part came back.
								Logger.getLogger().warning(block.getBlockDescriptionForErrorMessages() + " at " + block.GetLocationText() + " has overflowed height limit, content is hidden");
								BreakContext lc = new BreakContext();
								lc.available = blockProgressionDimensionLimit - lastMaxSpaceBefore;
								lc.allowPartial = true;
								lc.clip = true;
								lc.renderContext = pc.renderContext;
								Block retValBlock = block.SplitBlock(lc);
								if (retValBlock != null) {
									((FlowObject2)retValBlock).RecalcIfUnlocked(lc.renderContext);
									retValBlock.area.startIndent = 0;
									((FlowObject2)retValBlock).ResetCachedMetrics();
									retValBlock.positionChildBlocks(pc, refArea, retValBlock.ResetCachedMetrics(), retValBlock.IsOverflowClipped(), new SpaceResolver());
									lastMaxSpaceBefore += retValBlock.area.blockSize;
									fit = true;
									children.Add(retValBlock);
									break;
								}
								else {
									break;
								}
							}
						}

						if (fit == true) {
							// Where HasUnlimitedExtent holds for the limit, the first block that
							// fits switches the rest to being copied unplaced.
							if (HasUnlimitedExtent(blockProgressionDimensionLimit)) {
								hyperSplit = true;
								continue;
							}
							lastMaxSpaceExaminedBlock = block;
						}
					}
				}
				else if (child is LineBlockArea) {
					LineBlockArea lineset = (LineBlockArea)child;
					lineset.area.startIndent = 0;
					((FlowObject2)lineset).ResetCachedMetrics();
					// A line set is placed directly: in vertical flow the offset is taken off y,
					// otherwise it is added to x.
					if (AreaUtils.IsVerticalFlow(this)) {
						lineset.area.x = area.an.x;
						lineset.area.y = lineset.area.an.y = area.an.y - lastMaxSpaceBefore;
					}
					else {
						lineset.area.x = area.an.x + lastMaxSpaceBefore;
						lineset.area.y = lineset.area.an.y = area.an.y;
					}
					lineset.area.an.x = lineset.area.x + lineset.area.startIndent;

					lineset.area.inlineSize = area.an.inlineSize - lineset.area.startIndent;
					lineset.area.an.inlineSize = lineset.area.inlineSize;
					// Its lines are laid out over the full content inline size before its height
					// is checked against the limit.
					lineset.layoutLines(pc.renderContext, d);
					int tlsize = lineset.area.blockSize;

					if (lastMaxSpaceBefore + tlsize <= blockProgressionDimensionLimit) {
						children.Add(child);
						lastMaxSpaceBefore += tlsize;
					}
					else {
						if (discardOverflow == false) {
							Logger.getLogger().warning(getBlockDescriptionForErrorMessages() + " at " + GetLocationText() + " has overflowed height limit, content is visible ");
							children.Add(child);
							lastMaxSpaceBefore += tlsize;
						}
						else {
							Logger.getLogger().warning(getBlockDescriptionForErrorMessages() + " at " + GetLocationText() + " has overflowed height limit, content is hidden");
							BreakContext lc = new BreakContext();
							lc.available = blockProgressionDimensionLimit - lastMaxSpaceBefore;
							lc.allowPartial = true;
							lc.clip = true;
							lc.renderContext = pc.renderContext;
							// Split with widows and orphans at 0; only the returned part stays,
							// and the loop ends.
							LineBlockArea tail = lineset.splitAt(pc.renderContext, this, lc.available, lc.allowPartial, 0, 0);
							if (tail != null) {
								((FlowObject2)tail).RecalcIfUnlocked(pc.renderContext);
								lastMaxSpaceBefore += tail.area.blockSize;
								children.Add(tail);
							}
							break;
						}
					}
				}
				// From the first non-float child on, spacing is not collapsible for the rest of
				// the pass.
				spacing.Collapsible = false;
			}
		}

		return hadFloats;
	}

	// merges line sets that were separated by a float
	private void MergeLineBlocksAroundFloats(PageContext2 pc, FlowObject2 controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing) {
		ObjectList hold = new ObjectList(children);
		children = new ObjectList();

		Orientation d = Position.orientation;

		while (hold.Size() > 0) {
			IAreaNode child = (IAreaNode)hold.RemoveFirst();
			// Example: set A, float, set B, block becomes set A holding B's lines, then the float,
			// then the block. A join happens only when the set before the float still has pending
			// lines and the child right after the float is a line set.
			if (!(child is FloatBlock)) {
				children.Append(child);
			}
			else {
				if (children.Size() > 0 && hold.Size() > 0) {
					IAreaNode firstElem = (IAreaNode)children.Last();
					if (firstElem is LineBlockArea) {
						LineBlockArea ls1 = (LineBlockArea)firstElem;

						if (ls1.getPendingLineCount() > 0) {
							IAreaNode nextElem = (IAreaNode)hold.First();
							if (nextElem is LineBlockArea) {
								LineBlockArea ls2 = (LineBlockArea)nextElem;
								ls1.absorbLines(ls2);
								ls1.layoutLines(pc.renderContext, d);
								hold.RemoveFirst();
							}
						}
					}
				}

				children.Append(child);
			}
		}
	}

	// the width a float takes: its implied width, or its widest block as placed
	private static int FloatWidth(FloatBlock block) {
		int width = block.getImpliedIPD();
		foreach (IAreaNode content in ((CompositeBlock)block).children) {
			width = Math.Max(width, content.getAreaRO().ao);
		}
		return width;
	}

	// trims the content beside each float and moves the following children down
	private void ApplyFloatIntrusions(PageContext2 pc, FlowObject2 controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing) {

		// Sum of the extents of the children before the current float. Once a float is handled, it
		// becomes the float's offset below this block's top and grows with what is laid out beside
		// the float.
		int maxY = 0;
		Block prev = null;

		Orientation d = Position.orientation;
		for (int i = 0; i < children.Size(); i++) {
			IAreaNode child = (IAreaNode)children.Get(i);
			if (!(child is FloatBlock)) {
				AreaBox ao = child.getAreaRO();
				maxY += ao.blockSize + ao.spaceAfter + ao.spaceBefore;
			}
			else {
				FloatBlock block = (FloatBlock)child;

				int pos = block.IsPlacedInFlow();
				// this needs to go both ways to account above OR below.  example: two columns, the left column
				// is set, then a float is positioned in the right one, which goes further down that the lines in the left.
				IAreaNode blockToTrim = null;

				int di;
				// While pos is below this block's y, searches from the first child for a non-float
				// child that straddles pos, with its top above it and its bottom below it. For
				// example, a child at y 500 with blockSize 100 spans 500 down to 400, so pos 450
				// picks it; di then holds its index.
				for (di = 0; pos < area.y && di < children.Size(); di++) {
					IAreaNode curBlock = (IAreaNode)children.Get(di);
					if (!(curBlock is FloatBlock)) {
						AreaBox ao = curBlock.getAreaRO();
						if (ao.y > pos) {
							// or it is above it, but so far down the block, that it goes below it.
							int tmp = ao.y - ao.blockSize;
							if (tmp < pos) {
								blockToTrim = curBlock;
								break;
							}
						}
					}
				}

				int size = FloatWidth(block);
				int fsize = block.area.blockSize;
				BreakContext lc = new BreakContext();
				lc.available = fsize;
				lc.allowPartial = true;
				lc.clip = true;
				lc.renderContext = pc.renderContext;

				if (blockToTrim != null) {
					if (blockToTrim is Block) {
						Block lastBlock = (Block)blockToTrim;
						// The straddling block is cut to the part above pos, with composite blocks
						// getting the extra amount read from properties 111 and 283. That part
						// takes its index, the rest goes right after the float, and the float's
						// top moves to the cut; without a cut, the float moves below the whole
						// block.
						lc.available = lastBlock.area.y - pos;
						if (lastBlock is CompositeBlock) {
							int ha = lastBlock.@get(111).@get(283).getMps(lastBlock);
							lc.available += ha;
						}

						Block returnedBlock = lastBlock.SplitBlock(lc);

						if (returnedBlock != null) {
							children.SetAt(di, returnedBlock);
							block.area.y = returnedBlock.area.y - returnedBlock.area.blockSize;
							children.Insert(i + 1, lastBlock);
						}
						else {
							block.area.y = lastBlock.area.y - lastBlock.area.blockSize;
						}
					}
					else if (blockToTrim is LineBlockArea) {
						LineBlockArea fs = (LineBlockArea)blockToTrim;
						lc.available = fs.area.y - pos;

						// A line set is cut the same way with one unit more room and allowPartial
						// false.
						LineBlockArea returnedBlock = fs.splitAt(pc.renderContext, this, lc.available + 1, false, 0, 0);
						if (returnedBlock != null) {
							children.SetAt(di, returnedBlock);
							block.area.y = returnedBlock.area.y - returnedBlock.area.blockSize;
							children.Insert(i + 1, fs);
						}
						else {
							block.area.y = fs.area.y - fs.area.blockSize;
						}
					}
				}


				maxY = area.y - block.area.y;

				int step = 0;
				bool flag = true;
				int remainingSize = 0;
				int i2 = i + 1;
				// a float that leaves no room beside it: all that follows moves below it
				if (size >= area.an.inlineSize) {
					flag = false;
					// Example: spaceBefore 5, height 100 and spaceAfter 5 give -110, the shift
					// applied to every child after the float; fsize 0 skips the side-by-side loop.
					remainingSize = -(block.area.spaceBefore + fsize + block.area.spaceAfter);
					fsize = 0;
				}
				// Children after the float are laid out beside it at indent size until their
				// extents cover the float's height. The one that reaches the float's bottom is
				// split: the part beside the float is inserted before it, and the rest is laid out
				// again at indent 0 below. For example, with fsize 100 and children of 40, 40 and
				// 50, 20 is left after two, and the third is split at 20 plus the amount read from
				// properties 111 and 283.
				while (fsize > 0 && i2 < children.Size()) {
					IAreaNode child2 = (IAreaNode)children.Get(i2);
					if (child2 is Block) {
						Block test2 = (Block)child2;
						if (size != test2.area.startIndent) {
							test2.LayoutAfterSibling(pc, controllingReferenceArea, this, size, spacing, maxY, prev);
						}
						step = test2.area.blockSize + test2.area.spaceAfter + test2.area.spaceBefore;
						if (step < fsize) {
							fsize -= step;
						}
						else {
							int mps = test2.@get(111).@get(283).getMps(test2);
							lc.available = fsize + mps;
							Block returnedSplit = test2.SplitBlock(lc);
							if (returnedSplit != null) {
								step = returnedSplit.area.blockSize;
								children.Insert(i2, returnedSplit);
								maxY += returnedSplit.area.blockSize;
								fsize -= returnedSplit.area.blockSize;
								test2.LayoutAfterSibling(pc, controllingReferenceArea, this, 0, spacing, maxY, prev);
								step = test2.area.blockSize;
								fsize -= step;
								i2++;
							}
						}
					}
					else if (child2 is LineBlockArea) {
						LineBlockArea test2 = (LineBlockArea)child2;
						if (size != test2.area.startIndent) {
							test2.placeInParent(pc, size, this, maxY, d);
						}
						step = test2.area.blockSize;
						if (step < fsize) {
							fsize -= step;
						}
						else {
							int mps = test2.@get(111).@get(283).getMps(test2);
							LineBlockArea returnedSplit = test2.splitAt(pc.renderContext, this, fsize + mps, true, 0, 0);
							if (returnedSplit != null) {
								children.Insert(i2, returnedSplit);
								maxY += returnedSplit.area.blockSize;
								fsize -= returnedSplit.area.blockSize;
								test2.placeInParent(pc, 0, this, maxY, d);
								step = test2.area.blockSize;
								fsize -= step;
								i2++;
							}
						}
					}
					i2++;
					maxY += step;
				}

				// The first child left after the side-by-side loop sets the shift as area.y minus
				// maxY minus its y, and every remaining child moves by it. For example, area.y
				// 800, maxY 300 and a child at y 520 give -20, moving the child to 500.
				for (; i2 < children.Size(); i2++) {
					IAreaNode child2 = (IAreaNode)children.Get(i2);
					if (flag == true) {
						if (child2 is Block) {
							Block test2 = (Block)child2;
							remainingSize = area.y - maxY - test2.area.y;
						}
						else if (child2 is LineBlockArea) {
							LineBlockArea test2 = (LineBlockArea)child2;
							remainingSize = area.y - maxY - test2.area.y;
						}
						flag = false;
					}
					if (child2 is Block) {
						Block test2 = (Block)child2;
						test2.OffsetBy(0, remainingSize);
					}
					else if (child2 is LineBlockArea) {
						LineBlockArea test2 = (LineBlockArea)child2;
						test2.OffsetBy(0, remainingSize);
					}
				}
			}
		}
	}
	
	public override bool prependImpl(FlowObject2 other) {
		// Moves all of other's children, in order, in front of this block's and leaves other
		// empty; the result is always true. For example, with other holding a, b, L1 and this
		// holding L2, c, where L1 and L2 share an instance, the result is a, b, L2, c if L2 takes
		// L1 through TryPrepend.
		CompositeBlock ctb = (CompositeBlock)other;
		if (ctb.children == null || ctb.children.Size() == 0) {
			// nothing to do
			return true;
		}

		if (children == null || children.Size() == 0) {
			while (ctb.children.Size() != 0) {
				IAreaNode child = (IAreaNode)ctb.children.RemoveLast();
				child.setParent(this);
				children.Prepend(child);
			}
			return true;
		}

		FlowObject2 upstream = (FlowObject2)ctb.children.Last();
		FlowObject2 downstream = (FlowObject2)children.First();

		if (!upstream.HasSameInstanceId(downstream)) {
			// walk the last block list to find the one that has the same instance
			ObjectList v2 = ctb.children.Snapshot();
			foreach (FlowObject2 candidate in v2) {
				if (candidate.HasSameInstanceId(downstream)) {
					upstream = candidate;
					break;
				}
			}
		}

		// sometimes we need to replace the last block element of the first list.
		// example: the last block element is a list, but the first
		// block of the second list is also a list.
		// we need to replace the last list item with upstream and
		// remove the first one from downstream.
		if (upstream.HasSameInstanceId(downstream) && downstream.TryPrepend(upstream)) {
			ctb.children.Remove(upstream);
		}

		while (ctb.children.Size() != 0) {
			// Taking from the end and prepending keeps the original order.
			IAreaNode child = (IAreaNode)ctb.children.RemoveLast();
			child.setParent(this);
			children.Prepend(child);
		}

		return true;
	}

	public override void accept(AreaVisitor visitor) {
		// An IFlowVisitor sees only this block; other visitors then walk the children.
		visitor.visit(this);
		if (children != null && !(visitor is IFlowVisitor)) {
			children.accept(visitor);
		}
	}

	// The layout side of CompositeBlock: the split at a page end, display-align, and the
	// white-space settings read by the text handling.
	private WhitespaceTreatment whitespaceTreatment = WhitespaceTreatment.IgnoreIfSurroundingLinefeed;
	/// <summary>
	/// Both defaults match what updateAfterAttributesSet falls back to.
	/// </summary>
	private LinefeedTreatment linefeedTreatment = LinefeedTreatment.TreatAsSpace;

	/// <summary>
	/// The children: blocks and line sets.
	/// </summary>
	public ObjectList GetChildren() {
		return children;
	}

	public void SetParentOrientation(Orientation orientation) {
		ApplyOrientation(orientation);
	}

	/// <summary>
	/// display-align of a reference area: with after or center, the children move down by the
	/// room left below the last one (half of it for center).
	/// </summary>
	public void AlignContent() {
		if (!(this is IBlockArea) || children == null || children.Size() == 0) {
			return;
		}
		// Orientations that are not upright by dk.cuh are left unaligned.
		if (!AreaUtils.IsUpright(dk.cuh)) {
			return;
		}
		string alignment = @get(94).getString();
		if (!"after".Equals(alignment) && !"center".Equals(alignment)) {
			return;
		}
		FlowObject2 last = (FlowObject2)children.Last();
		int lastBottom = last.area._6 - last.area.aq;
		int contentBottom = area.an._2 - area.an._4;
		int shift = lastBottom - contentBottom;
		// Example: lastBottom 300 and contentBottom 200 give a shift of 100, or 50 for center, and
		// the children move by -50; a zero or negative shift leaves them in place.
		if (shift <= 0) {
			return;
		}
		if ("center".Equals(alignment)) {
			shift /= 2;
		}
		foreach (FlowObject2 child in children) {
			child.ShiftArea(0, -shift);
			child.offsetChildren(0, -shift);
		}
	}

	/// <summary>
	/// Takes the children that fit into context.AvailableSpace into a new block of the same type
	/// and returns it; this block keeps the rest. A child that keeps with the next is taken only
	/// together with the next one. The first child that does not fit whole is split (a block, or
	/// the lines of a line set). Then orphans at the end of the taken part and widows at the
	/// start of the rest are fixed by moving lines. Returns null when nothing can be taken.
	/// </summary>
	public override Block getAreaImpl(BreakContext context) {
		if (!childrenNormalized) {
			GetPageAncestor();
		}
		// Count of children at the front held back because they keep with the next one. They move
		// into the head only when a later child is taken, and they stay here when the loop ends
		// first.
		int heldBack = 0;
		int orphans = @get(142).getInteger();
		int widows = @get(143).getInteger();
		// With keeps ignored, widows and orphans do not count either.
		if (context.IgnoreKeeps) {
			orphans = (widows = 0);
		}
		// A block whose single line set or nested single child cannot be split past widows and
		// orphans gives null.
		if (this.widowsAndOrphansPreventSplit(widows, orphans)) {
			return null;
		}
		bool wasAtTopOfPage = context.AtTopOfPage;
		bool atTop = context.AtTopOfPage;
		CompositeBlock head = this.CreateEmptyCopy();
		head.initialiseHead(this);
		// With no children, the empty head is the result.
		if (this.children.Count == 0) {
			return head;
		}
		int remaining = context.AvailableSpace;
		IAreaNode child = null;
		bool mustBreak = false;
		while (this.children.Count - heldBack > 0 && remaining > 0) {
			bool breakBefore = false;
			bool breakAfter = false;
			child = (IAreaNode)this.children[heldBack];
			// depth is the child's extent as measured by aq, plus _10 for a Block.
			int depth = child.getAreaRO().aq;
			if (child is Block) {
				Block block = (Block)child;
				depth += block.area._10;
				// a break-before on the child or on the child it begins with; the names of these
				// two are swapped: IsPageBreakBefore reads break-after (137)
				breakBefore = SingleColumnLayout.StartsWithPageBreak(block);
				breakAfter = block.IsPageBreakBefore();
			}
			// A break-before is honoured only away from the page top, so a page is never left
			// empty. When the block is cut at its forced breaks only, a break-before on its first
			// child is one on the block itself, which its parent or the page layout cuts before.
			if (breakBefore && !atTop && !(context.SplitAtBreaks && heldBack == 0 && head.children.Count == 0)) {
				mustBreak = true;
			}
			// Stops at a forced break or at the first child taller than the room left; that child
			// is left for the partial split below.
			if (mustBreak || depth > remaining) {
				break;
			}
			// Cut at forced breaks only: a child with a forced break inside is cut there below,
			// not taken whole.
			if (context.SplitAtBreaks && child is Block && ((Block)child).containsChildrenWithPageBreaks(true)) {
				break;
			}
			bool take = false;
			// At the top of the page the first child is taken even if it keeps with the next, so a
			// page start always takes something. For example, with k1 and k2 both keeping and then
			// c, k1 is taken at the top, k2 is held back, and k2 moves in first when c is taken.
			if (atTop) {
				take = true;
			}
			else if (!child.keepWithNextWithinPage()) {
				take = true;
			}
			if (take) {
				while (heldBack > 0) {
					head.AddNode((IAreaNode)this.children.RemoveFirst());
					heldBack--;
				}
				head.AddNode((IAreaNode)this.children.RemoveFirst());
			}
			else {
				heldBack++;
			}
			atTop = false;
			// Held children also use up the room, so a kept group must fit as a whole.
			remaining -= depth;
			// A break-after as read here ends the loop before the next child and skips the partial
			// split.
			if (breakAfter) {
				mustBreak = true;
			}
		}
		if (this.children.Count == 0) {
			return head;
		}
		// The first child that did not fit whole is offered a partial split into the remaining
		// space. When every child left was held back, there is none and they stay in the rest.
		if (!mustBreak) {
			child = heldBack < this.children.Count ? (IAreaNode)this.children[heldBack] : null;
			bool nothingSplit = true;
			if (child is Block) {
				Block block = (Block)child;
				BreakContext childContext = new BreakContext(context);
				childContext.AvailableSpace = remaining;
				// The child counts as at the top only when this block was at the top and nothing
				// has been taken yet.
				childContext.AtTopOfPage = (atTop && head.children.Count == 0);
				Block split = block.SplitBlock(childContext);
				if (split != null) {
					nothingSplit = false;
					while (heldBack > 0) {
						head.AddNode((IAreaNode)this.children.RemoveFirst());
						heldBack--;
					}
					// add rather than AddNode: pending text is flushed, and the first child id may
					// be recorded.
					head.add(split);
					atTop = false;
					// A child cut at the break-after that ends it leaves nothing for the rest.
					if (context.SplitAtBreaks && block.isEmpty()) {
						this.children.Remove(block);
					}
				}
			}
			else if (child is LineBlockArea) {
				LineBlockArea lineSet = (LineBlockArea)child;
				// The line set is split with the real widows and orphans, unlike the float and
				// overflow splits.
				LineBlockArea splitLines = lineSet.splitAt(context.RenderContext, head, remaining, atTop && head.children.Count == 0, widows, orphans);
				if (splitLines != null) {
					nothingSplit = false;
					while (heldBack > 0) {
						head.AddNode((IAreaNode)this.children.RemoveFirst());
						heldBack--;
					}
					head.AddNode(splitLines);
					atTop = false;
				}
			}
			// Nothing was taken and nothing was split, so this block cannot start here.
			if (head.children.Count == 0 && nothingSplit) {
				return null;
			}
			if (orphans > 1 && head.children.Count > 0) {
				IAreaNode lastOfHead = (IAreaNode)head.children.Last();
				if (lastOfHead is LineBlockArea) {
					LineBlockArea lastLines = (LineBlockArea)lastOfHead;
					// Example with orphans 2: a head ending in a one-line set gives that set back
					// to this block. The exception is a page that started at the top where that
					// set is the head's only child, since giving it back would leave the page
					// empty.
					if (lastLines.getPendingLineCount() < orphans && (!wasAtTopOfPage || head.children.Count != 1)) {
						head.children.RemoveLast();
						this.PrependNode(lastLines);
					}
				}
			}
			// The head may have become empty by giving back its only child.
			if (head.children.Count == 0) {
				return null;
			}
			// If the rest would start with too few lines, lines are moved from the head's last
			// line set while it keeps at least orphans. Otherwise the whole line set moves down.
			if (widows > 1 && this.children.Count > 0) {
				IAreaNode firstOfRest = (IAreaNode)this.children.First();
				if (firstOfRest is LineBlockArea) {
					LineBlockArea firstLines = (LineBlockArea)firstOfRest;
					if (firstLines.getPendingLineCount() < widows && head.children.Count > 0) {
						IAreaNode lastOfHead = (IAreaNode)head.children.Last();
						if (lastOfHead is LineBlockArea) {
							LineBlockArea lastLines = (LineBlockArea)lastOfHead;
							// Example with widows 3 and orphans 2: the rest starts with 1 line, so
							// it is 2 lines short, and a head set of 5 lines gives 2 and keeps 3.
							// A head set of 3 lines could keep only 1, so the whole set moves down
							// unless the page started at the top. Popping from the end and
							// inserting at 0 keeps line order.
							int missing = widows - firstLines.getPendingLineCount();
							if (lastLines.getPendingLineCount() - missing >= orphans) {
								for (int i = 0; i < missing; i++) {
									LineArea line = lastLines.popPendingLine();
									firstLines.insertPendingLine(0, line);
								}
							}
							else if (!wasAtTopOfPage) {
								head.children.RemoveLast();
								this.PrependNode(lastLines);
							}
						}
					}
				}
				if (head.children.Count == 0) {
					return null;
				}
			}
		}
		return head;
	}
}
