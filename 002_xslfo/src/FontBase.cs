using System;

/// <summary>
/// A font on the PDF side: wraps the metrics of a FontSource and is written as its base font name.
/// </summary>
internal abstract partial class FontBase : ICloneable
{
	private FontSource source;

	protected FontBase(FontSource source)
	{
		this.source = source;
	}

	public FontSource getSource()
	{
		return source;
	}

	public virtual string getBaseFont()
	{
		return source.getBaseFont();
	}

	public virtual Object Clone()
	{
		return MemberwiseClone();
	}

	public virtual void writeAsPDF(RenderContext rc)
	{
		new PdfName(getBaseFont()).writeAsPDF(rc);
	}
}
