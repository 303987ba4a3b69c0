/// <summary>
/// The form XObject a forward reference draws in its place (content filled in later).
/// </summary>
internal partial interface PlaceholderSource
{
    /// <summary>
    /// the resource name of the form
    /// </summary>
    PdfName ebg();
}
