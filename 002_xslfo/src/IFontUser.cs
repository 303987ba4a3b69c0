/// <summary>
/// Marks objects that take part in font collection.
/// </summary>
internal interface IFontUser {
}
