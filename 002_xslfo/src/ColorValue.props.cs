internal partial class ColorValue {
    /// <summary>
    /// True for the colour "transparent" (IsTransparent).
    /// </summary>
    public bool diq() {
        return IsTransparent();
    }
}
