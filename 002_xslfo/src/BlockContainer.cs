/// <summary>
/// The block an inline image is drawn in: the image, its drawn size and its scale.
/// </summary>
internal partial class BlockContainer : FlowObject2, IPositionable
{
	private ImageSource image;
	private int width;
	private int height;
	private float scaleX = 1f;
	private float scaleY = 1f;
	private xslfo.utils.ClipRect clip;

	public BlockContainer(ImageSource image, int width, int height, float scaleX, float scaleY)
	{
		this.image = image;
		this.width = width;
		this.height = height;
		this.scaleX = scaleX;
		this.scaleY = scaleY;
	}

	public ImageSource GetImage()
	{
		return image;
	}

	public int GetWidth()
	{
		return width;
	}

	public int GetHeight()
	{
		return height;
	}

	public float GetScaleX()
	{
		return scaleX;
	}

	public float GetScaleY()
	{
		return scaleY;
	}

	/// <summary>null: the image is not clipped</summary>
	public xslfo.utils.ClipRect GetClipRect()
	{
		return clip;
	}

	public void SetClipRect(xslfo.utils.ClipRect value)
	{
		clip = value;
	}

	/// <summary>the content rectangle (a Rect) the image is drawn into</summary>
	public object GetContentRectangle()
	{
		return area.an;
	}

	public AreaWriter getWriter()
	{
		return new BlockWriter();
	}
}
