/// <summary>
/// The FO side of FlowObject2 that the property functions read.
/// </summary>
internal partial class FlowObject2
{
	/// <summary>
	/// whether any of the common border, padding and background properties is given
	/// </summary>
	internal struct BorderPaddingBackground
	{
		public bool isSet;
	}

	/// <summary>
	/// the common border, padding and background properties (ids 26 to 63)
	/// </summary>
	public BorderPaddingBackground commonBorderPaddingBackground
	{
		get
		{
			BorderPaddingBackground result = new BorderPaddingBackground();
			for (short id = 26; id <= 63; id++)
			{
				if (HasSpecifiedProperty(id))
				{
					result.isSet = true;
					break;
				}
			}
			return result;
		}
	}
}
