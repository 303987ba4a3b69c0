internal abstract partial class PdfResourceObject {
  /// <summary>
  /// The resource name the content streams use (same as GetIdentifier).
  /// </summary>
  public PdfName djv() {
    return GetIdentifier();
  }
}
