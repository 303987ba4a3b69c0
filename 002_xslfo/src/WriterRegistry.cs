/// <summary>
/// The shared writer instances, and the walk over an area's children.
/// </summary>
internal static partial class WriterRegistry
{
	/// <summary>writes inline areas (words)</summary>
	public static AreaWriter cai = new InlineAreaWriter();
	/// <summary>writes nothing</summary>
	public static AreaWriter NullWriter = new DiscardingPageWriter();
	/// <summary>writes a page-number inline</summary>
	public static AreaWriter _3 = new PageNumberWriter();
	/// <summary>writes a page-count inline</summary>
	public static AreaWriter _4 = new PageCountWriter();

	private static IImageWriter rasterWriter = new ImageBlockWriterSimple();
	private static IImageWriter externalWriter = new ExternalImageWriter();

	/// <summary>
	/// Renders each child in order; a null list writes nothing.
	/// </summary>
	public static void WriteChildren(Page page, ObjectList children)
	{
		if (children == null)
		{
			return;
		}
		foreach (object child in children)
		{
			if (child is FlowObject2)
			{
				((FlowObject2)child).Render(page);
			}
		}
	}

	/// <summary>
	/// Raster images (decoded data, JPEG) go out as an image XObject; any other source as an
	/// external graphic.
	/// </summary>
	public static IImageWriter GetImageWriter(ImageSource image)
	{
		if (image is ImageObject || image is ImageOptions)
		{
			return rasterWriter;
		}
		return externalWriter;
	}
}

/// <summary>
/// The writer of areas that leave nothing on the page (markers, counters, empty boxes).
/// </summary>
internal static partial class WriterProvider
{
	public static AreaWriter GetWriter()
	{
		return WriterRegistry.NullWriter;
	}

	public static AreaWriter _1()
	{
		return WriterRegistry.NullWriter;
	}
}
