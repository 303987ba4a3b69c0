/*
 * Builds the page-sequence-master tree while the FO input is read. Each handler checks the object
 * on top of the layout context's stack, creates its specifier, copies the element's attributes
 * onto it, attaches it to that parent and pushes it. The stack ties the three handlers together: a
 * PageMasterDefinition must be on top for the two repeatable elements. A
 * RepeatablePageMasterAlternatives pushed by _947 must be on top for a conditional reference.
 * PageMasterDefinition later asks its children for masters by index from 0, so the order in which
 * they are attached here is the order in which they are used.
 */
using System;
using torbera.exceptions;
using xslfo.collections;

/// <summary>
/// Handles fo:repeatable-page-master-reference, whose parent object on the stack must be a
/// PageMasterDefinition.
/// </summary>
class _948 : FoNodeHandler {
    /// <summary>
    /// The master-reference check comes first. An element with no master-reference and also a wrong
    /// parent therefore reports the missing attribute as a plain Exception, without the position
    /// that TORBERAException carries.
    /// </summary>
    public override void start(LayoutContext context, GenericMap attrs) {
        string text = attrs.getString("master-reference");
        if (text == null) {
            throw new Exception("fo:repeatable-page-master-reference is missing master-reference");
        }
        object obj = context.PeekObject();
        if (!(obj is PageMasterDefinition)) {
            throw new TORBERAException(context.GetPosition() + " Found fo:repeatable-page-master-reference not contained in a fo:page-sequence-master");
        }
        PageMasterDefinition definition = (PageMasterDefinition)obj;
        RepeatablePageMasterReference reference = new RepeatablePageMasterReference();
        // ApplyAttributes stores maximum-repeats and master-reference. NextMaster reads them back
        // by id, through @get(187) and @get(186), each time a page is named.
        reference.ApplyAttributes(context, attrs);
        // Specifiers are tried in the order they are added, so the document order of the children
        // decides which run of pages comes first.
        definition.AddChild(reference);
        context.PushObject(reference);
    }
}

/// <summary>
/// Handles fo:repeatable-page-master-alternatives, whose parent object on the stack must be a
/// PageMasterDefinition. It is pushed so its conditional references can find it.
/// </summary>
class _947 : FoNodeHandler {
    /// <summary>
    /// No master-reference is required here. This element's masters come from its conditional
    /// children, and only maximum-repeats is read from it.
    /// </summary>
    public override void start(LayoutContext context, GenericMap attrs) {
        object obj = context.PeekObject();
        if (!(obj is PageMasterDefinition)) {
            throw new TORBERAException(context.GetPosition() + " Found fo:repeatable-page-master-alternatives not contained in a fo:page-sequence-master");
        }
        PageMasterDefinition definition = (PageMasterDefinition)obj;
        RepeatablePageMasterAlternatives alternatives = new RepeatablePageMasterAlternatives();
        alternatives.ApplyAttributes(context, attrs);
        definition.AddChild(alternatives);
        context.PushObject(alternatives);
    }
}

/// <summary>
/// Handles fo:conditional-page-master-reference, whose parent object on the stack must be a
/// RepeatablePageMasterAlternatives.
/// </summary>
class _174 : FoNodeHandler {
    public override void start(LayoutContext context, GenericMap attrs) {
        string text = attrs.getString("master-reference");
        if (text == null) {
            throw new Exception("fo:conditional-page-master-reference is missing master-reference");
        }
        object obj = context.PeekObject();
        if (!(obj is RepeatablePageMasterAlternatives)) {
            throw new TORBERAException(context.GetPosition() + " Found fo:conditional-page-master-reference not contained in a fo:repeatable-page-master-alternatives");
        }
        RepeatablePageMasterAlternatives alternatives = (RepeatablePageMasterAlternatives)obj;
        ConditionalPageMasterReference reference = new ConditionalPageMasterReference();
        reference.ApplyAttributes(context, attrs);
        // LastMaster and GetLastPageMaster try the alternatives first to last, so an earlier
        // reference whose conditions hold wins over any later one.
        alternatives.AddChild(reference);
        context.PushObject(reference);
    }
}
