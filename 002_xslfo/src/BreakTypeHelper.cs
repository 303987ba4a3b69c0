/// <summary>
/// Tests on break-before and break-after values.
/// </summary>
internal static partial class BreakTypeHelper
{
	/// <summary>
	/// True for the values that end the page: page, even-page and odd-page.
	/// </summary>
	public static bool IsPageBreak(BreakType type)
	{
		return type == BreakType.Page || type == BreakType.OddPage || type == BreakType.EvenPage;
	}
}
