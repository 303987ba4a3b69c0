/// <summary>
/// The kind of element a marker record was made for.
/// </summary>
internal enum ElementType
{
	Marker = 0,
	RetrieveMarker = 1,
	RetrieveTableMarker = 2
}
