/// <summary>
/// Static helpers only. Each Identity returns its argument itself, and no copy is made.
/// </summary>
partial class AreaCopier
{
	private AreaCopier()
	{
	}

	public static AreaBox Identity(AreaBox pushme)
	{
		return pushme;
	}

	public static Traits Identity(Traits pushme)
	{
		return pushme;
	}
}
