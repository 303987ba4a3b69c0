using torbera.util;
using torbera.logging;

internal class PageTextWriter : DefaultWriter
{
    public override void write(PdfPage page, object obj)
    {
        TextObject text = obj as TextObject;
        if (obj == null)
        {
            return;
        }
        char[] ch = text.cvz();
        bool renderText = false;
        // Text with no characters is never written.
        if ((ch != null) && (ch.Length >= 1))
        {
            if (text.cwe() > 1)
            {
                // we actually have a space with a word separation adjustment and a 
                // TJ command will be unaffected by the precence or absence of the space.
                renderText = true;
            }
            else
            {
                // A non-null string for property 125 also makes a lone space worth writing.
                if (text.get(125).getString() != null)
                {
                    renderText = true;
                }
            }
        }
        // If the text string only contains a single space and has no word space adjust we omit it as it is 
        // not needed.
        if (renderText)
        {
            base.write(page, text);
        }
    }
}
