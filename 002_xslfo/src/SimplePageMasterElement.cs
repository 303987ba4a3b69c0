/*
 * Handles the start of a simple-page-master element. It throws unless the element lies inside an
 * open layout master set and carries master-name. Otherwise it builds a PageMaster from the
 * attributes and source line, adds it to the master set and pushes it onto the object stack.
 */
using System;
using torbera.exceptions;
using xslfo.collections;

class SimplePageMasterElement : FoNodeHandler {
    public override void start(LayoutContext context, GenericMap attrs) {
        if (!context.MasterSet.IsOpen()) {
            throw new TORBERAException(context.GetPosition() + " found fo:simple-page-master element not inside fo:layout-master-set element ");
        }
        string text = attrs.getString("master-name");
        if (text == null) {
            throw new Exception("fo:simple-page-masteris missing master-name");
        }
        PageMaster pageMaster = new PageMaster(text);
        pageMaster.ApplyAttributes(context, attrs);
        pageMaster.area.SourceLine = context.GetLineNumber();
        context.MasterSet.Add(pageMaster);
        context.PushObject(pageMaster);
    }
}
