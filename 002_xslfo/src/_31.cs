using torbera.logging;

/// <summary>
/// Checks a keyword value against the values a property accepts.
/// </summary>
internal static partial class _31
{
	/// <summary>
	/// True when value is one of the keywords property id accepts (display-align), or when the
	/// property has no keyword list here. Otherwise a warning is logged and false returned.
	/// </summary>
	public static bool _1(short id, string value)
	{
		string[] keywords = null;
		if (id == 94)
		{
			keywords = new string[] { "auto", "before", "center", "after", "inherit" };
		}
		if (keywords == null)
		{
			return true;
		}
		foreach (string keyword in keywords)
		{
			if (keyword.Equals(value))
			{
				return true;
			}
		}
		Logger.getLogger().warning("the value '" + value + "' is not valid for the property " + PropertyRegistry.PropertyNames[id]);
		return false;
	}
}
