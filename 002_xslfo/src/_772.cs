/// <summary>
/// The mask of an image (mask extension element): a colour-key mask, i.e. for each colour
/// component a minimum and maximum value; pixels whose components all fall inside the ranges are
/// not painted. Written as the /Mask array of the image XObject.
/// </summary>
internal partial class _772
{
	private int[] ranges;

	public _772(int[] ranges)
	{
		this.ranges = ranges;
	}

	/// <summary>
	/// min0 max0 min1 max1 ... in the image's colour component values.
	/// </summary>
	public int[] GetRanges()
	{
		return ranges;
	}
}
