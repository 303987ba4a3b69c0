/*
 * Draws an image XObject through PdfGraphicsWriter at the stored offset, size, orientation and
 * clip rectangle.
 */
using xslfo.utils;

class PdfImageBlock : PdfGraphicBase, _282
{
    private PdfImageObject zd;
    public PdfImageBlock(PdfImageObject image)
    {
     zd = image;
    }
    public PdfImageObject getImageXObject()
    {
        return zd;
    }
    public PdfName GetXObjectStream()
    {
        if(zd!=null) {
         return zd.djv();
        }
        return null;
    }
    /// <summary>
    /// A zero width or height is replaced from the image object before drawing, and the replacement
    /// is kept for later calls.
    /// </summary>
    public override void writeAsPDF(RenderContext rc, PdfGraphicsWriter pts)
    {
        if (height == 0)
        {
            height = zd._2();
        }

        if (width == 0)
        {
            width = zd._1();
        }
        pts._1(rc, zd.djv(), offsetX, offsetY, width, height, zb, clipRect);
    }
}
