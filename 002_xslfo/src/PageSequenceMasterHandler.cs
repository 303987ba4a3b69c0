/*
 * Handles the start of a page-sequence-master element. It throws when the element is met outside
 * the layout-master-set or has no master-name. Otherwise it builds a definition, applies the
 * attributes, stores it in the tree and makes it the current context.
 */
using System;
using torbera.exceptions;
using xslfo.collections;

class PageSequenceMasterHandler : FoNodeHandler
{
    public override void start(LayoutContext context, GenericMap attrs) {
        if (!context.cyu.dwq()) {
            throw new TORBERAException("found fo:page-sequence-master element not inside fo:layout-master-set element ");
        }
        
        String name = attrs.getString( "master-name" ); 
        if ( name == null ) {
            throw new TORBERAException( context.ebb() + " fo:page-sequence-master is missing master-name" );
        }
        
        PageMasterDefinition psm = new PageMasterDefinition( name ); 
        psm.ApplyAttributes(context, attrs) ;
        context.cyu._1( psm );
        context._1((FlowObject2) psm);
    }
}
