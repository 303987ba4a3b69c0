/// <summary>
/// Writes a page-number inline by passing its properties 222 and 221 and the logical page number to
/// context.dvl; it draws no text itself.
/// </summary>
internal class PageNumberWriter : InlineAreaWriter
{
    public override void write(Page page, object obj)
    {
        PageNumberInline inline = (PageNumberInline)obj;
        if (obj == null)
        {
            return;
        }
        RenderContext context = page.dtc();
        if (context != null)
        {
            string reference = inline.@get(222).getSpecified();
            string name = inline.@get(221).getSpecified();

            context.dvl(reference, name, page.dte().GetLogicalPageNumber());
        }
    }
}
