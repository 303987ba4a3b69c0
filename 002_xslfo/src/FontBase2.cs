/*
 * Adds storage for a FontFile and a base font name to FontMetricsBase, with plain setters and
 * getters; setBaseFont can be overridden.
 */
using System;

	abstract partial class FontBase2 : FontMetricsBase
	{
		private FontFile fontFile;
		private String baseFont;

		public void setFontFile(FontFile metricsF)
		{
			fontFile = metricsF;
		}

	
		public virtual void setBaseFont(String s)
		{
			baseFont = s;
		}

		override
		public String getBaseFont()
		{
			return baseFont;
		}

		public FontFile getFontFile()
		{
			return fontFile;
		}
	}
