/// <summary>
/// Writes a page-count inline by passing its properties 222 and 226 and the logical page number to
/// the render context; it draws no text itself.
/// </summary>
internal class PageCountWriter : InlineAreaWriter
{
    public override void write(Page page, object obj)
    {
        PageCountInline inline = (PageCountInline)obj;
        if (obj == null)
        {
            return;
        }
        RenderContext context = page.dtc();
        if (context != null)
        {
            string reference = inline.@get(222).getSpecified();
            string value = inline.@get(226).getSpecified();
            context._2(reference, value, page.dte().GetLogicalPageNumber());
        }
    }
}
