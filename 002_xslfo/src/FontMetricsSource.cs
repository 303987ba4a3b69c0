/*
 * Answers width, kerning, ascender, descender and glyph index queries for a Unicode font from two
 * glyph maps, a GlyphMetric array and the inherited FontFile. setGlyphMaps and setGlyphMetrics
 * must run before getWidthOf, which reads charToGlyph without checking it for null. A width goes
 * from character to glyph index to metric, and each failed step returns 1000 * size instead.
 */
using System;
using xslfo.collections;
using torbera.logging;


	class FontMetricsSource : FontBase2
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

		/// <summary>
		/// Hides the inherited getFontFile: through this type it returns the glyph metric array, so
		/// members here reach the FontFile with base.getFontFile().
		/// </summary>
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
				// Fallback width for an unmapped character, e.g. size 12 gives 12000.
				return (int) (1000 * size);
			}
			int glyphIndex = ((int) o);
			
			if (glyphMetrics == null)
			{ // presumably this is a base 14 font with no widthA array e.g. Symbol
				System.Console.WriteLine("metrics not set for font");
				return (int) (1000 * size); // rough guess should never happen
			}
			
			int tempInt = glyphIndex;
			// Glyph indexes must lie in 0..Length-1; with 256 metrics, index 256 takes this
			// fallback.
			if (tempInt < 0 || tempInt >= glyphMetrics.Length)
			{
				Logger.getLogger().warning(this.GetType(), "getWidthOf",  
					"381 Out of range getting metrics for character code %s", 
					CharUtil._1(characterCode));
				return (int) (1000 * size);
			}
			// Metric value times size, truncated toward zero before the font file call below.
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
	
		/// <summary>
		/// Reverse lookup through glyphToChar; a missing index logs a warning and yields 0.
		/// </summary>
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

	// Kerning and vertical metrics of a TrueType font, read from its FontFile.
	/// <summary>
	/// The pair kerning per 1000 units of the em; 0 when a character has no glyph.
	/// </summary>
	public override float getKerningX(char first, char second)
	{
		FontFile file = base.getFontFile();
		if (file == null || charToGlyph == null)
		{
			return 0;
		}
		Object left = charToGlyph[(int)first];
		Object right = charToGlyph[(int)second];
		if (left == null || right == null)
		{
			return 0;
		}
		int value = file.getKerning((int)left, (int)right);
		// A zero pair returns early without consulting the units per em.
		if (value == 0)
		{
			return 0;
		}
		// Converts font units to thousandths of the em: -50 in a 2048-unit font gives -50 * 1000 /
		// 2048, about -24.4.
		return value * 1000f / file.getUnitsPerEm();
	}

	public override int getAscender()
	{
		FontFile file = base.getFontFile();
		// Without a font file the inherited value is used.
		return file == null ? base.getAscender() : file.dmx(file.getAscender());
	}

	public override int getDescender()
	{
		FontFile file = base.getFontFile();
		return file == null ? base.getDescender() : file.dmx(file.getDescender());
	}

	/// <summary>
	/// The glyph index of a character, 0 (.notdef) when the font has none.
	/// </summary>
	public int getGlyphIndex(char ch)
	{
		Object o = charToGlyph == null ? null : charToGlyph[(int)ch];
		return o == null ? 0 : (int)o;
	}
	}
