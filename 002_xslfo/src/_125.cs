/// <summary>
/// The border set of a table cell. Besides the borders of a whole cell it can be switched to
/// drawing the borders segment by segment (see TableCell.getBorders); ClearBorderState switches
/// that off again.
/// </summary>
internal partial class _125 : BorderSet
{
	public _125()
	{
	}
}
