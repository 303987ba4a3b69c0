/// <summary>
/// A table as the column-width calculator sees it.
/// </summary>
internal partial interface IColumnSized
{
	int GetEffectiveColumnCount();

	TableColumnArea GetColumn(int p);

	/// <summary>
	/// The columns.
	/// </summary>
	ObjectList GetPageAncestor();

	ObjectList GetBodies();

	/// <summary>
	/// The column widths.
	/// </summary>
	int[] IsPlacedInFlow();
}
