/// <summary>
/// Drawing of XObjects (images and forms) placed by PdfImageBlock and PdfExternalGraphic.
/// </summary>
internal abstract partial class PdfGraphicsWriter
{
    /// <summary>
    /// Draws an XObject with its top-left corner at (x, y), scaled to width by height (page units,
    /// an image XObject being a unit square) and rotated about that corner by the orientation.
    /// The clip rectangle carries no geometry yet and is not applied.
    /// </summary>
    public void _1(RenderContext context, PdfName xobject, int x, int y, int width, int height, Orientation orientation, xslfo.utils.ClipRect clip)
    {
        if (xobject == null)
        {
            return;
        }
        var wasInText = this.BeginStateScope(context);
        context.WriteSpace();
        context.Write("1 0 0 1");
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, y);
        context.WriteSpace();
        context.Write(PdfOperators.ConcatMatrixBytes);
        int degrees = (int)orientation;
        if (degrees != 0)
        {
            double radians = degrees * System.Math.PI / 180.0;
            float cos = (float)System.Math.Round(System.Math.Cos(radians), 4);
            float sin = (float)System.Math.Round(System.Math.Sin(radians), 4);
            context.WriteSpace();
            PdfNumberWriter.WriteFloat(context, cos);
            context.WriteSpace();
            PdfNumberWriter.WriteFloat(context, sin);
            context.WriteSpace();
            PdfNumberWriter.WriteFloat(context, -sin);
            context.WriteSpace();
            PdfNumberWriter.WriteFloat(context, cos);
            context.WriteSpace();
            context.Write("0 0");
            context.WriteSpace();
            context.Write(PdfOperators.ConcatMatrixBytes);
        }
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, width);
        context.WriteSpace();
        context.Write("0 0");
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, height);
        context.WriteSpace();
        context.Write("0");
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, -height);
        context.WriteSpace();
        context.Write(PdfOperators.ConcatMatrixBytes);
        context.WriteSpace();
        xobject.writeAsPDF(context);
        context.WriteSpace();
        context.Write(PdfOperators.DoXObjectBytes);
        this.PopColorState(context);
        if (wasInText)
        {
            this.RestartText(context);
        }
    }
}

internal abstract partial class PdfGraphicsWriter
{
    /// <summary>
    /// Forgets the line width and colours written so far, after the graphics state was restored
    /// from outside (Q), so the next values are written again.
    /// </summary>
    public void ResetStateCache()
    {
        this.lineWidth = -1;
        this.ClearColorCache();
    }
}
