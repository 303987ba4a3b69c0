/// <summary>
/// A masked copy of an image (mask extension element).
/// </summary>
internal abstract partial class ImageSource
{
	/// <summary>
	/// A copy of the image under its own key, so that a mask given to it leaves the cached image,
	/// shared by every use of the source, without one.
	/// </summary>
	public ImageSource CopyAs(string key)
	{
		ImageSource copy = (ImageSource)MemberwiseClone();
		copy._1(key);
		return copy;
	}
}
