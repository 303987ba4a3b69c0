/// <summary>
/// Turns one table-column element into one or more TableColumnArea objects added to the enclosing
/// TableArea, warning when it appears under a table body.
/// </summary>
class TableColumnHandler : FoNodeHandler {

    public override void start(LayoutContext context, xslfo.collections.GenericMap attrs) {
        TableArea forTable = (TableArea)context.cyu._1(typeof(TableArea));
        if (forTable == null) {
            throw new torbera.exceptions.TORBERAException(context.ebb() + " Found a fo:table-column not contained in a fo:table");
        }
        FlowObject2 current = context.eay();
        if (current != null && current is TableBody) {
            torbera.logging.Logger.getLogger().warning(context.ebb() + " fo:table-column elements should be under the fo:table not the fo:table-body");
        }

        FlowObject2 specAtts = new FlowObject2();
        specAtts.ApplyAttributes(context, attrs);
        // Property 206 is the repeat count; values below 1 are logged and treated as 1, so 0 still
        // adds one column.
        int times = specAtts.get(206).getInteger();
        if (times < 1) {
            torbera.logging.Logger.getLogger().warning("The attribute " + 206 + " cannot be less than 1, using 1");
            times = 1;
        }
        TableColumnArea toAdd = null;
        bool startNumbering = false;
        int startNum = 0;
        // When 202 is specified, the copies are numbered consecutively from it: a start of 3 with
        // a count of 2 gives 3 and 4.
        if (specAtts.HasSpecifiedProperty((short)202)) {
            startNumbering = true;
            startNum = specAtts.get(202).getInteger();
        }
        for (int i = 0; i < times; i++) {
            toAdd = new TableColumnArea();
            toAdd.InitializeFromAttributes(attrs, context);
            if (startNumbering) {
               ColumnNumber a = (ColumnNumber)toAdd.get(202);
               a.setSpecified((startNum++).ToString());
            }
            forTable.AddColumn(toAdd);
        }
        // Only the last column created is passed to context._1.
        context._1(toAdd);
    }
}
