/// <summary>
/// Writes PDF content-stream operators for text placement, fonts, colours, lines, rectangles,
/// curves and XObjects through a RenderContext. It caches the font, size, character spacing, line
/// width and colours so that unchanged values are not written again. Drawing methods that must
/// leave the text object call BeginStateScope, which closes any open BT with ET, writes q and
/// pushes the cached colours. They end with PopColorState, which writes Q and restores those
/// caches, then write BT again if text had been open. The colour stacks and the q/Q nesting move
/// together, so these calls must pair. Subclasses choose the colour operator bytes through the
/// constructor.
/// </summary>
internal abstract class PdfGraphicsWriter
{
    /// <summary>
    /// Saved stroking colours, one entry per PushColorState. A null cache is stored as the shared
    /// Black instance and turns back into null when popped.
    /// </summary>
    private ObjectList strokingColorStack = new ObjectList();
    private ObjectList nonStrokingColorStack = new ObjectList();
    /// <summary>
    /// Set by SetStroking. It makes WritePosition write the flipped matrix prefix instead of the
    /// identity one.
    /// </summary>
    private bool flipped;
    /// <summary>
    /// Operator bytes handed to ColorWriter for stroking and non-stroking colours; the RGB or CMYK
    /// pair comes from the subclass.
    /// </summary>
    private byte[] strokingBytes;
    private byte[] nonStrokingBytes;
    private ColorValue initialColor;
    /// <summary>
    /// Colour caches: null means the colour in the output is unknown, so the next
    /// SetNonStrokingColor or SetStrokingColor always writes.
    /// </summary>
    private ColorValue nonStrokingColor;
    private ColorValue strokingColor;
    /// <summary>
    /// -1 means the width in the output is unknown, so SetLineWidth writes any value it is given.
    /// PopColorState sets it back to -1.
    /// </summary>
    private int lineWidth = -1;
    private float currentX;
    private float currentY;
    /// <summary>
    /// True between a BT written by this writer and the matching ET. Drawing methods read it to
    /// decide whether to reopen text afterwards.
    /// </summary>
    private bool inTextBlock = false;
    /// <summary>
    /// Stores the operator bytes only; the colour caches stay null unless a subclass calls
    /// InitializeColor.
    /// </summary>
    public PdfGraphicsWriter(byte[] nonStrokingBytes, byte[] strokingBytes)
    {
        this.strokingBytes = strokingBytes;
        this.nonStrokingBytes = nonStrokingBytes;
        return;
    }
    public void WriteEndTextBlock(RenderContext rc)
    {
        rc.WriteSpace();
        rc.Write(PdfOperators.TextArrayBytes);
        return;
    }
    /// <summary>
    /// Font cache for SetFont: the font is compared by reference and the size exactly.
    /// </summary>
    private PdfFont currentFont;
    private float currentFontSize;
    /// <summary>
    /// Starts at DefaultSpacing, which is 0, so a first request for zero spacing writes nothing.
    /// </summary>
    private float characterSpacing = DefaultSpacing;
    public void SetFont(RenderContext context, PdfFont font, float size)
    {
        // Same font object and same size means the font setting already in the output still holds,
        // so nothing is written.
        if (this.currentFont == font && this.currentFontSize == size)
        {
            return;
        } // Avoid duplication - more efficient calc.
        this.currentFont = font;
        this.currentFontSize = size;
        // Adding font name in resources
        context.WriteSpace();
        context.Write(font.getUniqueName());
        // Adding font size
        context.WriteSpace();
        PdfNumberWriter.WriteFloat(context, size);
        context.WriteSpace();
        context.Write(PdfOperators.SetFontBytes);
        return;
    }
    public void WritePosition(RenderContext context, float x, float y)
    {
        context.WriteSpace();
        // The chosen prefix supplies the matrix entries before the translation, and x and y follow
        // as the last two operands. Example: x 72 and y 700 write the prefix, then 72 700, then
        // the text-matrix operator.
        if (this.flipped)
        {
            context.Write(PdfOperators.FlippedMatrixBytes);
        }
        else
        {
            context.Write(PdfOperators.IdentityMatrixBytes);
        }
        context.WriteSpace();
        PdfNumberWriter.WriteFloat(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteFloat(context, y);
        context.WriteSpace();
        context.Write(PdfOperators.TextMatrixBytes);
        return;
    }
    // Spacing
    public void SetCharacterSpacing(RenderContext context, float spacing)
    {
        // Writes only on a change, and updates the cache after writing, so repeated calls with one
        // value write once.
        if (spacing != this.characterSpacing)
        {
            context.WriteSpace();
            PdfNumberWriter.WriteFloat(context, spacing);
            context.WriteSpace();
            context.Write(PdfOperators.CharSpacingBytes);
            this.characterSpacing = spacing;
        }
        return;
    }
    public void DrawBorder(RenderContext context, int y, int x, int offset, int length, int width, ColorValue color)
    {
        // The line is drawn offset below y: y 700 with offset 5 strokes from (x, 695) to (x +
        // length, 695).
        var lineY = y - offset;
        // Leaves any open text object and saves state, so the colour set below ends with the Q of
        // PopColorState.
        var wasInText = this.BeginStateScope(context);
        this.MoveTo(context, x, lineY);
        // A null colour keeps the current stroking colour.
        if (color != null)
        {
            this.SetStrokingColor(context, color);
        }
        var endX = x + length;
        this.DrawLine(context, endX, lineY, width);
        this.PopColorState(context);
        // Reopens the text object the caller was in, so later text operators still run inside BT.
        if (wasInText)
        {
            this.RestartText(context);
        }
        return;
    }
    public void DrawBorderEdge(RenderContext context, int y, int x, int offset, int length, int width, ColorValue color)
    {
        this.DrawBorder(context, y, x, offset, length, width, color);
    }
    public void DrawBorderOutline(RenderContext context, int y, int x, int offset, int length, int width, ColorValue color)
    {
        this.DrawBorder(context, y, x, offset, length, width, color);
    }
    public void DrawRotatedBorder(RenderContext context, int y, int x, float angle, int offset, int length, int width, ColorValue color)
    {
        // Here the offset is added rather than subtracted, so y 700 with offset 5 strokes along y
        // 705.
        var lineY = y + offset;
        var wasInText = this.BeginStateScope(context);
        this.MoveTo(context, x, lineY);
        if (color != null)
        {
            this.SetStrokingColor(context, color);
        }
        var endX = x + length;
        this.DrawLine(context, endX, lineY, width);
        this.PopColorState(context);
        if (wasInText)
        {
            this.RestartText(context);
        }
        return;
    }
    /**
* Basic moveTo method.
*/
    public void MoveTo(RenderContext context, int x, int y)
    {
        // Starts a new subpath at (x, y) with the move-to operator; nothing is painted.
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, y);
        context.WriteSpace();
        context.Write(PdfOperators.MoveToBytes);
        return;
    }
    /**
* Basic rectangle drawing method, does NOT fill or stroke.
*/
    public void DrawRectangle(RenderContext context, int x, int y, int width, int height)
    {
        // Takes (x, y) as the lower-left corner as given, unlike WriteBoxEdges and DrawHighlight,
        // which take y as the top edge.
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, y);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, width);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, height);
        context.WriteSpace();
        context.Write(PdfOperators.RectangleBytes);
        return;
    }
    public void SetLineWidth(RenderContext context, int width)
    {
        // The early return applies only once a width is known; after -1, any width is written,
        // even a repeated one.
        if (this.lineWidth != - (1))
        {
            if (width == this.lineWidth)
            {
                return;
            }
        }
        this.lineWidth = width;
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, width);
        context.WriteSpace();
        context.Write(PdfOperators.LineWidthBytes);  // append line width command: w
        return;
    }
    public void DrawLine(RenderContext context, int x, int y, int width)
    {
        // Zero width returns before the lineTo, so nothing is added to the path or stroked.
        if (width == 0)
        {
            return;
        }
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, y);
        context.WriteSpace();
        context.Write(PdfOperators.LineToBytes);  // lineTo
        // The width is set between the lineTo and the stroke, and is skipped when it equals the
        // cached width.
        this.SetLineWidth(context, width);
        context.WriteSpace();
        context.Write(PdfOperators.StrokeBytes);
        return;
    }
    public void LineTo(RenderContext context, int x, int y)
    {
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, y);
        context.WriteSpace();
        context.Write(PdfOperators.LineToBytes);  // lineTo
        return;
    }
    /// <summary>
    /// Sentinel stored on the colour stacks for a null cache. PopColorState compares by reference,
    /// so only this instance turns back into null.
    /// </summary>
    private static ColorValue Black = ColorFactory.Create("black");
    private static readonly float DefaultSpacing = 0.0f;
    public void ResetCharacterSpacing(RenderContext context)
    {
        this.SetCharacterSpacing(context, DefaultSpacing); // reset spacing.
        return;
    }
    /// <summary>
    /// Closes any open text and writes q. The result tells the caller whether to call RestartText
    /// after PopColorState.
    /// </summary>
    public bool BeginStateScope(RenderContext context)
    {
        return this.SetDrawingState(context, false);
    }
    private void PushColorState()
    {
        if (this.strokingColor == null)
        {
            this.strokingColorStack.AddLast(Black);
        }
        else
        {
            this.strokingColorStack.AddLast(this.strokingColor);
        }
        if (this.nonStrokingColor == null)
        {
            this.nonStrokingColorStack.AddLast(Black);
        }
        else
        {
            this.nonStrokingColorStack.AddLast(this.nonStrokingColor);
        }
        return;
    }
    public bool SetDrawingState(RenderContext context, bool keepText)
    {
        // Read before the ET below, so the caller learns whether text was open even though this
        // call closes it.
        var wasInText = this.inTextBlock;
        if (!keepText)
        {
            // ET comes first because PDF does not allow q or path painting inside a text object.
            // With keepText true the text object stays open and only q is written.
            if (this.inTextBlock)
            {
                context.WriteSpace();
                context.Write(PdfOperators.EndTextBytes); // ET
                this.inTextBlock = false;
            }
        }
        context.WriteSpace();
        context.Write(PdfOperators.SaveStateBytes);
        // The colour caches are saved alongside q so that PopColorState can restore them together
        // with Q.
        this.PushColorState();
        return wasInText;
    }
    public void PopColorState(RenderContext context)
    {
        context.WriteSpace();
        context.Write(PdfOperators.RestoreStateBytes);
        // With an empty stack the cache is left null, so the next colour is written again.
        if (this.strokingColorStack.Size() > 0)
        {
            this.strokingColor = (ColorValue)this.strokingColorStack.GetLast();
            // Reference check against the sentinel, so a colour that was pushed as null comes back
            // as null.
            if (this.strokingColor == Black)
            {
                this.strokingColor = null;
            }
            this.strokingColorStack.RemoveLast();
        }
        else
        {
            this.strokingColor = null;
        }
        if (this.nonStrokingColorStack.Size() > 0)
        {
            this.nonStrokingColor = (ColorValue)this.nonStrokingColorStack.GetLast();
            if (this.nonStrokingColor == Black)
            {
                this.nonStrokingColor = null;
            }
            this.nonStrokingColorStack.RemoveLast();
        }
        else
        {
            this.nonStrokingColor = null;
        }
        // Q restores the width in force before q, which the cache does not know, so the next
        // SetLineWidth always writes.
        this.lineWidth = -1;
        return;
    }
    public void DrawBoxEdges(RenderContext context, int x, int y, int width, int height, int lineWidth)
    {
        // Wraps WriteBoxEdges in q/Q and restores the text object afterwards.
        var wasInText = this.BeginStateScope(context);
        this.WriteBoxEdges(context, x, y, width, height, lineWidth);
        this.PopColorState(context);
        if (wasInText)
        {
            this.RestartText(context);
        }
    }
    public void WriteBoxEdges(RenderContext context, int x, int y, int width, int height, int lineWidth)
    {
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, x);
        context.WriteSpace();
        // y is the top edge, while re takes the lower-left corner. So x 10, y 100, width 50,
        // height 20 writes 10 80 50 20 re and then strokes it.
        PdfNumberWriter.WriteNumber(context, y - height);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, width);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, height);
        context.WriteSpace();
        context.Write(PdfOperators.RectangleBytes);  // re
        this.SetLineWidth(context, lineWidth);
        context.WriteSpace();
        context.Write(PdfOperators.StrokeBytes);
    }
    public void DrawBitmap(RenderContext context, FloatRect rect, bool rounded)
    {
        // Adds rect as a path with its lower-left corner at (Left, Bottom), then calls ClearPath,
        // so nothing is stroked or filled. With rounded set, the width goes through the
        // WriteNumber overload that takes an extra 0 argument.
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, rect.Left);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, rect.Bottom);
        context.WriteSpace();
        if (rounded)
        {
            PdfNumberWriter.WriteNumber(context, rect.Width(), 0);
        }
        else
        {
            PdfNumberWriter.WriteNumber(context, rect.Width());
        }
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, rect.Height());
        context.WriteSpace();
        context.Write(PdfOperators.RectangleBytes);  // re
        context.ClearPath();
    }
    public void DrawHighlight(RenderContext context, int x, int y, int width, int height)
    {
        // Same rectangle as WriteBoxEdges, with y as the top edge, but it is only added to the
        // path; the caller paints it.
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, y - height);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, width);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, height);
        context.WriteSpace();
        context.Write(PdfOperators.RectangleBytes);  // re
    }
    public void DrawForm(RenderContext context, PdfName form, int x, int y)
    {
        // Passes 1000 for both scale factors to DrawFormScaled.
        this.DrawFormScaled(context, form, x, y, 1000, 1000);
    }
    public void DrawFormScaled(RenderContext context, PdfName form, int x, int y, int scaleX, int scaleY)
    {
        var wasInText = this.BeginStateScope(context);
        // The cm below changes the matrix only inside this q, so the Q of PopColorState undoes it.
        // Example: scales 500 and 250 at (10, 20) write 500 0 0 250 10 20 cm, then the form name
        // and Do.
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, scaleX);
        context.WriteSpace();
        context.Write("0 0");
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, scaleY);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, y);
        context.WriteSpace();
        context.Write(PdfOperators.ConcatMatrixBytes);  // cm
        form.writeAsPDF(context);
        context.WriteSpace();
        context.Write(PdfOperators.DoXObjectBytes); // Do
        this.PopColorState(context);
        if (wasInText)
        {
            this.RestartText(context);
        }
    }
    /// <summary>
    /// Writes scaleX 0 0 scaleY x y cm with no q around it, so the change lasts until the caller's
    /// own Q.
    /// </summary>
    public void WriteScaledMatrix(RenderContext context, int x, int y, int scaleX, int scaleY)
    {
        // translate matrix - move origin to (x,y)
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, scaleX);
        context.Write(" 0 0 ");
        PdfNumberWriter.WriteNumber(context, scaleY);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, y);
        context.WriteSpace();
        context.Write(PdfOperators.ConcatMatrixBytes);  // cm
    }
    public void WriteUnitMatrix(RenderContext context, int x, int y)
    {
        // translate matrix - move origin to (x,y)
        context.WriteSpace();
        // Same as WriteScaledMatrix with 1000 for both scales.
        PdfNumberWriter.WriteNumber(context, 1000);
        context.Write(" 0 0 ");
        PdfNumberWriter.WriteNumber(context, 1000);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, y);
        context.WriteSpace();
        context.Write(PdfOperators.ConcatMatrixBytes);  // cm
    }
    /// <summary>
    /// Writes the same six numbers as WriteUnitMatrix but with the text-matrix operator, so it
    /// replaces the text matrix inside a text object rather than concatenating with the current
    /// matrix.
    /// </summary>
    public void WriteMatrix(RenderContext context, int x, int y)
    {
        // translate matrix - move origin to (x,y)
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, 1000);
        context.WriteSpace();
        context.Write("0 0");
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, 1000);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, y);
        context.WriteSpace();
        context.Write(PdfOperators.TextMatrixBytes);  // Tm
    }
    // rotate matrix
    public void WriteRotation(RenderContext context, float x, float y, float degrees)
    {
        // Builds cos sin -sin cos x y for the text-matrix operator, which is a counter-clockwise
        // rotation by degrees placed at (x, y). The values are not rounded, so at 90 degrees the
        // cosine is a tiny nonzero float rather than 0.
        var radians = degrees * 0.017453292519943295; // to radians
        var cos = (float)System.Math.Cos(radians);
        var sin = (float)System.Math.Sin(radians);
        context.WriteSpace();
        PdfNumberWriter.WriteFloat(context, cos);
        context.WriteSpace();
        PdfNumberWriter.WriteFloat(context, sin);
        context.WriteSpace();
        PdfNumberWriter.WriteFloat(context, - (sin));
        context.WriteSpace();
        PdfNumberWriter.WriteFloat(context, cos);
        context.WriteSpace();
        PdfNumberWriter.WriteFloat(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteFloat(context, y);
        context.WriteSpace();
        context.Write(PdfOperators.TextMatrixBytes);  // Tm
    }
    public void DrawSlantedBorder(RenderContext context, int x, int y, int width, int height, ColorValue color)
    {
        var wasInText = this.BeginStateScope(context);
        // Fills a rectangle running down from (x, y), because re gets -height. Example: x 10, y
        // 100, width 50, height 4 writes 10 100 50 -4 re.
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, y);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, width);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, - (height));
        context.WriteSpace();
        context.Write(PdfOperators.RectangleBytes);  // re
        // Set after re and before f. A null colour writes nothing, and the fill then uses the
        // current non-stroking colour.
        this.SetNonStrokingColor(context, color);      // set colors
        context.WriteSpace();
        context.Write(PdfOperators.FillBytes); // f
        this.PopColorState(context);
        if (wasInText)
        {
            this.RestartText(context);
        }
    }
    public void DrawBorderLine(RenderContext context, int x, int y, int width, ColorValue color)
    {
        // Zero width returns before q, so no state is saved and no text is closed.
        if (width == 0)
        {
            return;
        }
        var wasInText = this.BeginStateScope(context);
        // No moveTo is written here, so the line runs from the current point left by earlier path
        // operators.
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, y);
        context.WriteSpace();
        context.Write(PdfOperators.LineToBytes);  // lineTo
        this.SetLineWidth(context, width);
        this.SetStrokingColor(context, color);
        context.WriteSpace();
        context.Write(PdfOperators.StrokeBytes); // S
        this.PopColorState(context);
        if (wasInText)
        {
            this.RestartText(context);
        }
    }
    /// <summary>
    /// Opens a new text object and marks it open. A new BT starts with the identity text matrix, so
    /// text that follows must set its position again.
    /// </summary>
    private void RestartText(RenderContext context)
    {
        context.WriteSpace();
        context.Write(PdfOperators.BeginTextBytes); // BT
        this.inTextBlock = true;
    }
    public void StartPath(RenderContext context)
    {
        context.WriteSpace();
        context.Write(PdfOperators.BeginTextBytes);
        this.inTextBlock = true;
    }
    /// <summary>
    /// Writes BT only when none is open, so repeated calls produce a single BT.
    /// </summary>
    public void EnsurePathStarted(RenderContext context)
    {
        if (!this.inTextBlock)
        {
            context.WriteSpace();
            context.Write(PdfOperators.BeginTextBytes); // BT
            this.inTextBlock = true;
        }
    }
    public void EndPath(RenderContext context)
    {
        context.WriteSpace();
        context.Write(PdfOperators.EndTextBytes); // ET
        this.inTextBlock = false;
    }
    /// <summary>
    /// Writes ET only when text is open.
    /// </summary>
    public void EnsurePathEnded(RenderContext context)
    {
        if (this.inTextBlock)
        {
            this.EndPath(context);
        }
    }
    public float GetCurrentX()
    {
        return this.currentX;
    }
    public float GetCurrentY()
    {
        return this.currentY;
    }
    /// <summary>
    /// Only stores the position; nothing is written to the output.
    /// </summary>
    public void SetCurrentPosition(float x, float y)
    {
        this.currentX = x;
        this.currentY = y;
    }
    private void WriteStrokeInternal(RenderContext context)
    {
        context.WriteSpace();
        context.Write(PdfOperators.StrokeBytes);
    }
    public void WriteFill(RenderContext context)
    {
        context.WriteSpace();
        context.Write(PdfOperators.StrokeBytes);
    }
    public void WriteStrokeColor(RenderContext context)
    {
        context.WriteSpace();
        context.Write(PdfOperators.ClosePathBytes);
    }
    public void WriteClip(RenderContext context)
    {
        context.WriteSpace();
        context.Write(PdfOperators.CloseStrokeBytes);
    }
    public void WriteFlatness(RenderContext context)
    {
        context.WriteSpace();
        context.Write(PdfOperators.ClipWnBytes);
    }
    public void WriteEndClip(RenderContext context)
    {
        context.WriteSpace();
        context.Write(PdfOperators.EndPathBytes);
    }
    private void WriteFillInternal(RenderContext context)
    {
        context.WriteSpace();
        context.Write(PdfOperators.FillBytes); // f
    }
    public void WriteEvenOddClip(RenderContext context)
    {
        context.WriteSpace();
        context.Write(PdfOperators.FillBytes); // f
    }
    public void WriteMarkedContent(RenderContext context)
    {
        context.WriteSpace();
        context.Write(PdfOperators.EvenOddFillBytes); // f*
    }
    /// <summary>
    /// Adds a lineTo and may write a width, but does not paint; a later painting operator completes
    /// the path.
    /// </summary>
    public void AppendLine(RenderContext context, int x, int y, int width)
    {
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, y);
        context.WriteSpace();
        context.Write(PdfOperators.LineToBytes); // lineTo
        this.SetLineWidth(context, width);
    }
    /// <summary>
    /// Adds a curve and sets the width without painting it.
    /// </summary>
    public void DrawLineWithWidth(RenderContext context, int x, int y, Point control1, Point control2, int width)
    {
        this.WriteCurve(context, x, y, control1, control2);
        this.SetLineWidth(context, width);
    }
    /// <summary>
    /// Adds a curve, then calls ClearPath.
    /// </summary>
    public void DrawLineSegment(RenderContext context, int x, int y, Point control1, Point control2)
    {
        this.WriteCurve(context, x, y, control1, control2);
        context.ClearPath();
    }
    /// <summary>
    /// Operands follow the curve operator order: first control point, second control point, then
    /// the end point (x, y). The start is the current point.
    /// </summary>
    private void WriteCurve(RenderContext context, int x, int y, Point control1, Point control2)
    {
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, control1.X);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, control1.Y);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, control2.X);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, control2.Y);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, y);
        context.WriteSpace();
        context.Write(PdfOperators.CurveToBytes);
    }
    /// <summary>
    /// An empty dash array with phase 0, which PDF treats as a solid line. The string carries its
    /// own leading space.
    /// </summary>
    public void WriteEmptyDash(RenderContext context)
    {
        context.Write(" [] 0 d");
    }
    /// <summary>
    /// dash is written as given, so it must already hold the dash array and phase, for example [3
    /// 2] 0.
    /// </summary>
    public void WriteDashString(RenderContext context, string dash)
    {
        context.WriteSpace();
        context.Write(dash);
        context.Write(" d");
    }
    public void ExecuteCommands(RenderContext context, DrawingCommandBuilder builder)
    {
        // Fewer than two operations write nothing at all, not even q.
        ObjectList operations = builder.GetOperations();
        if (operations.Count < 2)
        {
            return;
        }
        var clipping = false; // If clipping, always make sure it is clipped, because the state may already be saved!
        // A leading clip is not wrapped in q/Q, so its clipping path stays in force after these
        // commands, and any open text object is left as it is.
        if (operations.GetFirst() is ClipOperation)
        {
            clipping = true;
        }
        var wasInText = false;
        if (!clipping)
        {
            wasInText = this.BeginStateScope(context);
        }
        // Each operation writes itself through this writer, so it shares the font, colour and
        // width caches.
        foreach (PdfOperation operation in operations)
        {
            operation.execute(context, this);
        }
        if (!clipping)
        {
            this.PopColorState(context);
            if (wasInText)
            {
                this.RestartText(context);
            }
        }
        return;
    }
    public void WriteNegatedOffset(RenderContext context, float offset)
    {
        // Zero writes nothing. Otherwise the negated value is written between spaces, so an offset
        // of 2.5 gives -2.5.
        if (offset == 0.0f)
        {
            return;
        } // we don't want to introduce noise
        context.WriteSpace();
        context.Write(- (offset));
        context.WriteSpace();
        return;
    }
    public void SetNonStrokingColor(RenderContext context, ColorValue color)
    {
        if (color == null)
        {
            return;
        }
        // Writes only when the colour differs by Equals from the cache; a null cache always
        // writes.
        if (this.nonStrokingColor == null || !this.nonStrokingColor.Equals(color))
        {
            ColorWriter.Write(context, color, this.nonStrokingBytes);
            this.nonStrokingColor = color;
        }
        return;
    }
    public void SetStrokingColor(RenderContext context, ColorValue color)
    {
        if (color == null)
        {
            return;
        }
        if (this.strokingColor == null || !this.strokingColor.Equals(color))
        {
            ColorWriter.Write(context, color, this.strokingBytes);
            this.strokingColor = color;
        }
        return;
    }
    protected void InitializeColor(ColorValue color)
    {
        // Sets both caches to color and pushes them once, so the stacks hold one entry before any
        // q is written.
        this.initialColor = color;
        this.strokingColor = color;
        this.nonStrokingColor = color;
        this.PushColorState();
        return;
    }
    public void SetStroking(bool flipped)
    {
        this.flipped = flipped;
    }
    public void ClearColorCache()
    {
        this.nonStrokingColor = null;
        this.strokingColor = null;
    }

    // Drawing of XObjects (images and forms) placed by PdfImageBlock and PdfExternalGraphic.
    /// <summary>
    /// Draws an XObject with its top-left corner at (x, y), scaled to width by height (page units,
    /// an image XObject being a unit square) and rotated about that corner by the orientation.
    /// The clip rectangle carries no geometry yet and is not applied.
    /// </summary>
    public void _1(RenderContext context, PdfName xobject, int x, int y, int width, int height, Orientation orientation, xslfo.utils.ClipRect clip)
    {
        // A null XObject writes nothing, not even q.
        if (xobject == null)
        {
            return;
        }
        var wasInText = this.BeginStateScope(context);
        // The first cm moves the origin to (x, y), so the rotation and scaling below act about
        // that corner.
        context.WriteSpace();
        context.Write("1 0 0 1");
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, x);
        context.WriteSpace();
        PdfNumberWriter.WriteNumber(context, y);
        context.WriteSpace();
        context.Write(PdfOperators.ConcatMatrixBytes);
        // The orientation value is used directly as degrees. Rounding to four places makes right
        // angles exact: 90 gives cos 0 and sin 1, which writes 0 1 -1 0 0 0 cm.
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
        // Scales with a downward shift so the unit square maps to x 0..width and y -height..0,
        // putting its top edge at the origin. Example: width 200 and height 100 write 200 0 0 100
        // 0 -100 cm.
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
        // This Q undoes all the cm operators written since the q.
        this.PopColorState(context);
        if (wasInText)
        {
            this.RestartText(context);
        }
    }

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
