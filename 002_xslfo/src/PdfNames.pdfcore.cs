/// <summary>
/// Short names of PdfNames fields: _N is the N-th declared field.
/// </summary>
internal partial class PdfNames {
	public static PdfName _12 { get { return BBox; } }
	public static PdfName _52 { get { return Font; } }
	public static PdfName _57 { get { return Form; } }
	public static PdfName _71 { get { return ImageC; } }
	public static PdfName _72 { get { return ImageB; } }
	public static PdfName _73 { get { return ImageI; } }
	public static PdfName _82 { get { return Length; } }
	public static PdfName _111 { get { return ProcSet; } }
	public static PdfName _116 { get { return Resources; } }
	public static PdfName _125 { get { return Subtype; } }
	/// D: the destinations array of a name tree entry
	public static PdfName Destinations { get { return KeyD; } }
}
