/*
 * Draws a PDF page as a graphic through PdfGraphicsWriter, using scale factors from SetScale that
 * default to 1.
 */
using xslfo.utils;

class PdfExternalGraphic : PdfGraphicBase, _284
{
    private PdfPage ze;
    private float scaleX = 1, scaleY = 1;
    public PdfExternalGraphic(PdfPage image)
    {
        this.ze = image;
    }
    public PdfPage getImageFormXObject()
    {
        return ze;
    }

    public void SetScale(float c, float vs)
    {
        scaleX = c;
        scaleY = vs;
    }

    public PdfName GetFormStream()
    {
        if(ze!=null) {
         return ze.djv();
        }
        return null;
    }

    public override void writeAsPDF(RenderContext rc, PdfGraphicsWriter pts)
    {
        if (height == 0)
        {
            height = ze.GetName();
        }

        if (width == 0)
        {
            width = ze.GetMinorVersion();
        }
        // The call receives the scales as integer thousandths (0.5 becomes 500) in the positions
        // where PdfImageBlock passes width and height.
        pts._1(rc, ze.djv(), offsetX, offsetY, (int)(scaleX*1000), (int)(scaleY*1000), zb, clipRect);
    }
}
