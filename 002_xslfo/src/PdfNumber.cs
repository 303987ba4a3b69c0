using System;

/**
 * a PDF number: an integer, or a real written with up to 4 decimals.
 */
internal partial class PdfNumber : IPdfEntry {
	private long integerValue;
	private float realValue;
	private bool isReal;

	public PdfNumber(int value) {
		this.integerValue = value;
	}

	public PdfNumber(long value) {
		this.integerValue = value;
	}

	public PdfNumber(float value) {
		this.realValue = value;
		this.isReal = true;
	}

	public override void writeAsPDF(RenderContext rc) {
		if (this.isReal) {
			PdfNumberWriter.WriteFloat(rc, this.realValue);
		}
		else {
			rc._1(Convert.ToString(this.integerValue, Formats.InvariantCulture));
		}
	}
}
