/// <summary>
/// A FixedTextNode subtype with no members of its own.
/// </summary>
internal class PlaceholderElement : FixedTextNode {
}
