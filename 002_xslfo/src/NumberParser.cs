/// <summary>
/// Number parsing independent of the current culture.
/// </summary>
internal static class NumberParser
{
	public static double _1(string value)
	{
		return double.Parse(value.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
	}
}
