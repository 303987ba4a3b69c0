/// <summary>
/// Cell placement: each cell is placed at the top of the row, moved to the start of its first
/// column and given the width of the columns it spans, then its content is laid out; the row
/// height follows from its cells.
/// </summary>
internal partial class TableRow
{
	public override void positionChildBlocks(PageContext2 pc, FlowObject2 controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing)
	{
		TableArea table = GetListSelfOrAncestor();
		int[] widths = null;
		int separation = 0;
		if (table != null)
		{
			widths = table.IsPlacedInFlow();
			// Under separate borders, border-separation lies before the first column, between
			// columns and after the last one.
			if (!BorderUtil.IsCollapsed(table))
			{
				separation = BorderUtil.GetInlineBorderSpacing(table);
			}
		}
		foreach (TableCell cell in this.cells)
		{
			RegionLayoutCalculator._1(pc, dk.cuh, controllingReferenceArea, (FlowObject2)this, cell, BorderUtil.GetRowSeparation(this), 1);
			if (widths != null && widths.Length > 0)
			{
				int first = System.Math.Min(System.Math.Max(0, (int)cell.GetRowIndex()), widths.Length - 1);
				int last = System.Math.Min((int)cell.InheritPageSequenceValue(), widths.Length - 1);
				int offset = separation;
				for (int i = 0; i < first; i++)
				{
					offset += widths[i] + separation;
				}
				int width = 0;
				for (int i = first; i <= last; i++)
				{
					width += widths[i];
				}
				width += separation * (last - first);
				cell.area.ao = width;
				cell.area.an._3 = width - cell.GetTotalInlineSpaceBoth();
				cell.ShiftArea(area.an._1 + offset - cell.area._5, 0);
			}
			SpaceResolver cellSpacing = ((SpaceResolver)spacing.Clone()).Fork(cell);
			cell.positionChildBlocks(pc, controllingReferenceArea, cell.ResetCachedMetrics(), cell.IsOverflowClipped(), cellSpacing);
		}
		((FlowObject2)this).RecalcIfUnlocked(pc._1);
	}
}
