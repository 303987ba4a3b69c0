/// <summary>
/// HasStyleBit is true when bit 7 (value 128) of Packed is set; 64 alone gives false.
/// </summary>
internal class StyleFlags
{
	public int Offset;
	public int Length;
	public byte Packed;

	public bool HasStyleBit()
	{
		int i = (int)Packed >> 6;
		if ((i & 2) != 0)
			return true;
		return false;
	}
}
