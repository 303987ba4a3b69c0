class PdfName : IPdfEntry, System.IComparable {
    
    private static readonly int MinPlainChar = 33;
    private static readonly int MaxPlainChar = 126;
	private readonly static string escapedChars = " %()<>[]{}/#";
    
    private string value;
	
	private readonly static byte[] prefixBytes = Formats._1("/");

	// restricted access to ctor
    private PdfName() {
    }

    /// <summary>
    /// One leading slash is dropped and writeAsPDF adds it back. The name is taken as its UTF-8
    /// bytes; bytes outside 33..126 or in escapedChars become '#' plus two hex digits: space gives
    /// "#20", tab "#09", '#' "#23" and U+00E9 "#C3#A9".
    /// </summary>
    public PdfName(string name) {
        if (name.StartsWith("/")) {
            name = name.Substring(1, name.Length - 1);
        }
        System.Text.StringBuilder sb = new System.Text.StringBuilder("");
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(name);
        for (int i = 0; i < bytes.Length; i++) {
            char ch = (char)bytes[i];
            if (ch < MinPlainChar || ch > MaxPlainChar || escapedChars.IndexOf(ch) > -1) {
                sb.Append('#');
                sb.AppendFormat(Formats.InvariantCulture, "{0:X2}", (int)ch);
            } else {
                sb.Append(ch);
            }
        }
        this.value = sb.ToString();
    }

    public override void writeAsPDF(RenderContext rc) {
        rc._1(prefixBytes);
        rc._1(this.value);
    }

    public int CompareToName(PdfName n) {
        return value.CompareTo(n.value);
    }

    public bool EqualsText(string n) {
        // Only an instance from the private constructor has a null value.
        if (value == null) {
            return false;
        }

        return value.Equals(n);
    }
    
    public bool EqualsIgnoreCase(string n) {
        if (value == null || n == null) {
            return false;
        }

        return value.ToLower().Equals(n.ToLower());
    }

    public string GetValue() {
        return value;
    }

    public int CompareTo(object o) {
        // Null and non-PdfName arguments sort before this name.
        if (o == null) {
            return -1;
        }
        if (!(o is PdfName)) {
            return -1;
        }
        return value.CompareTo(((PdfName)o).value);
    }
}
