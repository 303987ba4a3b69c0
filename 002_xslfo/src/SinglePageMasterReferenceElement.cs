/*
 * Handles the start of a single-page-master-reference element. It builds a
 * SinglePageMasterReference from the attributes, adds it as a child of the PageMasterDefinition on
 * top of the object stack, and then pushes it there in turn.
 */
using System;
using torbera.exceptions;
using xslfo.collections;

class SinglePageMasterReferenceElement : FoNodeHandler {
    public override void start(LayoutContext context, GenericMap attrs) {
        // The attribute is checked before the parent, so a missing master-reference is reported
        // first.
        string text = attrs.getString("master-reference");
        if (text == null) {
            throw new Exception("fo:single-page-master-reference is missing master-reference");
        }
        object obj = context.PeekObject();
        if (!(obj is PageMasterDefinition)) {
            throw new TORBERAException(context.GetPosition() + " Found fo:single-page-master-reference not contained in a fo:page-sequence-master");
        }
        PageMasterDefinition definition = (PageMasterDefinition)obj;
        SinglePageMasterReference reference = new SinglePageMasterReference();
        reference.ApplyAttributes(context, attrs);
        definition.AddChild(reference);
        context.PushObject(reference);
    }
}
