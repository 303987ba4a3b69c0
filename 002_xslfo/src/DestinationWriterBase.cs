/// <summary>
/// Records link targets for a flow object on the page being written: WriteAttributes stores its
/// name (property 221) first and then its reference (property 222), each with the logical page
/// number from page.dte(). A name also gets a destination shape at the area's position, but only
/// when page._1(name) returns false, and page._1(name, shape) then stores that shape for the name.
/// </summary>
internal class DestinationWriterBase
{
    protected void WriteAttributes(Page page, FlowObject2 node)
    {
        WriteNameTarget(page, node);
        WriteHrefTarget(page, node);
    }

    protected void WriteHrefTarget(Page page, FlowObject2 node)
    {
        if (node.HasSpecifiedProperty(222))
        {
            string reference = node.@get(222).getString();
            if (reference != null && reference.Length > 0)
            {
                int pageNumber = page.dte().GetLogicalPageNumber();
                // The flag is true when the node has no page state yet or is the first on its
                // page, so such a reference is recorded apart from one further down the page.
                if (node.PageStateUnset() || node.IsFirstInPage())
                {
                    page.dtc()._1(reference, pageNumber, true);
                }
                else
                {
                    page.dtc()._1(reference, pageNumber, false);
                }
            }
        }
    }

    protected void WriteNameTarget(Page page, FlowObject2 node)
    {
        if (node.HasSpecifiedProperty(221))
        {
            string name = node.@get(221).getString();
            if (name != null && name.Length > 0)
            {
                int pageNumber = page.dte().GetLogicalPageNumber();

                RenderContext context = page.dtc();
                context._1(name, pageNumber, page.dte().GetPageSequence().get(174).getString());

                if (!(page._1(name)))
                {
                    PdfShape shape = CreateDestinationShape(page.dtc());
                    // ctc and ctd get the area offsets divided by 1000, while shape._1 on the next
                    // lines gets the same offsets undivided.
                    shape.ctc = node.area._5 / 1000.0f;
                    shape.ctd = node.area._6 / 1000.0f;
                    shape._1(node.area._5, node.area._6);
                    shape._2(context, node);
                    page._1(name, shape);
                }
            }
        }
    }

    private PdfShape CreateDestinationShape(RenderContext context)
    {
        int shapeType = 1;

        PdfShape shape = new PdfShape(12.0f, null, shapeType);
        _ = (PdfPageWriter)(object)context;
        shape._2(context, null);
        return shape;
    }
}
