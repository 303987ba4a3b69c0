/// <summary>
/// The reference a percentage is taken of: which kind, and its value (points for a font size,
/// millipoints for area sizes).
/// </summary>
internal partial class PercentLength
{
    public const int HEIGHT = 1;
    public const int FONT_SIZE = 2;
    public const int WIDTH = 3;

    public int which;
    public float value;
}
