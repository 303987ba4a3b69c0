/// <summary>
/// The SVG of an fo:instream-foreign-object as a vector image: a form XObject (PdfPage) whose
/// unit is the point, the SVG's top-left corner at its origin. PdfPageWriter.GetImageResource gives
/// the form as the image's resource and ExternalImageWriter places it, scaled to the size asked.
/// </summary>
internal partial class SvgFormImage : ImageSource
{
	private PdfPage form;
	private int width;
	private int height;

	/// <summary>
	/// width and height: the intrinsic size in millipoints.
	/// </summary>
	public SvgFormImage(PdfPage form, int width, int height)
	{
		this.form = form;
		this.width = width;
		this.height = height;
	}

	public PdfPage GetForm()
	{
		return form;
	}

	public override int dgx()
	{
		return width;
	}

	public override int dhe()
	{
		return height;
	}

	public override float dhi()
	{
		if (height <= 0)
		{
			return 0;
		}
		return (float)width / (float)height;
	}
}
