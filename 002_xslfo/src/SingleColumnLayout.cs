using torbera.logging;

/// <summary>
/// Flow layout of a region with one column: the top-level blocks are stacked from the top of the
/// region. For the body (an overflow list is given) a block that does not fit is split, its
/// remainder and the blocks after it go to overflow, and forced page breaks end the page. Static
/// regions, footnote regions and separators (no overflow list) take all their blocks.
/// </summary>
internal partial class SingleColumnLayout : RegionLayoutCalculator, ILayoutable
{
	public SingleColumnLayout(RegionArea region, RenderContext rc) : base(region, rc)
	{
	}

	public void layout(LayoutContext context, ObjectList overflow)
	{
		RegionArea region = GetRegion();
		ObjectList children = region.getTopLevelBlocks();
		if (children.Count == 0)
		{
			return;
		}
		RenderContext rc = GetRenderContext();
		bool canOverflow = overflow != null && !region.isLimited();
		// footnotes met in the blocks are collected into the footnote region of the body
		PageContext2 pc;
		if (canOverflow)
		{
			pc = new PageContext2(rc, region.getFootnoteRegion());
		}
		else
		{
			pc = new PageContext2(rc);
		}
		pc.Page = region.GetParentPage();
		Orientation wm = region.dk.cuh;
		int limit = region.GetRegionAncestor();

		// the blocks are taken from a copy of the list; the region's list is refilled with the
		// blocks (and block parts) placed on this page
		ObjectList flow = new ObjectList(children);
		children.Clear();
		SpaceResolver spacing = new SpaceResolver();
		spacing.CollapseMode = true;
		spacing.Collapsible = true;
		spacing.Depth = 1;
		Block previous = null;
		Block splitRemainder = null;
		Block cutRest = null;
		int used = 0;
		while (flow.Count > 0)
		{
			Block block = (Block)flow[0];
			flow.RemoveAt(0);
			bool atTop = children.Count == 0;

			// a forced break before a block that is not the first on the page starts a new page
			if (canOverflow && !atTop && (StartsWithPageBreak(block) || block.GetColumnBreakAfter() == BreakType.Column))
			{
				flow.Insert(0, block);
				break;
			}

			// forced breaks inside the block: the part before the first break is laid out here,
			// the block keeps the rest for the next page; when nothing is left, the block ended
			// with a break-after (its own or its last child's), which ends the page too
			bool breakAfter = false;
			if (canOverflow && block.containsChildrenWithPageBreaks(atTop))
			{
				BreakContext breaks = new BreakContext();
				breaks.AvailableHeight = int.MaxValue;
				breaks.Force = true;
				breaks.Context = rc;
				breaks.SplitAtBreaks = true;
				Block head = block.SplitBlock(breaks);
				if (head != null)
				{
					if (!block.isEmpty())
					{
						flow.Insert(0, block);
					}
					breakAfter = true;
					block = head;
				}
			}

			PrepareBlock(rc, block, wm);
			// The rest of a block split on an earlier page has the sizes of that layout. When it
			// is much deeper than the page, only a part of it some pages deep is laid out here, so
			// a long block is not laid out again whole on every page; the two parts left over are
			// joined again below.
			if (canOverflow && cutRest == null && !breakAfter && block.HasPageState() && limit > 0 && block.area.aq > 3 * limit)
			{
				BreakContext cut = new BreakContext();
				cut.AvailableSpace = 2 * limit;
				cut.AtTopOfPage = true;
				cut.IgnoreKeeps = true;
				cut.FinalPass = false;
				cut.RenderContext = rc;
				bool first = ((FlowObject2)block).IsFirstInPage();
				bool last = ((FlowObject2)block).IsLastInPage();
				Block head = block.SplitBlock(cut);
				if (head != null && !block.isEmpty())
				{
					// the cut is no page boundary: the part laid out keeps the edges of the block
					((FlowObject2)head).SetPageBoundaries(first, last);
					flow.Insert(0, block);
					cutRest = block;
					block = head;
				}
			}

			spacing.Resolve(previous, block);
			block.area._10 = spacing.Resolved;
			RegionLayoutCalculator._1(pc, wm, region, region, block, used, 1);
			SpaceResolver childSpacing = spacing.Fork(block);
			block.positionChildBlocks(pc, region, block.ResetCachedMetrics(), block.IsOverflowClipped(), childSpacing);
			spacing.ApplySpaceAfter(rc, childSpacing, block);
			// an absolutely positioned block takes no room in the flow
			if (block.isAbsolutelyPositioned())
			{
				block.PositionAbsolutely(pc, region);
				children.Add(block);
				continue;
			}

			int extent = block.area._10 + GetExtent(wm, block) + block.area._11;
			if (canOverflow && used + extent > limit)
			{
				BreakContext fit = new BreakContext();
				fit.AvailableSpace = limit - used;
				fit.AtTopOfPage = atTop;
				fit.IgnoreKeeps = false;
				fit.FinalPass = false;
				fit.RenderContext = rc;
				Block part = block.SplitBlock(fit);
				if (part != null)
				{
					// the part that fits stays at the place computed above; the block keeps the
					// rest, which is laid out again on the next page
					children.Add(part);
					if (!block.isEmpty())
					{
						flow.Insert(0, block);
						splitRemainder = block;
					}
					break;
				}
				if (!atTop)
				{
					flow.Insert(0, block);
					// blocks kept with the next one (or that the next keeps with the previous) go
					// with it to the next page
					while (children.Count > 1)
					{
						Block last = (Block)children[children.Count - 1];
						if (!last.keepWithNextWithinPage() && !((FlowObject2)flow[0]).KeepWithPreviousOnPageOrColumn())
						{
							break;
						}
						children.RemoveAt(children.Count - 1);
						flow.Insert(0, last);
					}
					break;
				}
				// the page is empty: the block is placed whole, without a space before that
				// SplitBlock dropped for leaving it no room, and overflows if it still does not fit
				extent = block.area._10 + GetExtent(wm, block) + block.area._11;
				if (used + extent > limit)
				{
					Logger.getLogger().warning(block.getBlockDescriptionForErrorMessages() + " at " + block.GetLocationText() + " does not fit in region " + region.GetRegionName() + " and cannot be split, it overflows the page");
				}
			}

			children.Add(block);
			used += extent;
			previous = block;
			// with one column, a break after to the next column (GetColumnBreakBefore reads
			// break-after, 137) is one to the next page
			if (canOverflow && flow.Count > 0 && (breakAfter || BreakTypeHelper.IsPageBreak(PageContext.GetPageBreakAfter(block)) || block.GetColumnBreakBefore() == BreakType.Column))
			{
				break;
			}
		}
		if (canOverflow && pc.footnoteRegion != null)
		{
			// the footnotes cited in the blocks laid out here (a block split here may keep them
			// in its remainder); FootnoteLayouter keeps those whose citation is on the page
			ObjectList footnotes = new ObjectList();
			foreach (Block placed in children)
			{
				placed.getNestedFootnotes(footnotes);
			}
			if (splitRemainder != null)
			{
				splitRemainder.getNestedFootnotes(footnotes);
			}
			if (cutRest != null)
			{
				cutRest.getNestedFootnotes(footnotes);
			}
			AddFootnotes(pc.footnoteRegion, footnotes);
		}
		// the part of a cut block not placed here joins the rest of the block again
		if (cutRest != null && flow.Count > 1 && object.ReferenceEquals(flow[1], cutRest))
		{
			Block left = (Block)flow[0];
			if (left.HasSameInstanceId(cutRest) && cutRest.TryPrepend(left))
			{
				flow.RemoveAt(0);
			}
		}
		if (overflow != null)
		{
			overflow.AddRange(flow);
		}
		else if (flow.Count > 0)
		{
			children.AddRange(flow);
		}
	}

	/// <summary>
	/// adds footnotes (FootnoteBlock) to the footnote region of a body, each once
	/// </summary>
	public static void AddFootnotes(RegionArea footnoteRegion, ObjectList footnotes)
	{
		foreach (object footnote in footnotes)
		{
			Block block = footnote as Block;
			if (block != null)
			{
				footnoteRegion.AddBlockIfMissing(block);
			}
		}
	}

	/// <summary>
	/// True when the block starts with a forced page break: its own break-before, or one on the
	/// child it begins with (the rest of a block cut at a forced break begins with that child).
	/// </summary>
	internal static bool StartsWithPageBreak(Block block)
	{
		while (block != null)
		{
			// GetBreakAfterType reads break-before (138), IsPageBreakBefore break-after (137)
			if (BreakTypeHelper.IsPageBreak(block.GetBreakAfterType()))
			{
				return true;
			}
			CompositeBlock composite = block as CompositeBlock;
			if (composite == null || composite.GetChildren() == null || composite.GetChildren().Count == 0)
			{
				return false;
			}
			block = composite.GetChildren()[0] as Block;
		}
		return false;
	}

	/// <summary>
	/// Readies a top-level block for layout in a region of orientation wm: the work a block does
	/// before its indents are known (tables), then its traits and orientation, recursively (this
	/// also groups its lines into line sets).
	/// </summary>
	public static void PrepareBlock(RenderContext rc, Block block, Orientation wm)
	{
		block.processBeforeCalculatingIndents(rc);
		block.calculateTraitsRecursively(rc, wm);
	}

	/// <summary>
	/// the block progression size of a block in a region of orientation wm
	/// </summary>
	private static int GetExtent(Orientation wm, Block block)
	{
		if (AreaUtils._2(wm, block.dk.cuh))
		{
			return block.area.aq;
		}
		return block.area.ao;
	}
}
