/// <summary>
/// Four plain values; IsSet is true when any bit of flags is set.
/// </summary>
internal class PngHeaderData
{
	public double scale;

	public long flags;

	public short code;

	public short level;

	public bool IsSet()
	{
		return flags != 0;
	}
}
