/// <summary>
/// Draws the borders of an area (from its traits) into a ContentAppender, as drawables the page
/// writes. The area box is the border box: x, y (top), ao wide and aq high, in millipoints.
/// </summary>
internal partial class BorderRenderer
{
	private FlowObject2 owner;
	private Traits traits;
	private ContentAppender append;

	public BorderRenderer(FlowObject2 owner, AreaBox box, Traits traits, ContentAppender append)
	{
		this.owner = owner;
		this.traits = traits;
		this.append = append;
	}

	/// <summary>
	/// Adds the four borders; nothing when only the background is wanted.
	/// </summary>
	public void Draw(AreaBox box, bool backgroundOnly)
	{
		Draw(box, backgroundOnly, true, true);
	}

	public void _1(AreaBox box, bool backgroundOnly)
	{
		Draw(box, backgroundOnly);
	}

	/// <summary>
	/// The borders of a cell drawn once for each row it spans: the box is the whole cell; the
	/// before border and the sides go with the first row, the after border with the last.
	/// </summary>
	public void _1(AreaBox box, bool backgroundOnly, short row, bool firstRow, bool lastRow)
	{
		Draw(box, backgroundOnly, firstRow, lastRow);
	}

	private void Draw(AreaBox box, bool backgroundOnly, bool drawBefore, bool drawAfter)
	{
		if (backgroundOnly || this.append == null)
		{
			return;
		}
		int x = box._5;
		int top = box._6;
		int w = box.ao;
		int h = box.aq;
		// an area turned by 90 or 270 degrees has its inline size (ao) down the page
		if ((int)this.traits.cuh == 90 || (int)this.traits.cuh == 270)
		{
			w = box.aq;
			h = box.ao;
		}
		if (w <= 0 || h <= 0)
		{
			return;
		}
		// page sides (top, bottom, left, right) of the before/after/start/end borders
		BorderCollapseState before = Side(this.owner, BorderSide.Before, this.traits.cuj);
		BorderCollapseState after = Side(this.owner, BorderSide.After, this.traits._2);
		BorderCollapseState start = Side(this.owner, BorderSide.Start, this.traits._3);
		BorderCollapseState end = Side(this.owner, BorderSide.End, this.traits._4);
		BorderCollapseState topSide, bottomSide, leftSide, rightSide;
		switch ((int)this.traits.cuh)
		{
			case 90:
				leftSide = before; rightSide = after; bottomSide = start; topSide = end;
				break;
			case 180:
				bottomSide = before; topSide = after; rightSide = start; leftSide = end;
				break;
			case 270:
				rightSide = before; leftSide = after; topSide = start; bottomSide = end;
				break;
			default:
				topSide = before; bottomSide = after; leftSide = start; rightSide = end;
				break;
		}
		if (drawBefore)
		{
			AddSide(topSide, x, top - Width(topSide), w, Width(topSide), true);
			AddSide(leftSide, x, top - h, Width(leftSide), h, false);
			AddSide(rightSide, x + w - Width(rightSide), top - h, Width(rightSide), h, false);
		}
		if (drawAfter)
		{
			AddSide(bottomSide, x, top - h, w, Width(bottomSide), true);
		}
	}

	/// <summary>
	/// The border of a side: the one in the traits, else the one in the border set of the area.
	/// </summary>
	internal static BorderCollapseState Side(FlowObject2 owner, BorderSide side, BorderCollapseState fromTraits)
	{
		if (Width(fromTraits) > 0 || owner == null || owner.GetBorderSet() == null)
		{
			return fromTraits;
		}
		return owner.GetBorderSet().getBorder(side);
	}

	internal static int Width(BorderCollapseState side)
	{
		if (side.style == BorderStyle.none || side.style == BorderStyle.hidden || side.width <= 0)
		{
			return 0;
		}
		return side.width;
	}

	/// <summary>
	/// One border: a filled rectangle (x, y bottom-left), two thin ones for double, a dashed line
	/// along its middle for dotted and dashed.
	/// </summary>
	private void AddSide(BorderCollapseState side, int x, int y, int w, int h, bool horizontal)
	{
		int width = Width(side);
		if (width == 0 || w <= 0 || h <= 0)
		{
			return;
		}
		ColorValue color = side.color;
		if (color == null && this.owner != null)
		{
			color = this.owner.@get(131).getColor(this.owner);
		}
		if (color != null && color.IsTransparent())
		{
			return;
		}
		if (side.style == BorderStyle.doubled && width >= 3)
		{
			int t = width / 3;
			if (horizontal)
			{
				this.append.Append(new FilledRect(x, y + h - t, w, t, color));
				this.append.Append(new FilledRect(x, y, w, t, color));
			}
			else
			{
				this.append.Append(new FilledRect(x, y, t, h, color));
				this.append.Append(new FilledRect(x + w - t, y, t, h, color));
			}
		}
		else if (side.style == BorderStyle.dotted || side.style == BorderStyle.dashed)
		{
			int dash = side.style == BorderStyle.dotted ? width : width * 3;
			if (horizontal)
			{
				this.append.Append(new DashedLine(x, y + h / 2, x + w, y + h / 2, width, dash, color));
			}
			else
			{
				this.append.Append(new DashedLine(x + w / 2, y, x + w / 2, y + h, width, dash, color));
			}
		}
		else
		{
			this.append.Append(new FilledRect(x, y, w, h, color));
		}
	}

	/// <summary>
	/// A filled rectangle, bottom-left corner (x, y), in millipoints.
	/// </summary>
	internal class FilledRect : DrawableBase, IRenderable
	{
		private int x, y, w, h;
		private ColorValue color;

		public FilledRect(int x, int y, int w, int h, ColorValue color)
			: base(0)
		{
			this.x = x;
			this.y = y;
			this.w = w;
			this.h = h;
			this.color = color;
		}

		public override void writeAsPDF(RenderContext rc, PdfGraphicsWriter pts)
		{
			bool wasInText = pts.BeginStateScope(rc);
			pts.ClearColorCache();
			if (this.color != null)
			{
				pts.SetNonStrokingColor(rc, this.color);
			}
			pts.DrawRectangle(rc, this.x, this.y, this.w, this.h);
			rc.WriteSpace();
			rc.Write(PdfOperators.FillBytes);
			pts.PopColorState(rc);
			pts.ClearColorCache();
			if (wasInText)
			{
				pts.EnsurePathStarted(rc);
			}
		}
	}

	/// <summary>
	/// A dashed stroked line from (x1, y1) to (x2, y2), in millipoints.
	/// </summary>
	internal class DashedLine : DrawableBase, IRenderable
	{
		private int x1, y1, x2, y2, width, dash;
		private ColorValue color;

		public DashedLine(int x1, int y1, int x2, int y2, int width, int dash, ColorValue color)
			: base(0)
		{
			this.x1 = x1;
			this.y1 = y1;
			this.x2 = x2;
			this.y2 = y2;
			this.width = width;
			this.dash = dash;
			this.color = color;
		}

		public override void writeAsPDF(RenderContext rc, PdfGraphicsWriter pts)
		{
			bool wasInText = pts.BeginStateScope(rc);
			pts.ClearColorCache();
			if (this.color != null)
			{
				pts.SetStrokingColor(rc, this.color);
			}
			rc.WriteSpace();
			rc.Write("[");
			PdfNumberWriter.WriteNumber(rc, this.dash);
			rc.Write("] 0 d");
			pts.MoveTo(rc, this.x1, this.y1);
			pts.ResetStateCache();
			pts.DrawLine(rc, this.x2, this.y2, this.width);
			pts.PopColorState(rc);
			pts.ResetStateCache();
			if (wasInText)
			{
				pts.EnsurePathStarted(rc);
			}
		}
	}
}
