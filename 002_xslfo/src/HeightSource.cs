/// <summary>
/// Where the line stacker takes the height of an inline area from.
/// </summary>
internal enum HeightSource
{
	FontSize = 0,
	image = 1,
	BlockDimension = 2,
	ContentArea = 3
}
