/// <summary>
/// Static switch that stays false until some code sets it.
/// </summary>
internal abstract class GlobalFlags
{
	public static bool Enabled = false;
}
