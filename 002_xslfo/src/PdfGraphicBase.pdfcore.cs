/// <summary>
/// The orientation and image properties of a placed graphic.
/// </summary>
abstract partial class PdfGraphicBase
{
    /// <summary>
    /// The reference orientation the graphic is drawn in.
    /// </summary>
    protected Orientation zb;

    /// <summary>
    /// The properties of the image source, kept for the writer.
    /// </summary>
    protected object imageProperties;

    public void SetImageProperties(object properties)
    {
        this.imageProperties = properties;
    }

    public object GetImageProperties()
    {
        return this.imageProperties;
    }
}
