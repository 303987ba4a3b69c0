/// <summary>
/// Fonts and images of the rendering context.
/// </summary>
partial class RenderContext
{
	/// <summary>
	/// The font provider of the document.
	/// </summary>
	public FontProvider dtw()
	{
		return dtp().InitializeNodeId();
	}

	public FontProvider getFontManager()
	{
		return dtw();
	}

	/// <summary>
	/// The image of the SVG markup of an fo:instream-foreign-object; null when it cannot be made.
	/// </summary>
	public ImageSource _1(string id, string svg, int preferredHeight)
	{
		return SvgConverter.Convert(this, id, svg, preferredHeight);
	}
}
