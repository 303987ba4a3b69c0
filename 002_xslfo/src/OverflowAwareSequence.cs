using System;
using xslfo.properties;
using torbera.logging;

/// <summary>
/// Column sequence that logs overflow warnings when a block asks for them.
/// </summary>
partial class OverflowAwareSequence : BlockSequence {
	private int columnCount;
	public OverflowAwareSequence(RenderContext rc) {
		context = rc;
	}
	private void ReportOverflow(MultiColumnRegion region, Block block) {
		// Nothing is reported unless property 291 is specified as "true".
		if ("true".Equals(block.GetSpecifiedValue(291))) {
			if (block.HasSpecifiedProperty(100) || block.HasSpecifiedProperty(97)) {
				overflowState.Overflowed = true;
			}
			overflowState.Overflowed = true;
			overflowState.Reported = true;
			string text = block.GetNodeNameValue();
			if (text == null) {
				text = "unknown";
			}
			Logger logger = Logger.getLogger();
			logger.info("ibex-warn-on-overflow: formatting object id='" + text + "'");
			if (region != null) {
				object[] parts = new object[5];
				parts[0] = "ibex-warn-on-overflow: containing region column height=";
				// Lengths are in thousandths of a point; dividing by 1000 gives points, and
				// 0.035277776 converts points to cm (72 pt = 2.54 cm).
				parts[1] = region.area.Height / 1000;
				parts[2] = "pts(";
				parts[3] = region.area.Height / 1000 * 0.035277776f;
				parts[4] = "cm)";
				logger.info(string.Concat(parts));
				logger.info("ibex-warn-on-overflow: name of containing region=" + region.GetName());
				FlowObject2 pageSequence = region.GetPageSequenceAncestor();
				if (pageSequence != null) {
					logger.info("ibex-warn-on-overflow: name of containing page master=" + pageSequence.get(186).getSpecified());
				}
			}
		}
	}
	private void ReportOverflowAmount(RegionArea region, int columns, Block block, int height) {
		int limit = 0;
		if (block.HasSpecifiedProperty(100)) {
			limit = block.get(100).getMps(region);
		} else if (block.HasSpecifiedProperty(97)) {
			Property property = block.get(97);
			Property effective = property;
			if (effective is ConditionalLength) {
				effective = property.get(282);
				if (effective.isAuto()) {
					effective = property.get(283);
				}
			}
			limit = effective.getMps(region);
		}
		// The limit is per column, so with 3 columns a limit of 200000 becomes 600000.
		limit *= columns;
		if (limit > 0 && height > limit) {
			// An overflow of 15500 is logged as 15 pt after integer division, about 0.53 cm.
			int overflow = (height - limit) / 1000;
			Logger logger = Logger.getLogger();
			object[] parts = new object[5];
			parts[0] = "ibex-warn-on-overflow: block has overflowed by ";
			parts[1] = overflow;
			parts[2] = "pts(";
			parts[3] = overflow * 0.035277776f;
			parts[4] = "cm)";
			logger.info(string.Concat(parts));
		}
	}
	/// <summary>
	/// Moves trailing keep-with-next blocks from one column to the front of the moved list. If
	/// every block in the column keeps, nothing moves.
	/// </summary>
	private void MoveTrailingKeeps(ObjectList moved, ObjectList[] columns, Block[] lastBlocks, int index) {
		bool allKeep = true;
		foreach (Block block in columns[index]) {
			KeepWithNext keepWithNext = block.getKeepWithNext();
			if (!keepWithNext.WithinPage && !keepWithNext.WithinColumn) {
				allKeep = false;
				break;
			}
		}
		if (!allKeep) {
			while (columns[index].Size() > 0) {
				Block last = (Block)columns[index].Last();
				KeepWithNext lastKeep = last.getKeepWithNext();
				if (lastKeep.WithinPage || lastKeep.WithinColumn) {
					moved.AddFirst(last);
					columns[index].RemoveLast();
				} else {
					// The first block from the end without a keep becomes that column's last
					// block.
					lastBlocks[index] = last;
					return;
				}
			}
		}
	}
	/// <summary>
	/// Picks among the first blocks of each column, preferring those whose space-before retain
	/// value is "retain"; with several candidates, the largest optimum space wins.
	/// </summary>
	public override Block getLargestFirstBlockAfterFormatting() {
		Block[] firsts = new Block[columnCount];
		foreach (Block block in children) {
			int column = block.InheritPageSequenceValue();
			// Column indexes out of range are ignored, and only the first block seen in each
			// column counts.
			if (column >= 0 && column < firsts.Length && firsts[column] == null) {
				firsts[column] = block;
			}
		}
		ObjectList retained = new ObjectList();
		int i;
		string specified;
		for (i = 0; i < firsts.Length; i++) {
			if (firsts[i] != null) {
				specified = firsts[i].get(84).get(284).getSpecified();
				if ("retain".Equals(specified)) {
					retained.Add(firsts[i]);
				}
			}
		}
		if (retained.Size() > 0) {
			if (retained.Size() == 1) {
				return (Block)retained.First();
			}
			return FindLargestSpace(retained);
		} else {
			return FindLargestSpace(firsts);
		}
	}
	private Block FindLargestSpace(Block[] blocks) {
		Block result = null;
		LengthTriplet largest = null;
		for (int i = 0; i < blocks.Length; i++) {
			if (blocks[i] != null) {
				SpaceSpec spec = new SpaceSpec();
				spec.ApplyAfterBlock(blocks[i]);
				if (largest == null) {
					largest = spec.GetLength();
					result = blocks[i];
				} else {
					LengthTriplet length = spec.GetLength();
					// A strict comparison keeps the earliest block on ties.
					if (length.GetOptimum() > largest.GetOptimum()) {
						largest = length;
						result = blocks[i];
					}
				}
			}
		}
		return result;
	}
	private Block FindLargestSpace(ObjectList list) {
		Block[] blocks = new Block[list.Size()];
		int index = 0;
		foreach (Block block in list) {
			blocks[index++] = block;
		}
		return FindLargestSpace(blocks);
	}    public override Block getLargestLastBlockAfterFormatting() {
		Block[] lasts = new Block[columnCount];
		{
			foreach (Block block in children) {
				int column = block.InheritPageSequenceValue();
				// A later block in the same column replaces an earlier one, so each column keeps
				// its last block.
				if (column >= 0 && column < lasts.Length) {
					lasts[column] = block;
				}
			}
		}
		ObjectList retained = new ObjectList();
		int i;
		string specified;
		for (i = 0; i < lasts.Length; i++) {
			if (lasts[i] != null) {
				specified = lasts[i].get(85).get(284).getSpecified();
				if ("retain".Equals(specified)) {
					retained.Add(lasts[i]);
				}
			}
		}
		if (retained.Size() > 0) {
			if (retained.Size() == 1) {
				return (Block)retained.First();
			}
			return FindLargestSpace(retained);
		} else {
			return FindLargestSpace(lasts);
		}
	}
}
