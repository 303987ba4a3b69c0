using System;

/// <summary>
/// An image as loaded from its source: pixel size and resolution, colour model, the data in the
/// form it is written to the PDF file, and the name and mask given to it. Intrinsic sizes are in
/// millipoints: pixels * 72000 / dpi, with 72 dpi when the image gives none.
/// </summary>
internal abstract class ImageSource
{
	/// <summary>
	/// How the data is held: PNG image data (Flate with PNG predictors), raw samples, or a JPEG
	/// file (DCT).
	/// </summary>
	public const int TypePng = 2;
	public const int TypeRaw = 3;
	public const int TypeJpeg = 4;

	public const float DefaultDpi = 72f;

	private string source;
	private string name;
	private _772 mask;
	private object bounds;
	private int height;
	private int width;
	private int intrinsicHeight;
	private int intrinsicWidth;
	private int pixelWidth;
	private int pixelHeight;
	private int bitsPerComponent = 8;
	private byte[] data;
	private int imageType;
	private bool colour;
	private bool gray;
	private bool rgb;
	private bool indexed;

	protected ImageSource()
	{
	}

	/// <summary>
	/// Sets the display size asked for by the image's properties.
	/// </summary>
	public virtual void computeDimensions(ContainerBox box)
	{
	}

	/// <summary>
	/// Display height in millipoints.
	/// </summary>
	public void _1(int height)
	{
		this.height = height;
	}

	/// <summary>
	/// Display width in millipoints.
	/// </summary>
	public void _2(int width)
	{
		this.width = width;
	}

	public int GetHeight()
	{
		return height;
	}

	public int GetWidth()
	{
		return width;
	}

	/// <summary>
	/// The source the image was loaded from (its URI or id).
	/// </summary>
	public void _1(string source)
	{
		this.source = source;
	}

	public string GetSource()
	{
		return source;
	}

	/// <summary>
	/// The key the image is cached under: its source.
	/// </summary>
	public string dgv()
	{
		return source;
	}

	public void _3(string name)
	{
		this.name = name;
	}

	public string GetName()
	{
		return name;
	}

	public void _1(_772 mask)
	{
		this.mask = mask;
	}

	public _772 GetMask()
	{
		return mask;
	}

	public void SetBounds(object rect)
	{
		bounds = rect;
	}

	public object GetBounds()
	{
		return bounds;
	}

	/// <summary>
	/// The properties the image is placed with; none beyond what the placing block gives.
	/// </summary>
	public virtual object GetImageProperties()
	{
		return null;
	}

	/// <summary>
	/// Intrinsic width and height in millipoints.
	/// </summary>
	public virtual int dgx()
	{
		return intrinsicWidth;
	}

	public virtual int dhe()
	{
		return intrinsicHeight;
	}

	/// <summary>
	/// Width over height, 0 when unknown.
	/// </summary>
	public virtual float dhi()
	{
		if (intrinsicHeight <= 0)
		{
			return 0;
		}
		return (float)intrinsicWidth / (float)intrinsicHeight;
	}

	/// <summary>
	/// Intrinsic height from a pixel count and a resolution (0: unknown).
	/// </summary>
	public void _1(int pixels, float dpi)
	{
		intrinsicHeight = ToMillipoints(pixels, dpi);
	}

	public void _2(int pixels, float dpi)
	{
		intrinsicWidth = ToMillipoints(pixels, dpi);
	}

	private static int ToMillipoints(int pixels, float dpi)
	{
		if (dpi <= 0)
		{
			dpi = DefaultDpi;
		}
		return (int)(pixels * 72000f / dpi);
	}

	/// <summary>
	/// Pixel width and height.
	/// </summary>
	public void _4(int pixels)
	{
		pixelWidth = pixels;
	}

	public void _5(int pixels)
	{
		pixelHeight = pixels;
	}

	public int cyq()
	{
		return pixelWidth;
	}

	public int _6()
	{
		return pixelHeight;
	}

	/// <summary>
	/// Bits per colour component.
	/// </summary>
	public void _3(int bits)
	{
		bitsPerComponent = bits;
	}

	public int getBitsPerComponent()
	{
		return bitsPerComponent;
	}

	/// <summary>
	/// The image data as written to the file.
	/// </summary>
	public void _1(byte[] data)
	{
		this.data = data;
	}

	public byte[] GetImageBytes()
	{
		return data;
	}

	public void SetImageType(int type)
	{
		imageType = type;
	}

	public int GetImageType()
	{
		return imageType;
	}

	/// <summary>
	/// Whether the source uses colour (PNG colour type bit 2).
	/// </summary>
	public void _1(bool colour)
	{
		this.colour = colour;
	}

	public bool _1()
	{
		return colour;
	}

	/// <summary>
	/// The colour space: gray (_3), colour (_4), colour through a palette (_4 and _5).
	/// </summary>
	public void _3(bool gray)
	{
		this.gray = gray;
	}

	public void _4(bool rgb)
	{
		this.rgb = rgb;
	}

	public void _5(bool indexed)
	{
		this.indexed = indexed;
	}

	public bool IsGray()
	{
		return gray;
	}

	public bool IsRgb()
	{
		return rgb;
	}

	public bool IsIndexed()
	{
		return indexed;
	}

	// A masked copy of an image (mask extension element).
	/// <summary>
	/// A copy of the image under its own key, so that a mask given to it leaves the cached image,
	/// shared by every use of the source, without one.
	/// </summary>
	public ImageSource CopyAs(string key)
	{
		ImageSource copy = (ImageSource)MemberwiseClone();
		copy._1(key);
		return copy;
	}
}
