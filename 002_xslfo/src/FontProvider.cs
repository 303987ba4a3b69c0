/// <summary>
/// Finds the font of a node from its font-family, font-weight and font-style.
/// </summary>
internal abstract partial class FontProvider
{
	public abstract FontInfo getFont(FlowObject2 node);
}
