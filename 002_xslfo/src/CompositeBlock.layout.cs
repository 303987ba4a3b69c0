/// <summary>
/// The layout side of CompositeBlock: the split at a page end, display-align, and the
/// white-space settings read by the text handling.
/// </summary>
internal partial class CompositeBlock
{
	private WhitespaceTreatment whitespaceTreatment = WhitespaceTreatment.IgnoreIfSurroundingLinefeed;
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
		int heldBack = 0;
		int orphans = @get(142).getInteger();
		int widows = @get(143).getInteger();
		// With keeps ignored, widows and orphans do not count either.
		if (context.IgnoreKeeps) {
			orphans = (widows = 0);
		}
		if (this.widowsAndOrphansPreventSplit(widows, orphans)) {
			return null;
		}
		bool wasAtTopOfPage = context.AtTopOfPage;
		bool atTop = context.AtTopOfPage;
		CompositeBlock head = this.CreateEmptyCopy();
		head.initialiseHead(this);
		if (this.children.Count == 0) {
			return head;
		}
		int remaining = context.AvailableSpace;
		IAreaNode child = null;
		bool mustBreak = false;
		// Children that keep with the next are held back by index until a later child is taken.
		// They then move together, so a keep chain never ends on this page unless all of it fits.
		while (this.children.Count - heldBack > 0 && remaining > 0) {
			bool breakBefore = false;
			bool breakAfter = false;
			child = (IAreaNode)this.children[heldBack];
			int depth = child.getAreaRO().aq;
			if (child is Block) {
				Block block = (Block)child;
				depth += block.area._10;
				// the names of these two are swapped: GetBreakAfterType reads break-before (138)
				breakBefore = BreakTypeHelper.IsPageBreak(block.GetBreakAfterType());
				breakAfter = block.IsPageBreakBefore();
			}
			// A break-before is honoured only away from the page top, so a page is never left
			// empty. When the block is cut at its forced breaks only, a break-before on its first
			// child is one on the block itself, so it does not cut here.
			if (breakBefore && !atTop && !(context.SplitAtBreaks && heldBack == 0 && head.children.Count == 0)) {
				mustBreak = true;
			}
			if (mustBreak || depth > remaining) {
				break;
			}
			bool take = false;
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
			// After the first child, later ones are no longer at the page top.
			atTop = false;
			remaining -= depth;
			if (breakAfter) {
				mustBreak = true;
			}
		}
		if (this.children.Count == 0) {
			return head;
		}
		// The first child that did not fit whole is offered a partial split into the remaining
		// space.
		if (!mustBreak) {
			child = (IAreaNode)this.children[heldBack];
			bool nothingSplit = true;
			if (child is Block) {
				Block block = (Block)child;
				BreakContext childContext = new BreakContext(context);
				childContext.AvailableSpace = remaining;
				childContext.AtTopOfPage = (atTop && head.children.Count == 0);
				Block split = block.SplitBlock(childContext);
				if (split != null) {
					nothingSplit = false;
					while (heldBack > 0) {
						head.AddNode((IAreaNode)this.children.RemoveFirst());
						heldBack--;
					}
					head.add(split);
					atTop = false;
				}
			}
			else if (child is LineBlockArea) {
				LineBlockArea lineSet = (LineBlockArea)child;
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
			if (head.children.Count == 0 && nothingSplit) {
				return null;
			}
			// A trailing line set with fewer lines than orphans is moved back to the rest. It
			// stays only when it is the sole content at the page top, to avoid looping forever.
			if (orphans > 1 && head.children.Count > 0) {
				IAreaNode lastOfHead = (IAreaNode)head.children.Last();
				if (lastOfHead is LineBlockArea) {
					LineBlockArea lastLines = (LineBlockArea)lastOfHead;
					if (lastLines.getPendingLineCount() < orphans && (!wasAtTopOfPage || head.children.Count != 1)) {
						head.children.RemoveLast();
						this.PrependNode(lastLines);
					}
				}
			}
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
