/*
 * Fronts a FontMetricsSource created by the constructor, forwarding base font, width, Windows name
 * and shaped glyph queries to it. setFontFile keeps the font file here and also hands it to the
 * source, so both refer to the same file.
 */
using System;

	partial class FontMetricsWrapper : FontMetricsBase
	{
		FontMetricsSource metrics;
		FontFile fontFile;
		
		public FontMetricsWrapper()
		{
			metrics = new FontMetricsSource();
		}
	
		public FontMetricsSource getFontMetrics()
		{
			return metrics;
		}
		public void setFontFile(FontFile ttfF)
		{
			fontFile = ttfF;
			metrics.setFontFile(ttfF);
		}
			
		public override string getBaseFont()
		{
			return metrics.getBaseFont();
		}
		
		public override String getSourceFileName()
		{
			// Reads this wrapper's own field, so setFontFile must have run first.
			return fontFile.dzl();
		}
		
		public  override  int getWidthOf(char c, float fontSize)
		{
			if (metrics == null)
			{
				return (int) (1000 * fontSize); // rough guess, should never happen
			}
			return metrics.getWidthOf(c, fontSize);
		}
		
		public FontFile getFontFileRef()
		{
			return fontFile;
		}

		public override bool isUnicode()
		{ return true; }

		public override String getWindowsName()
		{
			return metrics.getWindowsName();
		}
		
		public override void setWindowsName(String s)
		{
			metrics.setWindowsName(s);
		}
		
		public int getShapedGlyphCode(int i)
		{
			return metrics.getShapedGlyph(i);
		}
	}
