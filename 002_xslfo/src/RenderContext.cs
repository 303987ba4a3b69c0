using System;
using System.IO;
using System.Text;

/**
 * the rendering context: writes the bytes of the PDF file, numbers its objects and holds the
 * document state while a document is rendered. Other areas add their services in RenderContext.*.cs.
 */
internal partial class RenderContext {
}
