/*
 * Holds a block's lines in two lists: committed lines in allLines and a working set in
 * pendingLines, which layout, splitting, depth and visitors read. layoutLines runs the block
 * layout engine and then a stacker from LineStackerFactory gives the pending lines depths and
 * positions. splitAt moves the leading pending lines that fit into a new LineBlockArea and leaves
 * the rest here, honouring keep-together, orphans and widows unless forced. The estimated depth is
 * cached, and every call that changes or hands out a line list clears the cache flag.
 */
using System;
using System.Diagnostics;

internal class LineBlockArea : FlowObject2, IAreaNode, DepthEstimatedNode, ICloneable, IBlockSplittable, IFlowOwner, ISplittable, IPositionable, IAreaSource
{
	/// <summary>
	/// Whether area.estimatedDepth still matches the lists; see getEstimatedDepth.
	/// </summary>
	private bool depthValid;
	/// <summary>
	/// Set by seal and not cleared anywhere in this class.
	/// </summary>
	private bool hasBeenSealed;
	private ObjectList allLines = new ObjectList();
	private ObjectList pendingLines = new ObjectList();

	public LineBlockArea(Block parent)
	{
		setParent(parent);
		base.AdoptProperties(parent);
	}

	public override object Clone()
	{
		LineBlockArea copy = (LineBlockArea)base.Clone();
		if (allLines != null) {
			copy.allLines = (ObjectList)allLines.Clone();
		}
		if (pendingLines != null) {
			copy.pendingLines = (ObjectList)pendingLines.Clone();
		}
		return copy;
	}

	public bool hasAllLines()
	{
		return allLines.Count > 0;
	}

	public void addCommittedLine(LineArea line)
	{
		if (line != null) {
			allLines.Add(line);
			// Adding a line makes this set its parent and invalidates the cached depth.
			line.setParent(this);
			depthValid = false;
		}
	}

	public void addPendingLine(LineArea line)
	{
		if (line != null) {
			pendingLines.Add(line);
			line.setParent(this);
			depthValid = false;
		}
	}

	public void insertPendingLine(int index, LineArea line)
	{
		if (line != null) {
			pendingLines.Insert(index, line);
			line.setParent(this);
			depthValid = false;
		}
	}

	public int getPendingLineCount()
	{
		return pendingLines.Count;
	}

	public int GetPageAncestor()
	{
		return allLines.Count;
	}

	public LineArea popPendingLine()
	{
		depthValid = false;
		return (LineArea)pendingLines.pop();
	}

	public void clearPendingLines()
	{
		depthValid = false;
		pendingLines.Clear();
	}

	public ObjectList getPendingLines()
	{
		// Handing out the list clears the depth cache, since the caller may change it.
		depthValid = false;
		return pendingLines;
	}

	public ObjectList getAllLines()
	{
		depthValid = false;
		return allLines;
	}

	public bool isSealed()
	{
		return hasBeenSealed;
	}

	public void seal()
	{
		hasBeenSealed = true;
	}

	public bool GetRegionAncestor()
	{
		return true;
	}

	private bool mustKeepTogether(Block block, bool force, int available)
	{
		if (block == null) {
			return false;
		}
		// Kept together only if the block asks for it, force is off and available exceeds
		// area.an.height; a null block never is.
		if (((FlowObject2)block).ShouldKeepTogether(available) && !force && available > area.an.height) {
			return true;
		}
		return false;
	}

	private bool hasNoPendingLines()
	{
		return pendingLines == null || pendingLines.size() == 0;
	}

	private bool canSplitWithin(int available, int widows, int orphans)
	{
		int depth = 0;
		// The first orphans lines, or fewer if the list is shorter, must fit in available.
		for (int i = 0; i < orphans && i < pendingLines.Count; i++) {
			LineArea line = (LineArea)pendingLines[i];
			depth += line.area.bpd;
		}
		if (depth > available) {
			return false;
		}
		// At least widows lines must remain after the first orphans: 5 lines with orphans 2 leave
		// 3, enough for widows up to 3.
		if (pendingLines.Count - orphans < widows) {
			return false;
		}
		return true;
	}

	public bool canBeSplit(BreakContext context)
	{
		Block block = (Block)GetParent();
		if (mustKeepTogether(block, context.mustSplit, context.availableDepth) || hasNoPendingLines()) {
			return false;
		}
		// A single line cannot be split.
		if (pendingLines.size() == 1) {
			return false;
		}
		int orphans = @get(142).getInteger();
		int widows = @get(143).getInteger();
		if (!canSplitWithin(context.availableDepth, widows, orphans)) {
			return false;
		}
		return true;
	}

	private void moveFittingLines(int available, bool force, LineBlockArea target)
	{
		ObjectList lines = getPendingLines();
		int remaining = available;
		while (lines.Count > 0) {
			LineArea line = (LineArea)lines.first();
			int depth = line.getBlockProgressionDimension();
			// A line that would use up the room exactly is not moved: with 3000 left, a 3000 line
			// stops the loop.
			if (remaining - depth <= 0) {
				break;
			}
			remaining -= depth;
			target.addPendingLine(line);
			// Moved lines leave this set, so what stays here is what did not fit.
			lines.removeFirst();
		}
	}

	public LineBlockArea splitAt(RenderContext rc, Block block, int available, bool force, int widows, int orphans)
	{
		depthValid = false;
		if (mustKeepTogether(block, force, available) || hasNoPendingLines()) {
			return null;
		}
		// The new set has the same block, this set's properties and an area from AreaCopier.Copy.
		LineBlockArea split = new LineBlockArea(block);
		split.AdoptProperties(this);
		split.area = AreaCopier.Copy(area);
		int count = pendingLines.Count;
		// One line moves only when forced, and then only if it fits.
		if (count == 1) {
			if (!force) {
				return null;
			}
			moveFittingLines(available, force, split);
		} else {
			if (!canSplitWithin(available, widows, orphans) && !force) {
				return null;
			}
			moveFittingLines(available, force, split);
		}
		// Nothing fitted: no split, and this set keeps every pending line.
		if (split.getPendingLineCount() == 0) {
			return null;
		}
		((FlowObject2)split).RecalcIfUnlocked(rc);
		base.RecalcIfUnlocked(rc);
		if (split.getPendingLines().Count > 0) {
			// After a split the committed lines are dropped; this set now holds only the leftover
			// pending lines.
			allLines.Clear();
		}
		return split;
	}

	public override void dumpPosition()
	{
		// Each list is dumped one trace level deeper, committed lines first.
		Trace.IndentLevel++;
		foreach (LineArea line in allLines) {
			line.dumpPosition();
		}
		Trace.IndentLevel--;
		Trace.IndentLevel++;
		foreach (LineArea line in pendingLines) {
			line.dumpPosition();
		}
		Trace.IndentLevel--;
	}

	public bool ShouldKeepTogether(int available)
	{
		// No pending lines count as keep-together; otherwise the first pending line decides
		// through fitsInWidth.
		if (pendingLines == null || pendingLines.Count == 0) {
			return true;
		}
		LineArea first = (LineArea)pendingLines[0];
		return first.fitsInWidth(available);
	}

	public void calculateTraitsRecursively(RenderContext rc, Orientation orientationOfParent)
	{
		base.SetOrientation(orientationOfParent);
		// Only committed lines get the orientation passed on.
		foreach (LineArea line in allLines) {
			line.calculateTraitsRecursively(rc, orientationOfParent);
		}
	}

	public void restorePendingFromAll()
	{
		depthValid = false;
		pendingLines.Clear();
		// Pending becomes the committed lines, in order.
		pendingLines.AddRange(allLines);
	}

	public bool isAbsolutelyPositioned()
	{
		return false;
	}

	public void layoutLines(RenderContext rc, Orientation orientation)
	{
		// Nothing at all: only the set's own metrics are recalculated.
		if (allLines.Count < 1 && pendingLines.Count == 0) {
			base.RecalcIfUnlocked(rc);
			return;
		}
		FlowObject2 parent = GetParent();
		BlockLayoutEngine engine = rc.getLayoutEngine();
		// The engine works on area.an.width, so placeInParent sets it before calling layoutLines.
		engine.LayoutBlock(rc, area.an.width, this);
		// If no pending lines remain after the engine, there is nothing to stack.
		if (pendingLines.Count < 1) {
			base.RecalcIfUnlocked(rc);
			return;
		}
		// The stacker is chosen from the parent's orientation and line-stacking strategy;
		// stackBlockLines sets each line's depth before positionLines uses it to step the lines.
		LineStackerBase stacker = LineStackerFactory.createStacker(rc, this, parent.position.orientation);
		stacker.stackBlockLines((Block)parent, getPendingLines());
		stacker.positionLines(this, area.an.x, area.an.y);
		base.RecalcIfUnlocked(rc);
	}

	public override void offsetChildren(int x, int y)
	{
		// Only pending lines move; each shifts its own area, then its inlines.
		foreach (LineArea line in pendingLines) {
			line.ShiftArea(x, y);
			line.offsetChildren(x, y);
		}
	}

	public int getEstimatedDepth()
	{
		if (depthValid) {
			return area.estimatedDepth;
		}
		area.estimatedDepth = 0;
		// Pending lines are summed; when there are none, committed lines count only if they hold
		// text characters, so empty lines add no depth.
		if (pendingLines.Count > 0) {
			foreach (LineArea line in pendingLines) {
				area.estimatedDepth += line.getEstimatedDepth();
			}
		} else {
			foreach (LineArea line in allLines) {
				int depth = line.getEstimatedDepth();
				int chars = line.getTextCharCount();
				if (chars > 0) {
					area.estimatedDepth += depth;
				}
			}
		}
		depthValid = true;
		return area.estimatedDepth;
	}

	public bool ResetCachedMetrics()
	{
		// True when only pending lines exist and the first one's width differs from the set's:
		// 95000 against 100000 gives true. The getPendingLines call also clears the depth cache.
		if (!hasAllLines() && getPendingLineCount() > 0) {
			LineArea first = (LineArea)getPendingLines().first();
			if (first.area.ipd != area.ipd) {
				return true;
			}
		}
		return false;
	}

	public override void recalcOwnBPDAfterLockCheck(RenderContext rc)
	{
		// Own depth is the sum of the pending lines' depths; committed lines do not count.
		area.bpd = 0;
		for (int i = 0; i < pendingLines.Count; i++) {
			LineArea line = (LineArea)pendingLines[i];
			area.bpd += line.area.bpd;
		}
	}

	public void RecalcIfUnlocked(RenderContext rc)
	{
		if (allLines == null) {
			return;
		}
		foreach (LineArea line in allLines) {
			line.RecalcIfUnlocked(rc);
		}
	}

	public void dispatchLayout(RenderContext rc)
	{
		AreaHandler handler = rc.getHandler(this);
		if (handler != null) {
			handler.handle(rc, this);
		}
	}

	public bool hasOverflowLines(int minimum, int range)
	{
		if (pendingLines != null) {
			int count = pendingLines.size();
			// True only strictly between minimum and minimum + range: with 3 and 2, only 4 lines
			// qualify.
			if (count > minimum && count < minimum + range) {
				return true;
			}
		}
		return false;
	}

	public void getLengthOfLongestLineForTableAutoFormat(LineLengthStats mc)
	{
		// Pending lines are measured when there are any, otherwise the committed ones.
		if (pendingLines != null && pendingLines.size() > 0) {
			foreach (LineArea line in pendingLines) {
				line.getLengthOfLongestLineForTableAutoFormat(mc);
			}
		} else if (allLines != null && allLines.size() > 0) {
			foreach (LineArea line in allLines) {
				line.getLengthOfLongestLineForTableAutoFormat(mc);
			}
		}
	}

	public void ApplyAncestorList(ObjectList images)
	{
		// Only pending lines contribute.
		if (pendingLines != null && pendingLines.size() > 0) {
			foreach (LineArea line in pendingLines) {
				line.ApplyAncestorList(images);
			}
		}
	}

	public AreaWriter getWriter()
	{
		return RowGroupWriter.Instance();
	}

	public int getImpliedIPD()
	{
		int widest = 0;
		if (pendingLines != null) {
			foreach (LineArea line in pendingLines) {
				widest = Math.Max(widest, line.getImpliedIPD());
			}
		}
		return widest;
	}

	public void absorbLines(LineBlockArea other)
	{
		// The other set's committed lines become committed here and take this set as parent.
		if (other.allLines != null) {
			foreach (LineArea line in other.allLines) {
				addCommittedLine(line);
			}
		}
	}

	public void placeInParent(PageContext2 page, int indent, FlowObject2 parent, int offset, Orientation orientation)
	{
		area.indent = indent;
		base.ResetCachedMetrics();
		// Geometry comes from the parent's content box: parent x 0, width 100000 and indent 5000
		// give lines starting at x 5000 with 95000 of width; y is the parent's y less offset.
		area.x = parent.area.an.x;
		area.an.x = area.x + area.indent;
		area.y = area.an.y = parent.area.an.y - offset;
		area.ipd = parent.area.an.width - area.indent;
		area.an.width = area.ipd;
		// Layout runs last, once x, y and width are set.
		layoutLines(page.renderContext, orientation);
	}

	public void accept(AreaVisitor visitor)
	{
		visitor.visit(this);
		if (pendingLines != null) {
			// Visitors reach pending lines only.
			pendingLines.accept(visitor);
		}
	}
}
