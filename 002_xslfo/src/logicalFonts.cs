internal partial class FontSet2 {
    public FontEntry Regular;
    public FontEntry Bold;
    public FontEntry Italic;
    public FontEntry BoldItalic;
}

/// <summary>
/// One font face and its flags. The constructor that takes a logical font marks the entry as built
/// in. Both constructors set the same generic name.
/// </summary>
internal class FontEntry {
    public string family;
    public string genericName;
    public string displayName;

    public bool isBold;
    public bool isItalic;
    public bool isBuiltin;
    public FontInfo logicalFont;

    public FontEntry() {
        genericName = "[builtin]";
    }

    public FontEntry(FontInfo logicalFont) {
        isBuiltin = true;
        this.logicalFont = logicalFont;
        genericName = "[builtin]";
    }

	// The file a TrueType face is read from; its metrics are made when the face is first used.
	public string fileName;
	/// <summary>
	/// The index of the face in a font collection (.ttc); 0 for a single font file.
	/// </summary>
	public int fileIndex;
}
