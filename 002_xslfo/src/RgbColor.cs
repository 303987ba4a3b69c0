/// <summary>
/// Holds the 0-255 components of a named colour and Spec, the 0-1 operand string that ColorWriter
/// builds from them.
/// </summary>
class RgbColor
{
    public string Spec;
    public float Red;
    public float Green;
    public float Blue;
    public RgbColor()
    {
    }
}
