/*
 * Shared state for a placed PDF graphic: offset, size, clip rectangle, orientation, image
 * properties and the owning flow object, all filled by setters before a subclass's writeAsPDF
 * runs. A width or height of 0 lets the subclass take the size from its image at write time.
 */
using System;
using xslfo.utils;

abstract partial class PdfGraphicBase : IRenderable, RenderBase
{
    protected xslfo.utils.ClipRect clipRect;
    protected System.Int32 offsetX;
    protected System.Int32 offsetY;
    protected System.Int32 width, height;
    protected FlowObject2 parent;

    public abstract void writeAsPDF(RenderContext rc, PdfGraphicsWriter pts);

    public void SetParent(FlowObject2 znode)
    {
        parent = znode;
    }
    /// <summary>
    /// Returns the parent's priority when the parent is a RenderBase; no parent, or a parent of
    /// another type, gives -1.
    /// </summary>
    public System.Int32 getPriority()
    {
        if (parent == null)
        {
            return -1;
        }
        if (parent is RenderBase)
        {
            return ((RenderBase)parent).getPriority();
        }
        return -1;
    }
    public void SetOffsetX(System.Int32 fle)
    {
        offsetX = fle;
    }
    public void SetOffsetY(System.Int32 er)
    {
        offsetY = er;
    }
    public void SetSize(System.Int32 a, System.Int32 b)
    {
        width = a;
        height = b;
    }

    public void SetOrientation(Orientation a)
    {
        this.zb = a;
    }
    public void SetClipRect(xslfo.utils.ClipRect a)
    {
        this.clipRect = a;
    }
    /// <summary>
    /// The orientation is Orientation.zn until SetOrientation changes it.
    /// </summary>
    protected PdfGraphicBase()
    {
        zb = Orientation.zn;
    }

    // The orientation and image properties of a placed graphic.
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
