/*
 * Resolves the space placed between consecutive blocks in the block direction. Resolve combines a
 * block's ApplyAfterBlock space with the values LoadFrom stored from the previous block's
 * ApplyBeforeBlock space, and writes the result to Resolved. Fork gives a block's children a
 * resolver that knows how much space the parent already took. ApplySpaceAfter and Absorb bring the
 * children's trailing space back to this resolver.
 */
using System;
using torbera.logging;

class SpaceResolver : ICloneable {
	/// <summary>
	/// Before, Precedence, Forced and HasSpace hold the previous block's values, and Carried is
	/// space already given to an ancestor.
	/// </summary>
	public int Resolved;    public bool Collapsible;    public int Depth;    public int Before;    public int Precedence;    public bool Forced;    public bool HasSpace;    public int Carried;    public bool Pending;    public bool PendingBefore;    public bool CollapseMode;
	/// <summary>
	/// Every field is a value type, so MemberwiseClone copies the whole state.
	/// </summary>
	public object Clone() {
		SpaceResolver copy = null;
		copy = (SpaceResolver)MemberwiseClone();
		return copy;
	}
	public void Resolve(Block previous, Block current) {
		if (CollapseMode) {
			Collapsible = false;
			if (previous == null) {
				Collapsible = true;
			} else if (SpanDiffers(previous, current)) {
				Collapsible = true;
			}
		}
		// LoadFrom runs last, so the comparison uses the previous block's values and not the
		// current ones.
		ResolveFirst(previous, current);
		LoadFrom(current);
	}
	public void ResolveFirst(Block previous, Block current) {
		SpaceSpec spec = new SpaceSpec();
		spec.ApplyAfterBlock(current);
		if (previous == null) {
			if (Collapsible && current != null) {
				FlowObject2 parent = current.GetParent();
				if (parent != null) {
					if (parent is Flow) {
						parent = parent.GetParent();
					}
					if (parent is IBlockArea) {
						if (spec.IsUnspecified()) 
						{
							Resolved = 0;
							Pending = true;
							return;
						}
						Pending = false;
						PendingBefore = false;
					} else if (PendingBefore) {
						if (spec.IsUnspecified()) 
						{
							Resolved = 0;
							return;
						}
						Pending = false;
						PendingBefore = false;
					}
				}
			}
			// Example: an optimum of 12000 with 8000 carried gives 4000, and 15000 carried gives
			// 0.
			Resolved = spec.GetLength().GetOptimum() - Carried;
			if (Resolved < 0) {
				Resolved = 0;
				return;
			}
		} else {
			ResolveWith(spec);
		}
	}
	private void LoadFrom(Block block) {
		SpaceSpec spec = new SpaceSpec();
		spec.ApplyBeforeBlock(block);
		HasSpace = !spec.IsUnspecified();
		Before = spec.GetLength().GetOptimum();
		Precedence = spec.GetPrecedence();
		Forced = spec.isForced();
	}
	private void ResolveWith(SpaceSpec spec) {
		// Forced spaces are added when both are forced, and one forced space wins alone. Otherwise
		// higher precedence wins, and equal precedence takes the larger: 6000 and 10000 give
		// 10000.
		if (Forced && spec.isForced()) {
			Resolved = Before + spec.GetLength().GetOptimum();
			return;
		}
		if (Forced) {
			Resolved = Before;
			return;
		}
		if (spec.isForced()) {
			Resolved = spec.GetLength().GetOptimum();
			return;
		}
		if (Precedence > spec.GetPrecedence()) {
			Resolved = Before;
			return;
		}
		if (Precedence < spec.GetPrecedence()) {
			Resolved = spec.GetLength().GetOptimum();
			return;
		}
		int optimum = spec.GetLength().GetOptimum();
		// When collapsing, an unspecified current space or a previous one without HasSpace counts
		// as 0.
		if (CollapseMode && Collapsible) {
			if (spec.IsUnspecified()) {
				optimum = 0;
			}
			if (!HasSpace) {
				Before = 0;
			}
		}
		Resolved = Math.Max(Before, optimum);
	}
	public SpaceResolver Fork(Block block) {
		SpaceResolver child = new SpaceResolver();
		child.Collapsible = true;
		child.Depth = Depth + 1;
		child.CollapseMode = CollapseMode;
		if (Collapsible) {
			child.PendingBefore = Pending;
			child.Pending = Pending;
		}
		Pending = false;
		// A block with its own leading space starts its children at Carried 0; otherwise they
		// subtract this Resolved.
		if (block != null && block.HasLeadingSpace()) {
			child.Carried = 0;
		} else {
			child.Carried = Resolved;
		}
		return child;
	}
	/// <summary>
	/// Merges another resolver's trailing space into Before by the same rules as ResolveWith. When
	/// both are forced the spaces add: 6000 + 4000 = 10000.
	/// </summary>
	public void Absorb(SpaceResolver other) {
		if (Forced && other.Forced) {
			Before += other.Before;
			return;
		}
		if (Forced) {
			return;
		}
		if (other.Forced) {
			Before = other.Before;
			Forced = true;
			return;
		}
		if (Precedence > other.Precedence) {
			return;
		}
		if (Precedence < other.Precedence) {
			Before = other.Before;
			Precedence = other.Precedence;
			return;
		}
		Before = Math.Max(Before, other.Before);
	}
	public void ApplySpaceAfter(RenderContext rc, SpaceResolver other, Block block) {
		if (other.Before > 0) {
			// The last child takes the space unless the block is a block area whose children's
			// space was unspecified. Either way the space is used up; without trailing space it is
			// absorbed for the next block.
			if (block != null && block.HasTrailingSpace()) {
				bool apply = true;
				if (block is IBlockArea && !other.HasSpace) {
					apply = false;
				}
				if (apply) {
					block.setSpaceAfterOnLastChild(rc, other.Before);
				}
				other.Before = 0;
				return;
			}
			Absorb(other);
		}
	}
	public void ApplyLargerSpaceAfter(RenderContext rc, SpaceResolver first, SpaceResolver second, Block firstBlock, Block secondBlock) {
		if (first.Before <= 0 && second.Before <= 0) {
			return;
		}
		SpaceResolver larger = null;
		Block target = null;
		// On a tie the second resolver is chosen.
		if (first.Before > second.Before) {
			larger = first;
			target = firstBlock;
		} else {
			larger = second;
			target = secondBlock;
		}
		if (target != null && target.HasTrailingSpace()) {
			target.setSpaceAfterOnLastChild(rc, larger.Before);
			larger.Before = 0;
			return;
		}
		Absorb(larger);
	}    private bool SpanDiffers(Block previous, Block current) {
		bool result = false;
		if (previous != null && current != null) {
			string specified = previous.get(147).getSpecified();
			string specified2 = current.get(147).getSpecified();
			if (!specified.Equals(specified2)) {
				result = true;
			}
		}
		return result;
	}
}
