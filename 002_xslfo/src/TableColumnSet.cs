/// <summary>
/// Per-body column set. A body keeps its own copy, so a split body does not share it with the
/// original.
/// </summary>
internal partial class TableColumnSet : System.ICloneable
{
	public TableColumnSet()
	{
	}

	public TableColumnSet(TableColumnSet other)
	{
	}

	public object Clone()
	{
		return new TableColumnSet(this);
	}
}
