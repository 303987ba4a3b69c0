/*
 * Stacks blocks that span all columns as one sequence. formatAndSplit hands the children to
 * SequenceLayout.Place with the smaller of the stored limit and the given limit, and the
 * getLargest methods return the first and last child.
 */
using System;
using xslfo.properties;

class StackedBlockSequence : BlockSequence {
	public StackedBlockSequence(RenderContext rc) {
		context = rc;
		includesAll = true;
	}
	public override bool formatAndSplit(PageContext2 pc, RegionArea region, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing, ObjectList overflowBlocks, bool rearrangeForSmallerHeight) {
		int height = Math.Min(limitIndex, blockProgressionDimensionLimit);
		SequenceLayout.Place(null, overflowBlocks, pc.Page, region, this, children, height, spacing);
		// A null or empty overflow list means no page break.
		return overflowBlocks != null && overflowBlocks.Size() > 0;
	}
	public override void recalcOwnBPDAfterLockCheck(RenderContext rc) {
		int start = 0;
		area.Height = start;
		int minimum = 0;
		foreach (IAreaNode node in children) {
			if (!node.isAbsolutelyPositioned() && node is Block) {
				Block block = (Block)node;
				// AreaUtils.IncludesSpaces decides whether the spaces are added separately or come
				// inside TotalHeight; absolutely positioned nodes add nothing.
				if (AreaUtils.IncludesSpaces(this, block)) {
					area.Height += block.area.Height + block.area.SpaceBefore + block.area.SpaceAfter;
				} else {
					area.Height += block.area.TotalHeight;
				}
			}
		}
		area.Height = Math.Max(area.Height, minimum);
		ApplyMinimumBlockHeight(rc);
		area.Adjustment.HeightIncrease = area.Height - start;
	}
	public override Block getLargestFirstBlockAfterFormatting() {
		return GetFirstBlock();
	}
	public override Block getLargestLastBlockAfterFormatting() {
		return GetPageAncestor();
	}
}
