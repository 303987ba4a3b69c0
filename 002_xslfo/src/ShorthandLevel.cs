/// <summary>
/// Precision levels of properties set by shorthands. A property not created by a shorthand
/// has NotCreated, which is above every shorthand level, so explicit attributes always win.
/// </summary>
internal static partial class ShorthandLevel
{
    public const short NotCreated = short.MaxValue;
    /// <summary>
    /// Shorthands for all sides and all aspects (border, margin, font, ...).
    /// </summary>
    public const short General = 1;
    /// <summary>
    /// Shorthands for one aspect of all sides (border-color, border-style, border-width).
    /// </summary>
    public const short Aspect = 2;
    /// <summary>
    /// Shorthands for one side (border-top, border-left, ...).
    /// </summary>
    public const short Side = 3;
}
