/// <summary>
/// Character helpers for messages.
/// </summary>
internal static partial class CharUtil
{
	/// <summary>
	/// A character as it is shown in a message: the character and its code, e.g. "'A' (U+0041)".
	/// </summary>
	public static string _1(char c)
	{
		return "'" + c + "' (U+" + ((int)c).ToString("X4") + ")";
	}
}
