/// <summary>
/// Character constants of the text handling.
/// </summary>
internal static partial class CharConstants
{
	public const char Newline = '\n';
}

/// <summary>
/// Return codes of recalculateBlockProgressionDimension.
/// </summary>
internal static partial class DimensionCodes
{
	/// <summary>the area keeps the dimension it was given</summary>
	public const int Unchanged = -1;
}

/// <summary>
/// Formats page numbers.
/// </summary>
internal static partial class NumberFormatter
{
	private static readonly int[] values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
	private static readonly string[] numerals = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };

	/// <summary>
	/// The number in upper-case roman numerals; a number below 1 is written in digits.
	/// </summary>
	public static string _1(int number)
	{
		if (number < 1)
		{
			return number.ToString();
		}
		System.Text.StringBuilder result = new System.Text.StringBuilder();
		for (int i = 0; i < values.Length; i++)
		{
			while (number >= values[i])
			{
				result.Append(numerals[i]);
				number -= values[i];
			}
		}
		return result.ToString();
	}
}
