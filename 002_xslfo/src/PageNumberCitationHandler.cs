/*
 * Handles the start of a page-number citation element. It builds a text node from the attributes
 * and logs a warning, without stopping, when property 226 is absent. It then adds the node to the
 * tree and makes it the current context.
 */
using xslfo.collections;

class PageNumberCitationHandler : FoNodeHandler {
     /**
    ** start parsing elements
    **/
    public override void start(LayoutContext context, GenericMap attrs) {
        TextNode p = new IdAreaFactory();
        // get properties 
        p.InitializeFromAttributes(attrs, context);
        
        // warn if no ref-id
        if (!p.HasSpecifiedProperty((short)226)) {
            torbera.logging.Logger.getLogger().warning("a fo:page-number-citation does not have a ref-id attribute");
        }

        context.cyu._1(p);
        
        context._1(p);
    }
}
