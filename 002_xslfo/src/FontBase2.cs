using System;

	abstract class FontBase2 : FontBaseAbstract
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
