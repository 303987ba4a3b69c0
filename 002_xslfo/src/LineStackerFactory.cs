/// <summary>
/// Cannot be instantiated; only the static createStacker is used.
/// </summary>
internal class LineStackerFactory
{
	private LineStackerFactory()
	{
	}
}
