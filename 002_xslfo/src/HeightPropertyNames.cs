/// <summary>
/// Holds three property-name strings as static read-only fields; the private constructor prevents
/// instances.
/// </summary>
internal class HeightPropertyNames {
    private HeightPropertyNames() {
    }

    public static readonly string FontHeightName = "font-height";
    public static readonly string MaxHeightName = "max-height";
    public static readonly string LineHeightName = "line-height";
}
