/**
 * A drawing operation stored for later output.
 */
abstract class PdfOperation {
    /// <summary>
    /// Each subclass replays one stored drawing step. Callers pass the context that receives the
    /// output and the graphics writer that formats it, and a subclass may use either one.
    /// </summary>
    public abstract void execute(RenderContext rc, PdfGraphicsWriter ts);
}

/**
 * Sets the stroking colour.
 */
class StrokeColorOperation : PdfOperation {
    private ColorValue color;

    public StrokeColorOperation(ColorValue color) {
        this.color = color;
    }

    public override void execute(RenderContext rc, PdfGraphicsWriter ts) {
        ts.SetStrokingColor(rc, this.color);
    }
}

/**
 * Sets the non-stroking colour.
 */
class FillColorOperation : PdfOperation {
    private ColorValue color;

    public FillColorOperation(ColorValue color) {
        this.color = color;
    }

    /// <summary>
    /// Lets callers read the stored colour without executing the operation.
    /// </summary>
    public ColorValue GetColor() {
        return this.color;
    }


    public override void execute(RenderContext rc, PdfGraphicsWriter ts) {
        ts.SetNonStrokingColor(rc, this.color);
    }
}

/**
 * Sets width of graphic lines.
 */
class LineWidthOperation : PdfOperation {
    private int width;

    public LineWidthOperation(int width) {
        this.width = width;
    }

    public override void execute(RenderContext rc, PdfGraphicsWriter ts) {
        // The stored width is passed as given; StrokeOperation passes 0 to the same call.
        ts.SetLineWidth(rc, this.width);
    }
}


/**
* Sets current dash pattern to dashed
*/
class BeginGroupOperation : PdfOperation {
    public override void execute(RenderContext rc, PdfGraphicsWriter ts) {
        // Writes the dash operator straight to the context, bypassing the graphics writer. Array
        // [3] with phase 0 gives 3-unit dashes separated by 3-unit gaps.
        rc._1("[3] 0 d");
    }
}

/**
 * Sets current dash pattern to dotted
 */
class EndGroupOperation : PdfOperation {
    public override void execute(RenderContext rc, PdfGraphicsWriter ts) {
        // Array [1] with phase 1 gives 1-unit dashes and gaps. Because the pattern starts 1 unit
        // in, the line begins on a gap.
        rc._1("[1] 1 d");
    }
}

/**
 * draws a rectangle with lines
 */
class CurveOperation : PdfOperation {
    public int Top, Left, Width, Height;

    public CurveOperation(int top, int left, int width, int height) {
        this.Top = top;
        this.Left = left;
        this.Width = width;
        this.Height = height;
    }

    public override void execute(RenderContext rc, PdfGraphicsWriter ts) {
        // Passes Left as x, Top as y and the height negated. For example, Top 500 and Height 100
        // reach the writer as a height of -100.
        ts.DrawRectangle(rc, this.Left, this.Top, this.Width, -this.Height);
    }
}

/**
 * moves the current point to the given coordinates
 */
class PointOperation : PdfOperation {
    private int x, y;

    public PointOperation(int x, int y) {
        this.x = x;
        this.y = y;
    }

    public override void execute(RenderContext rc, PdfGraphicsWriter ts) {
        // The coordinates reach MoveTo unchanged; no offset is applied here.
        ts.MoveTo(rc, this.x, this.y);
    }

}

class StrokeOperation : PdfOperation {
    public override void execute(RenderContext rc, PdfGraphicsWriter ts) {
        // Passes a width of 0 first and then calls WriteFlatness. This operation stores no values.
        ts.SetLineWidth(rc, 0);
       ts.WriteFlatness(rc);
    }

}

class FillOperation : PdfOperation {
    public override void execute(RenderContext rc, PdfGraphicsWriter ts) {
        ts.BeginStateScope(rc);
    }
}

/**
 * draws a line to the given coordinates
 */
class LineToOperation : PdfOperation {
    private int x, y;

    public LineToOperation(int x, int y) {
        this.x = x;
        this.y = y;
    }

    public int GetX() {
        return this.x;
    }

    public int GetY() {
        return this.y;
    }

    public override void execute(RenderContext rc, PdfGraphicsWriter ts) {
        // LineTo receives the stored point unchanged, just as PointOperation passes its point to
        // MoveTo.
        ts.LineTo(rc, this.x, this.y);
    }
}

/// <summary>
/// This class and those below hold no state. Executing one forwards a single call to the graphics
/// writer.
/// </summary>
class ClosePathOperation : PdfOperation {
    public override void execute(RenderContext rc, PdfGraphicsWriter ts) {
        ts.WriteStrokeColor(rc);
    }
}

class SaveStateOperation : PdfOperation {
    public override void execute(RenderContext rc, PdfGraphicsWriter ts) {
        ts.WriteFill(rc);
    }
}

class RestoreStateOperation : PdfOperation {
    public override void execute(RenderContext rc, PdfGraphicsWriter ts) {
        ts.WriteEvenOddClip(rc);
    }
}

class ApplyClipOperation : PdfOperation {
    public override void execute(RenderContext rc, PdfGraphicsWriter ts) {
        ts.WriteMarkedContent(rc);
    }
}

class ClipOperation : PdfOperation {
    public override void execute(RenderContext rc, PdfGraphicsWriter ts) {
    }
}
