internal partial class InlineArea
{
	/// <summary>the vertical alignment set by ComputeVerticalAlign</summary>
	private _295 dz;
}

internal partial class InlineArea
{
	/// <summary>
	/// Reverses the order of the characters (a right-to-left word in visual order).
	/// </summary>
	public void ReverseChars()
	{
		if (charInfos != null && charInfos.Count > 1)
		{
			charInfos.Reverse();
		}
	}
}
