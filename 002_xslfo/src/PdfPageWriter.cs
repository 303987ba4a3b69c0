using System;
using xslfo.collections;

/**
 * the PDF rendering context: keeps the resources (images, forms, fonts) the pages use.
 */
internal partial class PdfPageWriter : RenderContext {
}
