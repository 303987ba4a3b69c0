/// <summary>
/// BreakMarker subclass that adds no members of its own.
/// </summary>
class PageMasterChildElement : BreakMarker {
}
