/// <summary>
/// Whether the renderer of a document has started.
/// </summary>
internal enum RendererState
{
	Initial,
	Started
}
