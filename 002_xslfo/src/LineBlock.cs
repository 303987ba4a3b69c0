/*
 * Holds a block's content as block children mixed with runs of inlines. Inlines collect in a
 * pending InlineSequence that becomes a child when a block arrives or on an explicit flush. Before
 * traits are calculated or page breaks are checked, adjacent sequences are merged into LineSets.
 * For pagination, getAreaImpl moves the leading children that fit into a new head of the same
 * runtime type and leaves the rest here, honouring keep-with-next, break-before and break-after,
 * and widows and orphans. A second list from czd() holds block children that are positioned within
 * a height limit; depth is then recomputed and post-layout expansion runs.
 */
using System;
using torbera;
using torbera.collections;
using torbera.exceptions;
using torbera.io;
using torbera.logging;
using torbera.pdf;
using xslfo;
internal partial class LineBlock : BlockArea, IChildContainer, IPrintable, IRenderable, ITraited, IMarkerHolder, IBreakable, IAreaContainer {
	/// <summary>
	/// Collects inlines added since the last block child; it becomes a child only when flushed, and
	/// is null in between.
	/// </summary>
	private InlineSequence pendingInlines;
	/// <summary>
	/// True once runs of InlineSequence children have been merged into LineSets; CompactLineSets
	/// returns at once when it is set.
	/// </summary>
	private bool lineSetsCompacted;
	/// <summary>
	/// Children in document order: BlockArea, InlineSequence and, after compaction, LineSet
	/// entries; getAreaImpl takes from the front as content moves to a page.
	/// </summary>
	private GenericList children = new GenericList();
	public LineBlock() {
	}
	/// <summary>
	/// Starts compacted because its single child is already a LineSet, so no InlineSequence can
	/// need merging.
	/// </summary>
	public LineBlock(LineSet lineSet) {
		this.lineSetsCompacted = true;
		this.children.Add(lineSet);
		lineSet.setParent(this);
	}
	/// <summary>
	/// The sequence is created lazily with this block as parent; an inline that already has a
	/// parent keeps it, so only parentless inlines are adopted.
	/// </summary>
	public void append(Inline inline) {
		if (this.pendingInlines == null) {
			this.pendingInlines = new InlineSequence();
			this.pendingInlines._2(this);
			this.pendingInlines.setParent(this);
		}
		Area currentParent = inline._1();
		if (currentParent == null) {
			inline.setParent(this);
		}
		this.pendingInlines._1(inline);
	}
	/// <summary>
	/// Same as append, except the inline reaches the sequence through _2 instead of _1.
	/// </summary>
	public void prepend(Inline inline) {
		if (this.pendingInlines == null) {
			this.pendingInlines = new InlineSequence();
			this.pendingInlines._2(this);
			this.pendingInlines.setParent(this);
		}
		Area currentParent = inline._1();
		if (currentParent == null) {
			inline.setParent(this);
		}
		this.pendingInlines._2(inline);
	}
	/// <summary>
	/// Property 115 picks the inline: under "preserve", Characters._4 gives a PreserveLineFeed and
	/// any other character a LineFeed; any other setting turns the break into a Whitespace.
	/// </summary>
	public void addLineFeed(Area parent, char ch) {
		this.czf();
		string whiteSpaceTreatment = base.get(115).getString();
		Inline b = null;
		if ("preserve".Equals(whiteSpaceTreatment)) {
			if (ch == Characters._4) {
				b = new PreserveLineFeed();
			}
			else {
				b = new LineFeed();
			}
		}
		else {
			b = new Whitespace();
		}
		b._2(parent);
		this.append(b);
	}
	/// <summary>
	/// The inline is tied to parent through _3 before it joins the pending sequence.
	/// </summary>
	public void addText(Inline inline, Area parent) {
		this.czf();
		inline._3(parent);
		this.append(inline);
	}
	public GenericList GetChildren() {
		return this.children;
	}
	protected override System.Collections.IList getChildrenForSplitting() {
		return this.children;
	}
	/// <summary>
	/// Pending inlines are flushed first so text added before this block stays ahead of it in
	/// children; a null child still causes the flush.
	/// </summary>
	public void add(BlockArea child) {
		this.czf();
		this.FlushPendingInlines();
		if (child != null) {
			this.children.Add(child);
			child._1(true);
			child.setParent(this);
		}
	}
	/// <summary>
	/// Flushed inlines go to the end of children while the block goes to index 0, so the block
	/// lands ahead of them.
	/// </summary>
	protected void PrependBlock(BlockArea block) {
		this.czf();
		this.FlushPendingInlines();
		if (block != null) {
			this.children.Insert(0, block);
			block._1(true);
			block.setParent(this);
		}
	}
	/// <summary>
	/// Called by getAreaImpl to hand a LineSet back to the front of the remainder; unlike the other
	/// adders it skips czf and does not flush.
	/// </summary>
	private void PrependLineSet(LineSet lineSet) {
		if (lineSet != null) {
			this.children.Insert(0, lineSet);
			lineSet.setParent(this);
		}
	}
	public void AddChild(LayoutChild child) {
		this.czf();
		if (child != null) {
			this.children.Add(child);
			child.setParent(this);
		}
	}
	public void PrependChild(LayoutChild child) {
		this.czf();
		if (child != null) {
			this.children.Insert(0, child);
			child.setParent(this);
		}
	}
	public override void setMultiUse(bool flag) {
		base.setMultiUse(true);
		foreach (LayoutChild child in this.children) {
			if (child is BlockArea) {
				((BlockArea)child).setMultiUse(flag);
			}
		}
	}
	/// <summary>
	/// A sequence whose dfh() is not above zero stays pending rather than being added, so no empty
	/// run reaches the children.
	/// </summary>
	public void FlushPendingInlines() {
		if (this.pendingInlines != null && this.pendingInlines.dfh() > 0) {
			this.AddChild(this.pendingInlines);
			this.pendingInlines = null;
		}
	}
	/// <summary>
	/// Merges each run of consecutive InlineSequence children into one LineSet and keeps blocks as
	/// they are; for example [seq A, seq B, block C, seq D] becomes [LineSet(A, B), C, LineSet(D)].
	/// </summary>
	protected void CompactLineSets() {
		if (this.lineSetsCompacted) {
			return;
		}
		this.FlushPendingInlines();
		GenericList compacted = new GenericList();
		LineSet lineSet = null;
		// Children are drained from the front into compacted, which replaces the list at the end.
		while (this.children.Count > 0) {
			LayoutChild child = (LayoutChild)this.children.RemoveFirst();
			if (child is BlockArea) {
				// A block closes the current run; a run whose LineSet reports nothing through _2()
				// is dropped.
				if (lineSet != null && lineSet._2() > 0) {
					compacted.Add(lineSet);
					lineSet = null;
				}
				compacted.Add(child);
			}
			else if (child is InlineSequence) {
				if (lineSet == null) {
					lineSet = new LineSet(this);
					// The LineSet takes its parent from the first sequence in the run.
					lineSet.setParent(((InlineSequence)child)._1());
				}
				lineSet._1((InlineSequence)child);
			}
			else {
				// A child that is neither block, sequence nor LineSet raises an exception.
				if (!(child is LineSet)) {
					throw new TORBERAException("attempting to compact lineset again");
				}
				compacted.Add(child);
			}
		}
		if (lineSet != null && lineSet._2() > 0) {
			compacted.Add(lineSet);
		}
		this.children = compacted;
		this.lineSetsCompacted = true;
	}
	/// <summary>
	/// Builds an empty instance of the runtime type, so splitting a ReferenceBlock yields
	/// ReferenceBlock pieces; GetConstructor with EmptyTypes finds only a public no-argument
	/// constructor, and its absence throws.
	/// </summary>
	private LineBlock CreateEmptyCopy() {
		Type type = this.GetType();
		System.Reflection.ConstructorInfo constructor = type.GetConstructor(System.Type.EmptyTypes);
		if (constructor == null) {
			throw new Exception(string.Concat("public error type '", type.Name, "' does not have a no-argument constructor"));
		}
		object[] args = new object[0];
		return (LineBlock)constructor.Invoke(args);
	}
	/// <summary>
	/// Properties 141 and 142 give orphans and widows; a lone LineSet whose line count lies
	/// strictly between widows and widows + orphans refuses the split, e.g. widows 2 and orphans 2
	/// refuse 3 lines but not 2 or 4.
	/// </summary>
	protected override bool widowsAndOrphansPreventSplit() {
		int orphans = base.get(141).getInteger();
		int widows = base.get(142).getInteger();
		if (this.children.size() == 1 && this.children.first() is LineSet) {
			LineSet lineSet = (LineSet)this.children.first();
			int lineCount = lineSet.dfq().size();
			if (lineCount > widows && lineCount < widows + orphans) {
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Splits off a head holding the leading children that fit in context.bi minus context._2,
	/// leaving the rest here; returns null when nothing can be placed. context.bj marks the top of
	/// a page, and context.bk sets the widow and orphan limits to zero.
	/// </summary>
	public override BlockArea getAreaImpl(LayoutContext context) {
		int heldBack = 0;
		int orphans = base.get(141).getInteger();
		int widows = base.get(142).getInteger();
		if (context.bk) {
			orphans = (widows = 0);
		}
		// This check reads properties 141 and 142 itself, so it still applies when context.bk has
		// zeroed the local limits.
		if (this.widowsAndOrphansPreventSplit()) {
			return null;
		}
		bool wasAtTopOfPage = context.bj;
		LineBlock head = this.CreateEmptyCopy();
		head.initialiseHead(this);
		if (this.children.Count == 0) {
			return head;
		}
		int remaining = context.bi - context._2;
		LayoutChild child = null;
		bool mustBreak = false;
		// heldBack counts leading children with keep-with-next that fit but wait for a later child
		// to be taken; they move to the head together with it, or stay here if none follows.
		while (this.children.Count - heldBack > 0 && remaining > 0) {
			bool breakBefore = false;
			bool breakAfter = false;
			child = (LayoutChild)this.children[heldBack];
			// A block's depth includes its space-before (df._9), and cvp and cvr give its
			// break-before and break-after.
			int depth = child.getBlockProgressionDimension();
			if (child is BlockArea) {
				BlockArea block = (BlockArea)child;
				depth += block.df._9;
				breakBefore = block.cvp();
				breakAfter = block.cvr();
			}
			// A break-before stops the loop only away from the top of a page.
			if (breakBefore && !context.bj) {
				mustBreak = true;
			}
			if (mustBreak || depth > remaining) {
				break;
			}
			bool take = false;
			// At the top of a page a child is taken even when it keeps with the next one.
			if (context.bj) {
				take = true;
			}
			else if (!child.keepWithNextOnPage()) {
				take = true;
			}
			if (take) {
				while (heldBack > 0) {
					head.AddChild((LayoutChild)this.children.RemoveFirst());
					heldBack--;
				}
				head.AddChild((LayoutChild)this.children.RemoveFirst());
			}
			else {
				heldBack++;
			}
			// Held children also use up space, since they move along with the next child that is
			// taken.
			context.bj = false;
			remaining -= depth;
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
			child = heldBack < this.children.Count ? (LayoutChild)this.children[heldBack] : null;
			bool nothingSplit = true;
			if (child is BlockArea) {
				BlockArea block = (BlockArea)child;
				// LayoutContext is a value type (it is built with default and then assigned
				// fields), so childContext is a copy and setting its fields leaves context
				// unchanged.
				LayoutContext childContext = context;
				childContext.bi = remaining;
				// The child may claim the top of the page only while the head is still empty.
				childContext.bj = (context.bj && head.children.Count == 0);
				BlockArea split = block.czj(childContext);
				if (split != null) {
					nothingSplit = false;
					while (heldBack > 0) {
						head.AddChild((LayoutChild)this.children.RemoveFirst());
						heldBack--;
					}
					head.add(split);
					context.bj = false;
				}
			}
			else if (child is LineSet) {
				LineSet lineSet = (LineSet)child;
				// The LineSet split gets the same remaining space and top-of-page rule, plus the
				// widow and orphan limits.
				LineSet splitLines = lineSet._1(context._1, (BlockArea)head, remaining, context.bj && head.children.Count == 0, widows, orphans);
				if (splitLines != null) {
					nothingSplit = false;
					while (heldBack > 0) {
						head.AddChild((LayoutChild)this.children.RemoveFirst());
						heldBack--;
					}
					head.AddChild(splitLines);
					context.bj = false;
				}
			}
			// Nothing was taken and nothing split, so null reports that no part of this block
			// fits.
			if (head.children.Count == 0 && nothingSplit) {
				return null;
			}
			// Orphan rule: a trailing LineSet in the head with fewer than orphans lines (dfn())
			// goes back to the front of the rest; with orphans 2, for example, a one-line tail
			// moves over. It stays when it is the head's only child at the top of a page, so the
			// page is not left empty.
			if (orphans > 1 && head != null && head.children.Count > 0) {
				LayoutChild lastOfHead = (LayoutChild)head.children.last();
				if (lastOfHead is LineSet) {
					LineSet lastLines = lastOfHead as LineSet;
					if (lastLines.dfn() < orphans && (!wasAtTopOfPage || head.children.Count != 1)) {
						head.children.RemoveLast();
						this.PrependLineSet(lastLines);
					}
				}
			}
			if (head.children.Count == 0) {
				return null;
			}
			// Widow rule: if the rest starts with a LineSet of fewer than widows lines and the
			// head ends with one, lines move via dfo() to index 0 of the rest, provided the head
			// keeps at least orphans lines. With widows 3, orphans 2, rest 1 line and head 5:
			// missing is 2, 5 − 2 = 3 ≥ 2, so each side ends with 3. Otherwise the head's LineSet
			// goes back whole unless the page began at the top.
			if (widows > 1 && this.children.Count > 0) {
				LayoutChild firstOfRest = (LayoutChild)this.children.first();
				if (firstOfRest is LineSet) {
					LineSet firstLines = firstOfRest as LineSet;
					if (firstLines.dfn() < widows && head != null && head.children.Count > 0) {
						LayoutChild lastOfHead = (LayoutChild)head.children.last();
						if (lastOfHead is LineSet) {
							LineSet lastLines = lastOfHead as LineSet;
							int missing = widows - firstLines.dfn();
							if (lastLines.dfn() - missing >= orphans) {
								for (int i = 0; i < missing; i++) {
									InlineSequence line = lastLines.dfo();
									firstLines._1(0, line);
								}
							}
							else if (!wasAtTopOfPage) {
								head.children.RemoveLast();
								this.PrependLineSet(lastLines);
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
	/// <summary>
	/// Returns the last child only when it is a BlockArea; a trailing LineSet or sequence gives
	/// null.
	/// </summary>
	public BlockArea getLastChild() {
		if (this.children != null && this.children.Count > 0) {
			LayoutChild child = (LayoutChild)this.children.last();
			if (child is BlockArea) {
				return (BlockArea)child;
			}
		}
		return null;
	}
	/// <summary>
	/// Same rule as getLastChild, applied to the first child.
	/// </summary>
	public BlockArea getFirstChild() {
		if (this.children != null && this.children.Count > 0) {
			LayoutChild child = (LayoutChild)this.children.first();
			if (child is BlockArea) {
				return (BlockArea)child;
			}
		}
		return null;
	}
	/// <summary>
	/// Walks the parent chain through _1() until null, looking for a PageBreakMarker.
	/// </summary>
	protected bool HasPageBreakAncestor() {
		for (Area ancestor = base._1(); ancestor != null; ancestor = ancestor._1()) {
			if (ancestor is PageBreakMarker) {
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Compacts first so the scan sees LineSets. A break-after always counts and a break-before
	/// counts only away from the top of a page; the flag clears after the first block child, so
	/// later break-befores count.
	/// </summary>
	public override bool containsChildrenWithPageBreaks(bool currentlyAtTopOfPage) {
		if (!this.lineSetsCompacted) {
			this.CompactLineSets();
		}
		foreach (LayoutChild child in this.children) {
			if (child is BlockArea) {
				BlockArea block = (BlockArea)child;
				bool breakBefore = block.cvp();
				bool breakAfter = block.cvr();
				if (breakAfter || (breakBefore && !currentlyAtTopOfPage)) {
					return true;
				}
				if (block.containsChildrenWithPageBreaks(currentlyAtTopOfPage)) {
					return true;
				}
				currentlyAtTopOfPage = false;
			}
		}
		return false;
	}
	public override bool isTextDestination() {
		return true;
	}
	public virtual BlockArea getLastChildForSpaceResolution() {
		return this.getLastChild();
	}
	public virtual BlockArea getFirstChildForSpaceResolution() {
		return this.getFirstChild();
	}
	/// <summary>
	/// Compacts first; every child and every czd() entry then gets traits from this block's
	/// orientation, except that a reference area calls cuk with it and passes Direction.cmx
	/// instead.
	/// </summary>
	public override void calculateTraitsRecursively(RenderContext rc, Orientation orientationOfParent) {
		if (!this.lineSetsCompacted) {
			this.CompactLineSets();
		}
		base._2(orientationOfParent);
		foreach (LayoutChild child in this.children) {
			if (this is IReferenceArea) {
				this.cuk(orientationOfParent);
				child.calculateTraitsRecursively(rc, Direction.cmx);
			}
			else {
				child.calculateTraitsRecursively(rc, orientationOfParent);
			}
		}
		GenericList blockChildren = this.czd();
		if (blockChildren != null) {
			foreach (BlockChild blockChild in blockChildren) {
				if (this is IReferenceArea) {
					this.cuk(orientationOfParent);
					blockChild.calculateTraitsRecursively(rc, Direction.cmx);
				}
				else {
					blockChild.calculateTraitsRecursively(rc, orientationOfParent);
				}
			}
		}
	}
	/// <summary>
	/// The block's own keep wins when its _1 or _2 is set; otherwise a trailing block child's keep
	/// is returned with _3 set, and any other last child leaves the block's own value.
	/// </summary>
	public override KeepWithNext getKeepWithNext() {
		KeepWithNext keep = base.getKeepWithNext();
		if (keep._1 || keep._2) {
			return keep;
		}
		if (this.children != null && this.children.Count > 0) {
			LayoutChild last = (LayoutChild)this.children.last();
			if (last != null && last is BlockArea) {
				BlockArea block = last as BlockArea;
				keep = block.getKeepWithNext();
				keep._3 = true;
			}
		}
		return keep;
	}
	public override bool isEmpty() {
		return this.children == null || this.children.Count == 0;
	}
	public bool hasAnyChildren() {
		return !this.isEmpty();
	}
	/// <summary>
	/// When _7() is true, the czd() block children are laid out first, with this block as reference
	/// area if it is one, and their depth is stored via base._2. _1 then runs, runs again when
	/// BlockLayoutUtil._1 reports so, depth is recomputed, and reference areas may run _1 a third
	/// time.
	/// </summary>
	public override void positionChildBlocks(RenderContext rc, Area controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow) {
		bool hasBlockChildren = this._7();
		if (hasBlockChildren) {
			Area referenceArea = controllingReferenceArea;
			if (this is IReferenceArea) {
				referenceArea = this;
			}
			int depth = this.LayoutChildBlocks(rc, referenceArea, this.czm(), this._6());
			base._2(depth);
		}
		this._1(rc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, hasBlockChildren);
		if (BlockLayoutUtil._1(this)) {
			this._1(rc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, hasBlockChildren);
		}
		this.recalcOwnBPD(rc);
		if (this is IReferenceArea && BlockLayoutUtil._1(this)) {
			this._1(rc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, hasBlockChildren);
		}
	}
	/// <summary>
	/// Rebuilds czd() in place: the list is copied to pending and cleared, then each child is
	/// positioned and put back while its depth fits heightLimit; once czi reports the area full,
	/// the remaining children are put back without positioning.
	/// </summary>
	public int LayoutChildBlocks(RenderContext rc, Area controllingReferenceArea, int heightLimit, bool discardOverflow) {
		int usedDepth = 0;
		BlockArea previous = null;
		LayoutManager layoutManager = rc.dkf();
		GenericList blocks = this.czd();
		GenericList pending = new GenericList(blocks);
		blocks.Clear();
		bool full = false;
		foreach (BlockChild child in pending) {
			if (full) {
				blocks.Add(child);
			}
			else {
				// Space-before comes from the layout manager, given the previous placed child and
				// whether no depth is used yet; it is stored in df._9 for recalcOwnBPD.
				LayoutResult spacing = layoutManager._1(previous, (BlockArea)child, usedDepth == 0);
				int spaceBefore = spacing._1()._3();
				child.df._9 = spaceBefore;
				Area referenceArea = controllingReferenceArea;
				if (this is IReferenceArea) {
					referenceArea = this;
				}
				global::_3._1(rc, Direction.cmx, referenceArea, this, (BlockArea)child, usedDepth);
				child.positionChildBlocks(rc, referenceArea, child.czm(), child._6());
				// Absolutely positioned children are kept but add no depth.
				if (child.isAbsolutelyPositioned()) {
					blocks.Add(child);
				}
				else {
					int childDepth = child.df.aq;
					childDepth += spaceBefore;
					// The depth counted is the child's df.aq plus its space-before; e.g. with 70
					// used and a limit of 100, a child of 40 + 5 needs 115 and overflows.
					if (usedDepth + childDepth <= heightLimit) {
						blocks.Add(child);
						usedDepth += childDepth;
					}
					else if (!discardOverflow) {
						// Visible overflow keeps the whole child and counts its depth past the
						// limit.
						Logger.getLogger().warning(string.Concat(new object[]
						{
							"block at ",
							child.cut(),
							" has overflowed height limit, content is visible "
						}));
						blocks.Add(child);
						usedDepth += childDepth;
					}
					else {
						Logger.getLogger().warning(string.Concat(new object[]
						{
							"block at ",
							child.cut(),
							" has overflowed height limit, content is hidden"
						}));
						// Hidden overflow splits the child to the space left (30 in the example
						// above) as if at the top of a page, with widow and orphan limits off via
						// bk. Only the fitted part is kept, and the break leaves the rest of this
						// child and all later pending children out of the list.
						LayoutContext context = default(LayoutContext);
						context.bi = heightLimit - usedDepth;
						context.bj = true;
						context.bk = true;
						context._1 = rc;
						BlockArea fitted = child.czj(context);
						if (fitted == null) {
							break;
						}
						fitted.recalcOwnBPD(rc);
						usedDepth += fitted.df.aq;
						blocks.Add(fitted);
						break;
					}
				}
				// previous records the last positioned child for the next space-before
				// calculation.
				if (this.czi(heightLimit)) {
					full = true;
				}
				else {
					previous = child;
				}
			}
		}
		return usedDepth;
	}
	/// <summary>
	/// Blocks expand recursively, LineSets are handled through _2(rc), and other children are
	/// skipped.
	/// </summary>
	public void ExpandChildrenPostLayout(RenderContext rc) {
		foreach (Area child in this.children) {
			if (child is BlockArea) {
				((BlockArea)child).performPostLayoutExpansionAndAlignment(rc);
			}
			else if (child is LineSet) {
				((LineSet)child)._2(rc);
			}
		}
	}
	/// <summary>
	/// Each child is shifted by (x, y) and then shifts its own children, so the offset reaches
	/// every level.
	/// </summary>
	public override void offsetChildren(int x, int y) {
		foreach (Area child in this.children) {
			child._2(x, y);
			child.offsetChildren(x, y);
		}
	}
	/// <summary>
	/// The estimate is the plain sum of the children's estimates, with no space-before added.
	/// </summary>
	protected override int getEstimatedDepthImpl() {
		int depth = 0;
		foreach (Area child in this.children) {
			depth += child.getEstimatedDepth();
		}
		return depth;
	}
	/// <summary>
	/// Moves trailing children into a new tail copy: the last child always goes, and each one
	/// before it follows while it keeps with next on page. For example, [A, B (keep), C] leaves [A]
	/// here and returns [B, C]. Returns null when there are no children.
	/// </summary>
	public BlockArea tearOffLastChildren() {
		if (this.children.size() > 0) {
			LineBlock tail = this.CreateEmptyCopy();
			tail._1(this);
			tail.czl(this);
			tail.setParent(this._1());
			while (this.children.size() > 0) {
				if (tail.children.size() == 0) {
					tail.AddChild((LayoutChild)this.children.RemoveLast());
				}
				else {
					LayoutChild last = (LayoutChild)this.children.last();
					if (!last.keepWithNextOnPage()) {
						break;
					}
					tail.PrependChild((LayoutChild)this.children.RemoveLast());
				}
			}
			return tail;
		}
		return null;
	}
	/// <summary>
	/// Also true when there are no children.
	/// </summary>
	public bool allChildrenHaveKeepWithNext() {
		foreach (Area child in this.children) {
			if (!child.keepWithNextOnPage()) {
				return false;
			}
		}
		return true;
	}
	public bool onlyOneChild() {
		return this.children.size() == 1;
	}
	/// <summary>
	/// Only the first child has to split for this block to split; an empty block returns null
	/// rather than an empty list.
	/// </summary>
	protected override GenericList getChildrenWhichWouldNeedToSplitForThisToSplit() {
		if (this.children.Count == 0) {
			return null;
		}
		GenericList firstChild = new GenericList();
		firstChild.Add(this.children.first());
		return firstChild;
	}
	public override void moveMarkers() {
		foreach (LayoutChild child in this.children) {
			if (child is BlockArea) {
				((BlockArea)child).moveMarkers();
			}
		}
	}
	/// <summary>
	/// Depth is the own cza() plus each non-absolute block's or LineSet's space-before and depth,
	/// e.g. 10 + (5 + 40) + (0 + 20) = 75; when _7() is true it is at least czo(). After
	/// base._2(rc), df.ao._4 receives the part above the own depth.
	/// </summary>
	public override void recalcOwnBPD(RenderContext rc) {
		int ownDepth = this.cza();
		this.df.aq = ownDepth;
		foreach (LayoutChild child in this.children) {
			if (!child.isAbsolutelyPositioned()) {
				if (child is BlockArea) {
					BlockArea block = (BlockArea)child;
					this.df.aq = this.df.aq + block.df._9;
					this.df.aq = this.df.aq + block.df.aq;
				}
				else if (child is LineSet) {
					LineSet lineSet = (LineSet)child;
					this.df.aq = this.df.aq + lineSet.df._9;
					this.df.aq = this.df.aq + lineSet.df.aq;
				}
			}
		}
		if (this._7()) {
			this.df.aq = System.Math.Max(this.df.aq, this.czo());
		}
		base._2(rc);
		this.df.ao._4 = this.df.aq - ownDepth;
	}
	/// <summary>
	/// A handler from rc._1(this) runs first when present, then czc(), then the children expand.
	/// </summary>
	public override void performPostLayoutExpansionAndAlignment(RenderContext rc) {
		PostLayoutHandler handler = rc._1(this);
		if (handler != null) {
			handler._1(rc, this);
		}
		this.czc();
		this.ExpandChildrenPostLayout(rc);
	}
}
