/// <summary>
/// An ImageFormat that keeps a settable indexed flag; isIndexed does not read it and reports true
/// only when dhb() yields a 1, 4 or 8 bit per pixel indexed System.Drawing pixel format.
/// </summary>
class IndexedImageFormat : ImageFormat
{
    private bool indexed;
    public void setIndexed(bool tF)
    {
        indexed = tF;
    }
    public bool isSupported()
    {
        return true;
    }
    public bool getIndexed()
    {
        return indexed;
    }
    public override bool isIndexed()
    {
        System.Drawing.Imaging.PixelFormat pf = dhb();
        switch (pf)
        {
            case System.Drawing.Imaging.PixelFormat.Format1bppIndexed:
            case System.Drawing.Imaging.PixelFormat.Format4bppIndexed:
            case System.Drawing.Imaging.PixelFormat.Format8bppIndexed: return true;
        }
        return false;
    }
}
