using System;
using System.Text;

/**
 * makes the text strings of the file (destination names, outline titles).
 */
internal static partial class PdfDestination {
	/**
	** a destination name string owned by an object of the document
	**/
	public static PdfDestination2 Create(string text, DocumentBase doc, IPdfIndirectObject owner) {
		return new PdfDestination2(owner, text);
	}

	/**
	** an outline title string
	**/
	public static PdfDestination2 _2(string text, DocumentBase doc, OutlineItem owner) {
		return new PdfDestination2(owner, text);
	}
}

/**
 * a PDF text string: a literal string "(..)" when every character fits in one byte, else a
 * UTF-16BE hex string with a byte order mark.
 */
internal partial class PdfDestination2 : IPdfEntry {
	private IPdfIndirectObject owner;
	private string text;

	public PdfDestination2(IPdfIndirectObject owner, string text) {
		this.owner = owner;
		this.text = text == null ? "" : text;
	}

	public string GetText() {
		return this.text;
	}

	public override void writeAsPDF(RenderContext rc) {
		rc._1(Encode(this.text));
	}

	/**
	** the string in PDF syntax
	**/
	public static string Encode(string s) {
		bool wide = false;
		for (int i = 0; i < s.Length; i++) {
			if (s[i] > 255) {
				wide = true;
				break;
			}
		}
		StringBuilder sb = new StringBuilder();
		if (wide) {
			sb.Append("<FEFF");
			for (int i = 0; i < s.Length; i++) {
				sb.Append(((int) s[i]).ToString("X4", Formats.InvariantCulture));
			}
			sb.Append('>');
			return sb.ToString();
		}
		sb.Append('(');
		for (int i = 0; i < s.Length; i++) {
			char c = s[i];
			switch (c) {
				case '(': sb.Append("\\("); break;
				case ')': sb.Append("\\)"); break;
				case '\\': sb.Append("\\\\"); break;
				case '\n': sb.Append("\\n"); break;
				case '\r': sb.Append("\\r"); break;
				case '\t': sb.Append("\\t"); break;
				default:
					if (c < 32) {
						sb.Append('\\').Append(Convert.ToString((int) c, 8).PadLeft(3, '0'));
					}
					else {
						sb.Append(c);
					}
					break;
			}
		}
		sb.Append(')');
		return sb.ToString();
	}
}
