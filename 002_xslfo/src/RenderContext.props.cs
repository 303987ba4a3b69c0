/// <summary>
/// Shorthand handlers kept per render context.
/// </summary>
internal partial class RenderContext
{
    private ShorthandPropertyHandler[] shorthandHandlers = new ShorthandPropertyHandler[PropertyRegistry.PropertyConstructors.Length];

    /// <summary>
    /// The handler for shorthand id, built from the registry on first use and then reused. Null
    /// when the id has no handler.
    /// </summary>
    public ShorthandPropertyHandler duq(int id)
    {
        if (id < 0 || id >= shorthandHandlers.Length)
        {
            return null;
        }
        if (shorthandHandlers[id] == null)
        {
            System.Reflection.ConstructorInfo constructor = PropertyRegistry.PropertyConstructors[id];
            if (constructor == null)
            {
                return null;
            }
            shorthandHandlers[id] = constructor.Invoke(new object[0]) as ShorthandPropertyHandler;
        }
        return shorthandHandlers[id];
    }
}
