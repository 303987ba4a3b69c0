/// <summary>
/// Static helpers only. Each Identity returns its argument itself, and no copy is made.
/// </summary>
class AreaCopier
{
	private AreaCopier()
	{
	}

	public static AreaBox Identity(AreaBox pushme)
	{
		return pushme;
	}

	public static AreaContainer Identity(AreaContainer pushme)
	{
		return pushme;
	}

	public static AreaFragment Identity(AreaFragment pushme)
	{
		return pushme;
	}
}
