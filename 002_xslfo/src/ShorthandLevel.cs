/// <summary>
/// Precision levels of properties set by shorthands. A property not created by a shorthand
/// has NotCreated, which is above every shorthand level, so explicit attributes always win.
/// </summary>
internal static partial class ShorthandLevel
{
    public const short NotCreated = short.MaxValue;
}
