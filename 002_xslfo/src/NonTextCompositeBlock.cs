/*
 * A CompositeBlock that answers false to canContainCharacterData; its Clone only narrows the base
 * copy to this type.
 */
using System;
using torbera.fot;

internal class NonTextCompositeBlock : CompositeBlock, ICloneable {
	public override bool canContainCharacterData() {
		return false;
	}

	public override Object Clone() {
		NonTextCompositeBlock copy = (NonTextCompositeBlock)base.Clone();
		return copy;
	}
}
