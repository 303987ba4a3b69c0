/// <summary>
/// The table border resolvers: dum() for the separate border model, dun() for the collapsed one.
/// A new resolver is made for every table.
/// </summary>
internal partial class RenderContext
{
	public BorderResolver dum()
	{
		return new TableBorderResolver();
	}

	public BorderResolver dun()
	{
		return new CollapsedBorderResolver();
	}
}
