using xslfo.collections;

/// <summary>
/// Base of the tree handler: the element registry, qualified element name to FoNodeHandler.
/// </summary>
internal abstract partial class FoHandlerBase
{
	protected GenericMap ceg = new GenericMap();
}
