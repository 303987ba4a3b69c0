/// <summary>
/// Draws the background colour of an area (property background-color) into a ContentAppender.
/// The area box is the border box (x, y top, ao wide, aq high, millipoints); the background
/// fills its padding box. Background images are not drawn.
/// </summary>
internal partial class BackgroundRenderer
{
	private const short BACKGROUND_COLOR = 27;

	private FlowObject2 owner;
	private Traits traits;
	private ContentAppender append;
	private ObjectList images;

	public BackgroundRenderer(FlowObject2 owner, AreaBox box, Traits traits, ContentAppender append, ObjectList images)
	{
		this.owner = owner;
		this.traits = traits;
		this.append = append;
		this.images = images;
	}

	public void Draw(AreaBox box, bool backgroundOnly)
	{
		if (this.owner == null || this.append == null || box.ao <= 0 || box.aq <= 0)
		{
			return;
		}
		if (!this.owner.HasSpecifiedProperty(BACKGROUND_COLOR))
		{
			return;
		}
		ColorValue color = this.owner.@get(BACKGROUND_COLOR).getColor(this.owner);
		if (color == null || color.IsTransparent())
		{
			return;
		}
		int left = Width(BorderRenderer.Side(this.owner, BorderSide.Start, this.traits._3));
		int right = Width(BorderRenderer.Side(this.owner, BorderSide.End, this.traits._4));
		int top = Width(BorderRenderer.Side(this.owner, BorderSide.Before, this.traits.cuj));
		int bottom = Width(BorderRenderer.Side(this.owner, BorderSide.After, this.traits._2));
		int width = box.ao;
		int height = box.aq;
		// an area turned by 90 or 270 degrees has its inline size (ao) down the page
		if ((int)this.traits.cuh == 90 || (int)this.traits.cuh == 270)
		{
			width = box.aq;
			height = box.ao;
		}
		int w = width - left - right;
		int h = height - top - bottom;
		if (w <= 0 || h <= 0)
		{
			return;
		}
		this.append.Append(new BorderRenderer.FilledRect(box._5 + left, box._6 - height + bottom, w, h, color));
	}

	public void _1(AreaBox box, bool backgroundOnly)
	{
		Draw(box, backgroundOnly);
	}

	private static int Width(BorderCollapseState side)
	{
		return BorderRenderer.Width(side);
	}
}
