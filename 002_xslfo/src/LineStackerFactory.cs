/// <summary>
/// Cannot be instantiated; only the static createStacker is used.
/// </summary>
internal partial class LineStackerFactory
{
	private LineStackerFactory()
	{
	}
}
