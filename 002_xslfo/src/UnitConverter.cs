/// <summary>
/// Converts lengths to millipoints, the internal unit of lengths.
/// </summary>
internal static class UnitConverter
{
	/// <summary>
	/// millimetres to millipoints (1 mm = 72000 / 25.4 millipoints), rounded
	/// </summary>
	public static int _1(int mm)
	{
		return (int)System.Math.Round(mm * 72000.0 / 25.4);
	}
}
