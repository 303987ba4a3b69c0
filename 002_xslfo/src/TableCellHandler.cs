/// <summary>
/// Handles a table-cell element. start requires an enclosing row group, reuses the enclosing row or
/// creates one and adds it to the group, builds the TableCell from the attributes, appends it to
/// the row and hands it to context._1. end expects context.eay() to return that cell.
/// </summary>
class TableCellHandler : FoNodeHandler {
    private static System.Type[] rowGroupTypes = { typeof(TableBody), typeof(TableHeader), typeof(TableFooter) };
    private static System.Type[] rowTypes = { typeof(TableRow) };
    private static System.Type[] rowBoundaryTypes = { typeof(TableArea), typeof(TableBody), typeof(TableHeader), typeof(TableFooter) };

    private TableRow CreateRow(LayoutContext atts, TableBody forAreaContainer) {
        TableRow toReturn = new TableRow();
        toReturn.setParent(atts.eay());
        forAreaContainer.AddRow(toReturn);
        return toReturn;
    }

    public override void start(LayoutContext context, xslfo.collections.GenericMap attrs) {
        // The attrs are the attributes of the table-cell.
        bool hasNonRowParent = false;
        TableBody forAreaContainer = (TableBody)context.cyu._1(rowGroupTypes);
        if (forAreaContainer == null) {
            throw new torbera.exceptions.TORBERAException(context.ebb() + " Found a fo:table-cell not contained in a fo:table-body or fo:table-header or fo:table-footer");
        }
        
        TableRow row = (TableRow)context.cyu._1(rowTypes, rowBoundaryTypes);
        if (row == null) {
            hasNonRowParent = true;
            row = CreateRow(context, forAreaContainer);
            context._1(row);        
        }
        TableCell toExit = new TableCell();
        toExit.InitializeFromAttributes(attrs, context);
        FlowObject2 specAtts = new FlowObject2();
        specAtts.ApplyAttributes(context, attrs);
        // Property 208 acts only on a cell under an explicit row: a new row is created and passed
        // to context._1 after context._2. Property 205 is checked only when that branch is not
        // taken.
        if (specAtts.get(208).getBool() && !hasNonRowParent) {
            forAreaContainer.IsPlacedInFlow();
            row = CreateRow(context, forAreaContainer);
            context._2();
            context._1(row);
        } else if (specAtts.get(205).getBool()) {
            toExit.SetSuppressBorderPadding(true);
        }
        toExit.setParent(context.eay());
        row.AppendCell(toExit);
        context._1(toExit);
    }

    public override void end(LayoutContext context) {
        TableCell toExit = (TableCell)context.eay();
        context._2();
        // Only when GetRegionAncestor is true is a second object read; if it is a TableRow whose
        // parent is a TableBody, IsPlacedInFlow is called on that body.
        if (toExit.GetRegionAncestor()) {
            object o = context.eay();
            context._2();
            if (o is TableRow) {
                TableRow row = (TableRow)o;
                object o1 = row.GetParent();
                if (o1 is TableBody) {
                    TableBody f = (TableBody)o1;
                    f.IsPlacedInFlow();
                }
            }
        }
    }
}
