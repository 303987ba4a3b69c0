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

	public static Traits Identity(Traits pushme)
	{
		return pushme;
	}

	// The names callers use for AreaCopier.Identity. The arguments are value types, so the result
	// is a copy.
	public static AreaBox Copy(AreaBox value)
	{
		return Identity(value);
	}

	public static Traits Copy(Traits value)
	{
		return Identity(value);
	}

	public static AreaBox _1(AreaBox value)
	{
		return Identity(value);
	}

	public static Traits _1(Traits value)
	{
		return Identity(value);
	}
}
