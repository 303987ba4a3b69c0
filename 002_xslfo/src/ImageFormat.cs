/// <summary>
/// The pixel format of a bitmap image.
/// </summary>
internal abstract partial class ImageFormat
{
	private System.Drawing.Imaging.PixelFormat pixelFormat;

	public void SetPixelFormat(System.Drawing.Imaging.PixelFormat format)
	{
		pixelFormat = format;
	}

	public System.Drawing.Imaging.PixelFormat dhb()
	{
		return pixelFormat;
	}

	public virtual bool isIndexed()
	{
		return false;
	}
}
