/// <summary>
/// Character tests for attribute values.
/// </summary>
internal static class WhitespaceHelper
{
	/// <summary>
	/// true for XML white space: space, tab, carriage return, linefeed
	/// </summary>
	public static bool _1(char c)
	{
		return c == ' ' || c == '\t' || c == '\r' || c == '\n';
	}

	/// <summary>
	/// true for the digits 0 to 9 (a length without a unit ends with one)
	/// </summary>
	public static bool _2(char c)
	{
		return c >= '0' && c <= '9';
	}
}
