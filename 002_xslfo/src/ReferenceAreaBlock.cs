/*
 * A non-text reference-area block; as an IBlockArea, CompositeBlock lays its children out against
 * it and applies display-align.
 */
using System;

internal class ReferenceAreaBlock : NonTextCompositeBlock, IBlockArea, ICloneable {
    public override bool isReferenceArea() {
        return true;
    }

    public override bool isTextDestination() {
        return false;
    }

    public override Object Clone() {
        ReferenceAreaBlock copy = (ReferenceAreaBlock)base.Clone();
        return copy;
    }
}
