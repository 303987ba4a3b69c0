/// <summary>
/// The names callers use for AreaCopier.Identity. The arguments are value types, so the result
/// is a copy.
/// </summary>
partial class AreaCopier
{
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
