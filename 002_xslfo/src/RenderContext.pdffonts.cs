using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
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
	/// The Svg package draws it into a bitmap at dpi (the dpi property's default when not given),
	/// passed on as a PNG image (its alpha becomes a soft mask) whose intrinsic size is the SVG's
	/// own width and height (or viewBox).
	/// </summary>
	public ImageSource _1(string id, string svg, int dpi)
	{
		if (dpi <= 0)
		{
			dpi = int.Parse(DpiProperty.DefaultValue());
		}
		try
		{
			SvgDocument doc = SvgDocument.FromSvg<SvgDocument>(svg);
			SizeF size = doc.GetDimensions();
			int width = Math.Max(1, (int)Math.Round(size.Width * dpi / doc.Ppi));
			int height = Math.Max(1, (int)Math.Round(size.Height * dpi / doc.Ppi));
			MemoryStream png = new MemoryStream();
			using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.ScaleTransform(width / size.Width, height / size.Height);
					doc.Draw(g);
				}
				bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
			}
			ImageSource image = new PngLoader(png.ToArray(), id).Load(this, false);
			image._2(width, width * doc.Ppi / size.Width);
			image._1(height, height * doc.Ppi / size.Height);
			return image;
		}
		catch (Exception e)
		{
			Logger.getLogger().warning("cannot draw the SVG of instream-foreign-object '" + id + "': " + e.Message);
			return null;
		}
	}
}
