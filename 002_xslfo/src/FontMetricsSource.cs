using System;
using xslfo.collections;
using torbera.logging;


	partial class FontMetricsSource : FontBase2
	{
		String windowsName;
		GenericMap charToGlyph;
		GenericMap glyphToChar;
		GlyphMetric[] glyphMetrics;
		int metricsScale = 500;
		
		public FontMetricsSource()
		{
		}
	
		public void setMetricsScale(int scale)
		{
			metricsScale = scale;
		}
	
		public void setGlyphMetrics(GlyphMetric[] wA)
		{
			glyphMetrics = wA;
		}

		public new GlyphMetric[] getFontFile()
		{
			return glyphMetrics;
		}
	
		public void setGlyphMaps(GenericMap encM, GenericMap decM)
		{
			charToGlyph = encM;
			this.glyphToChar = decM;
		}
		
		public GenericMap getCharToGlyph()
		{
			return charToGlyph;
		}
		
		public override int getWidthOf(char characterCode, float size)
		{
			Object o = charToGlyph[(int) characterCode];
			if (o == null)
			{
				Logger.getLogger().warning(this.GetType(), "getWidthOf",  
					"380 No glyph index found for character code %s", 
					CharUtil._1(characterCode));
				return (int) (1000 * size);
			}
			int glyphIndex = ((int) o);
			
			if (glyphMetrics == null)
			{ // presumably this is a base 14 font with no widthA array e.g. Symbol
				System.Console.WriteLine("metrics not set for font");
				return (int) (1000 * size); // rough guess should never happen
			}
			
			int tempInt = glyphIndex;
			if (tempInt < 0 || tempInt >= glyphMetrics.Length)
			{
				Logger.getLogger().warning(this.GetType(), "getWidthOf",  
					"381 Out of range getting metrics for character code %s", 
					CharUtil._1(characterCode));
				return (int) (1000 * size);
			}
			int i = (int) (glyphMetrics[tempInt]._1() * size);
			
			i = base.getFontFile().dzh().dmx(i);
			
			return i;
		}

		
		override
		public String getSourceFileName()
		{
			return base.getFontFile().dzl();
		}
		
		override
		public bool isUnicode()
		{return true;}

		
		override
		public String getWindowsName()
		{
			return windowsName;
		}

		
		override
		public void setWindowsName(String s)
		{
			windowsName = s;
		}
	
		public int getShapedGlyph(int glyphIndex)
		{
			Object o = this.glyphToChar[glyphIndex];
			if (o == null)
			{
				Logger.getLogger().warning("shaping error font has no glyph for index " + glyphIndex);
				return 0;
			}
			return PropertyIds._1(o);
		}
	}
