/// <summary>
/// A vector image made from SVG: the content stream of a form XObject (SvgForm) whose unit is the
/// point, with its origin at the top left corner of the image one unit above the form's origin and
/// the y axis pointing down (the form is placed like an image: "s 0 0 s x y-s cm").
/// </summary>
internal partial class SvgImage : ImageSource
{
	private byte[] content;

	public SvgImage(byte[] content)
	{
		this.content = content;
	}

	public byte[] GetContent()
	{
		return content;
	}

	/// <summary>
	/// Sets the intrinsic width and height in millipoints.
	/// </summary>
	public void SetIntrinsicSize(int width, int height)
	{
		_2(width, 72000f);
		_1(height, 72000f);
	}
}
