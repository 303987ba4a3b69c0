/// <summary>
/// Marks objects that take part in font collection.
/// </summary>
internal partial interface IFontUser {
}
