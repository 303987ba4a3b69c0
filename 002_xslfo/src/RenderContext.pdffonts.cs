using System;
using System.Drawing;
using Svg;
using torbera.logging;

/// <summary>
/// Fonts and images of the rendering context.
/// </summary>
partial class RenderContext
{
	/// <summary>
	/// The font provider of the document.
	/// </summary>
	public FontProvider dtw()
	{
		return dtp().InitializeNodeId();
	}

	public FontProvider getFontManager()
	{
		return dtw();
	}

	/// <summary>
	/// The image of the SVG markup of an fo:instream-foreign-object; null when it cannot be made.
	/// The Svg package draws it through PdfSvgRenderer into the content of a form XObject, a vector
	/// image whose intrinsic size is the SVG's own width and height (or viewBox) in points: its px
	/// at dpi per inch when dpi is given, else at the package's own resolution (96, as CSS has it).
	/// </summary>
	public ImageSource _1(string id, string svg, int dpi)
	{
		try
		{
			SvgDocument doc = SvgDocument.FromSvg<SvgDocument>(svg);
			if (dpi > 0)
			{
				doc.Ppi = dpi;
			}
			SizeF size = doc.GetDimensions();
			// drawn through a renderer of its own, the root's viewport must not be in percent
			doc.Width = new SvgUnit(SvgUnitType.Pixel, size.Width);
			doc.Height = new SvgUnit(SvgUnitType.Pixel, size.Height);
			int width = Math.Max(1, (int)Math.Round(size.Width * 72000f / doc.Ppi));
			int height = Math.Max(1, (int)Math.Round(size.Height * 72000f / doc.Ppi));
			PdfSvgRenderer.FoldOpacity(doc, 1f);
			string content;
			PdfSvgRenderer renderer = new PdfSvgRenderer(this, id, doc.Ppi);
			using (renderer)
			{
				doc.Draw(renderer);
				content = renderer.GetContent();
			}
			// the form's unit is the point, y down from the top-left corner (its matrix flips it), so
			// that ExternalImageWriter's placement puts that corner at the top-left of the image area
			float w = width / 1000f;
			float h = height / 1000f;
			content = "0 0 " + PdfNumberWriter.Format(w, 3) + " " + PdfNumberWriter.Format(h, 3) + " re W n\n"
				+ PdfNumberWriter.Format(w / size.Width, 6) + " 0 0 " + PdfNumberWriter.Format(h / size.Height, 6) + " 0 0 cm\n"
				+ content;
			PdfPage form = new PdfPage();
			form.AddArrayEntry(PdfNames.Matrix, new float[] { 1, 0, 0, -1, 0, 1 });
			form.addEntry(PdfNames.Filter, PdfNames.FlateDecode);
			form.SetContent(Compressor.Compress(System.Text.Encoding.ASCII.GetBytes(content)));
			ResourceSet resources = new ResourceSet();
			if (!renderer.GetXObjects().IsEmpty())
			{
				resources.Add(PdfNames.XObject, renderer.GetXObjects());
			}
			if (!renderer.GetStates().IsEmpty())
			{
				resources.Add(PdfNames.ExtGState, renderer.GetStates());
			}
			form.SetResources(resources);
			foreach (PdfImageObject image in renderer.GetImages())
			{
				form.AddRenderedChild(image);
			}
			return new SvgFormImage(form, width, height);
		}
		catch (Exception e)
		{
			Logger.getLogger().warning("cannot draw the SVG of instream-foreign-object '" + id + "': " + e.Message);
			return null;
		}
	}
}
