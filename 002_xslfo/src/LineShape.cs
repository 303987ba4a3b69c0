/// <summary>
/// A straight line drawn at a given priority: written to PDF it sets the stroking color when one
/// was given, moves to (x1, y1) and draws to (x2, y2) with the stored width. Without a color, no
/// stroking color is set.
/// </summary>
internal class LineShape : DrawableBase, IRenderable
{
	private int x1;
	private int x2;
	private int y1;
	private int y2;
	private int width;
	private ColorValue color;

	public override void writeAsPDF(RenderContext rc, PdfGraphicsWriter pts)
	{
		if (color != null)
			pts.SetStrokingColor(rc, color);
		pts.MoveTo(rc, x1, y1);
		pts.DrawLine(rc, x2, y2, width);
	}

	public LineShape(int priority, int x1, int y1, int x2, int y2, int width)
		: base(priority)
	{
		this.x1 = x1;
		this.x2 = x2;
		this.y1 = y1;
		this.y2 = y2;
		this.width = width;
	}

	public LineShape(int priority, int x1, int y1, int x2, int y2, int width, ColorValue color)
		: base(priority)
	{
		this.x1 = x1;
		this.x2 = x2;
		this.y1 = y1;
		this.y2 = y2;
		this.width = width;
		this.color = color;
	}
}
