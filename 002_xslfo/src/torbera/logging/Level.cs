namespace torbera.logging
{
	/// <summary>
	/// Log levels, lowest first. NO_LEVEL lies outside FINEST..SEVERE: it marks records that are
	/// published whatever the logger's level.
	/// </summary>
	public enum Level
	{
		FINEST,
		FINER,
		FINE,
		CONFIG,
		INFO,
		WARNING,
		SEVERE,
		NO_LEVEL
	}
}
