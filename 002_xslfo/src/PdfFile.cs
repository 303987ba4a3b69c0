using System;

/**
 * the PDF file: header, numbered objects, cross-reference table and trailer.
 */
internal partial class PdfFile {
}
