/*
 * Reads a block's space property into a minimum-optimum-maximum triplet, together with a
 * precedence, a forced flag and whether the space counts as specified. ApplyAfterBlock reads
 * properties 84 and 80, and ApplyBeforeBlock reads 85 and 81, both through populateFromBlock.
 * ForSpaceBefore and ForSpaceAfter also let a nonzero 81 or 80 value replace the whole triplet.
 */
using System;
using xslfo.properties;
using torbera.logging;

class SpaceSpec : ICloneable {
	private LengthTriplet length = new LengthTriplet();    private FlowObject2 owner;    private int blockHeight;    private string precedenceKeyword;    private int precedence;    private bool specified;
	/// <summary>
	/// Adds the other triplet into this one rather than replacing it.
	/// </summary>
	public SpaceSpec Assign(SpaceSpec other) {
		length.Add(other.GetLength());
		return this;
	}
	public LengthTriplet GetLength() {
		return length;
	}
	public int GetPrecedence() {
		return precedence;
	}
	public object Clone() {
		return MemberwiseClone();
	}
	public static SpaceSpec ForSpaceBefore(Block block) {
		SpaceSpec spec = new SpaceSpec();
		spec.ApplyBeforeBlock(block);
		spec.owner = block;
		int mps = block.get(81).getMps(block);
		if (mps != 0) {
			spec.GetLength().SetComponents(mps, mps, mps);
			spec.specified = true;
		}
		return spec;
	}
	public static SpaceSpec ForSpaceAfter(Block block) {
		SpaceSpec spec = new SpaceSpec();
		spec.owner = block;
		spec.ApplyAfterBlock(block);
		int mps = block.get(80).getMps(block);
		if (mps != 0) {
			spec.length.SetUniform(mps);
			spec.specified = true;
		}
		// A table-cell parent with positive padding-before also makes the space count as
		// specified.
		if (!spec.specified) {
			FlowObject2 parent = block.GetParent();
			if (parent != null && parent is TableCell) {
				TableCell cell = (TableCell)parent;
				if (cell.GetPaddingBefore() > 0) {
					spec.specified = true;
				}
			}
		}
		return spec;
	}
	protected void SetLength(LengthTriplet value) {
		length = value;
	}
	public void ApplyAfterBlock(Block block) {
		if (block == null) {
			length.SetComponents(0, 0, 0);
			return;
		}
		// A block with page state that is not first in its page keeps the current values, which
		// are zeros for a new spec.
		if (block.HasPageState() && !block.IsFirstInPage()) {
			return;
		}
		populateFromBlock(block, 84, 80);
	}
	public void ApplyBeforeBlock(Block block) {
		if (block == null) {
			length.SetComponents(0, 0, 0);
			return;
		}
		if (block.HasPageState() && !block.IsLastInPage()) {
			return;
		}
		populateFromBlock(block, 85, 81);
	}
	public virtual void populateFromBlock(Block block, short baseId, short absoluteId) {
		blockHeight = block.area.TotalHeight;
		short key = baseId;
		// The absolute property is read only when it is specified and the base one is not.
		if (block.HasSpecifiedProperty(absoluteId) && !block.HasSpecifiedProperty(baseId)) {
			key = absoluteId;
		}
		int bbc = 0;
		int bbd = 0;
		int bbe = 0;
		Property property = block.get(key);
		if (property is CompoundLengthProperty) {
			bbc = property.get(281).getMps(block);
			bbe = property.get(283).getMps(block);
			bbd = property.get(282).getMps(block);
			SpacePrecedenceProperty precedenceProperty = (SpacePrecedenceProperty)property.get(193);
			// An integer precedence applies only when it is not auto; otherwise it stays 0.
			if (((ForceBreakProperty)precedenceProperty).IsForced()) {
				precedenceKeyword = "force";
			} else if (!precedenceProperty.isAuto()) {
				precedence = precedenceProperty.getInteger();
			}
			SpaceRetainProperty retainProperty = (SpaceRetainProperty)property.get(284);
			if (!retainProperty.isAuto()) {
				specified = retainProperty.getBool();
			}
		} else {
			// A plain length counts as specified and fills all three components.
			int value;
			bbe = (value = property.getMps(block));
			bbd = value;
			bbc = value;
			specified = true;
		}
		// Components 281, 283 and 282 become minimum, optimum and maximum. Example: 0, 2000 and
		// 1000 normalize to 0, 2000, 2000.
		length.SetComponents(bbc, bbe, bbd);
		length.Normalize();
	}
	public virtual bool isForced() {
		return "force".Equals(precedenceKeyword);
	}
	public bool IsUnspecified() {
		return !specified;
	}
	public void Reduce(int amount) {
		length.ShrinkOptimum(amount);
	}
}
