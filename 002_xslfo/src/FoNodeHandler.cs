using xslfo.collections;
/// <summary>

/// Abstract base class for all startElement handlers

/// </summary>
internal abstract class FoNodeHandler
{
    public abstract void start(LayoutContext context, GenericMap attrs);

    /// <summary>
    /// By default, closing an element only calls the context's _2; overrides that do more must
    /// still call it once.
    /// </summary>
    public virtual void end(LayoutContext context)
    {
        context._2();
    }
}
