using System;
using torbera.exceptions;
using torbera.logging;
using xslfo.collections;
using xslfo.properties;

class PageSequenceHandler : FoNodeHandler
{
    public override void start(LayoutContext context, GenericMap attrs)
    {
		String masterref = attrs.getString("master-reference");

        /* because some XSL-FO files do not use the 'master-reference' (which is correct according to the standard), but 'master-name' (which proves a misunderstanding of the standard) 
            we check that the master-reference is null and then look for master-name */
        if (masterref == null)  {
            masterref = attrs.getString("master-name");

            if (masterref == null) {
                throw new TORBERAException("fo:page-sequence has no master-reference attribute");
            }

            Logger.getLogger().warning("fo:page-sequence has no master-reference attribute, using master-name");
        }

        PdfDocument ppmmanager = context.cyz;
        ppmmanager.GetPageMasters();

		// get the map containing named ppm's
		GenericMap nppm = ppmmanager.GetPageMasters();
        
        // get the ppm that is referenced
        NamedElement ppm = (NamedElement) nppm[masterref];

        // An unknown reference fails here, before any page sequence is created or registered.
        if (ppm == null) {
            throw new Exception(context.ebb() + " fo:page-sequence has master-reference attribute '" + masterref + "' which does not exist");
        }

        // A master may be referenced by several page sequences, so it is reset each time one of
        // them starts.
        ppm.reset();

        PageSequence pageSequence = new PageSequence();
            // get properties (e.g. initial-page-number)
        pageSequence.InitializeFromAttributes(attrs, context);

            // set the layout-master that is current for this page sequence
        pageSequence.SetCurrentMaster(ppm);
        
            // set this page sequence as the latest context
        context._1(pageSequence);

            // store page sequence node in xslfo node (as last element)
        context.cyu._1(pageSequence);
    }


    public override void end(LayoutContext context) {
        // get the last added, close it
        Object ols = context.eay();

        // The element being closed must be the last added page sequence. Anything else means the
        // tags are unbalanced, and processing stops.
        if (!(ols is PageSequence))   {
            if (ols is FlowObject2) {
                FlowObject2 n = (FlowObject2) ols;
                n.GetLocationText();
            }

            String err   = "error in XML, expected a PageSequence but did not find one, cannot continue";
            
            Logger.getLogger().severe(err);
            throw new TORBERAException(err);
        }

        PageSequence pageSeqLast = (PageSequence) context.eay();
        // Warns for any count other than one, so both zero and several flows trigger it.
        if ( pageSeqLast.GetFlowCount() != 1)  {
            Logger.getLogger().warning("found a fo:page-sequence which does not contain an fo:flow, " +
                    "the XSL-FO standard requires a flow.");
        }


        // Static contents are output here only if some were added and the flow-closed flag is
        // still false.
        if (pageSeqLast.GetRegionAncestor() && !pageSeqLast.InitializeNodeId()) {
            context.cyz.OutputStaticsOnPage(context);
        }

        // inform the page-sequence that it is finished
        Property prop = pageSeqLast.@get(183);
		context.cyv.endOfPageSequence(context, prop.getSpecified());

        context._2();

        // reset page sequence context
        context.cyu._1((PageSequence) null);
    }
}
