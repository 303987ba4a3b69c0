/*
 * Writes each element between the context's _9 and _10 calls. Array members that are not
 * IPdfElement, including nulls, are skipped and produce no output.
 */
using System;

/**
 * Entry that writes a sequence of elements.
 */
class PdfCompositeObject : IPdfEntry 
{
    private object[] elements;

    public PdfCompositeObject(Object[] _v) {
        this.elements = _v;
    }

    public override void writeAsPDF(RenderContext rc) {
        rc._9();

        for (int i = 0; i < this.elements.Length; i++) {
            if (this.elements[i] is IPdfElement) {
                ((IPdfElement)this.elements[i]).writeAsPDF(rc);
            }
        }

        rc._10();
    }
}
