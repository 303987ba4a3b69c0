/// <summary>
/// Holds one named colour's channel numbers and its preformatted colour text.
/// </summary>
internal class RgbColor {
	public string cssValue;
	public float red;
	public float green;
	public float blue;
}
