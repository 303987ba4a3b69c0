/*
 * Checks that properties resolve as the formatter defines them by rendering small XSL-FO documents
 * to PDF and reading the result back: registry names and defaults, inheritance, units and
 * expressions, writing-mode mapping, shorthands, colours, and how bad or unknown attributes are
 * logged. Positions come from PdfTestUtil.WordBox, whose elements the assertions read as left edge
 * [0], top [1] growing down the page, and right edge [2]. Drawing is checked with regular
 * expressions over the decoded content stream, where rectangle and line operands are thousandths
 * of a point.
 */
using System.Text.RegularExpressions;
using torbera.logging;
using xslfo;
using xslfo.properties;
using Xunit;

public class PropertyTests
{
	/// <summary>
	/// A 400 by 600pt page without margins, so x positions in the PDF equal indents in the flow:
	/// margin-left 72pt puts a word at x 72.
	/// </summary>
	const string Page = "page-width=\"400pt\" page-height=\"600pt\" margin=\"0pt\"";

	/// <summary>
	/// Wraps the flow in a Helvetica 10pt block, so em lengths and font-size percentages in these
	/// tests resolve against 10pt.
	/// </summary>
	static byte[] Render(string flow)
	{
		return PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block font-family=\"Helvetica\" font-size=\"10pt\">" + flow + "</fo:block>", Page));
	}

	[Fact]
	public void RegistryPropertiesAreCreatedWithTheirNamesDefaultsAndInheritance()
	{
		// Index 0 is left out, and ids with no constructor or from 231 to 252 are skipped.
		for (int id = 1; id < PropertyRegistry.PropertyNames.Length; id++)
		{
			if (PropertyRegistry.PropertyConstructors[id] == null || id >= 231 && id <= 252)
			{
				continue;
			}
			// For every other id, the value obtained must be non-null and report the registry's
			// name at that same index.
			Property p = PropertyMaker._1()._2(id);
			Assert.True(p != null, "no property for id " + id);
			Assert.Equal(PropertyRegistry.PropertyNames[id], p.getName());
		}
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block font-family=\"Helvetica\">DEFAULT</fo:block>"
			+ "<fo:block font-family=\"Helvetica\" font-size=\"20pt\" color=\"red\"><fo:block>CHILD</fo:block></fo:block>"
			+ "<fo:block margin-left=\"30pt\"><fo:block margin-left=\"inherit\">INHERIT</fo:block></fo:block>", Page));
		string content = PdfTestUtil.Content(pdf);
		// font-size defaults to medium (12pt); font-size and color are inherited by the child
		Assert.Matches(@"/\w+ 12 Tf(?:(?!TJ).)*Tm \[\(DEFAULT\)\]", content);
		Assert.Matches(@"1 0 0 rg(?:(?!TJ).)*/\w+ 20 Tf(?:(?!TJ).)*Tm \[\(CHILD\)\]", content);
		// "inherit" takes the parent's value, also for a property that is not inherited
		Assert.Equal(60f, PdfTestUtil.WordBox(pdf, "INHERIT")[0], 1);
	}

	[Fact]
	public void LengthsInEveryUnitPercentAndEmResolve()
	{
		// Each value comes to 72pt: 1in, 2.54cm and 25.4mm are one inch, 6pc is 6 × 12pt, 96px
		// come to 72pt here, 18% of the 400pt width is 72, and 7.2em × 10pt is 72.
		string[] values = { "72pt", "1in", "2.54cm", "25.4mm", "6pc", "96px", "18%", "7.2em" };
		string flow = "";
		for (int i = 0; i < values.Length; i++)
		{
			flow += "<fo:block margin-left=\"" + values[i] + "\">W" + i + "</fo:block>";
		}
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block font-family=\"Helvetica\" font-size=\"10pt\">" + flow
			+ "<fo:block font-size=\"2em\">TWOEM</fo:block><fo:block font-size=\"50%\">HALF</fo:block></fo:block>"
			+ "<fo:block-container height=\"20%\" border=\"1pt solid red\"><fo:block>TALL</fo:block></fo:block-container>", Page));
		for (int i = 0; i < values.Length; i++)
		{
			Assert.Equal(72f, PdfTestUtil.WordBox(pdf, "W" + i)[0], 1);
		}
		string content = PdfTestUtil.Content(pdf);
		// em and % of a font size refer to the parent's 10pt
		Assert.Matches(@"/\w+ 20 Tf(?:(?!TJ).)*Tm \[\(TWOEM\)\]", content);
		Assert.Matches(@"/\w+ 5 Tf(?:(?!TJ).)*Tm \[\(HALF\)\]", content);
		// a height percentage refers to the 600pt of the region the flow fills (plus 2 x 1pt border)
		Assert.Matches(@"1 0 0 rg -?\d+ \d+ 1000 122000 re f", content);
	}

	[Fact]
	public void RelativeDirectionsMapByWritingMode()
	{
		byte[] pdf = Render("<fo:block text-align=\"end\" margin=\"0pt\" padding-end=\"20pt\">LR</fo:block>"
			+ "<fo:block writing-mode=\"rl-tb\"><fo:block padding-start=\"20pt\">RL</fo:block></fo:block>"
			+ "<fo:block margin-left=\"50pt\" padding-start=\"20pt\" padding-before=\"7pt\">PS</fo:block>");
		// end is right in lr-tb: the end-indent the margin gives holds the padding, the text ends 20pt
		// before the right edge; start is right in rl-tb: without margins the text ends at the right edge
		Assert.Equal(380f, PdfTestUtil.WordBox(pdf, "LR")[2], 1);
		Assert.Equal(400f, PdfTestUtil.WordBox(pdf, "RL")[2], 1);
		float[] rl = PdfTestUtil.WordBox(pdf, "RL");
		float[] ps = PdfTestUtil.WordBox(pdf, "PS");
		// PS stands at its 50pt margin plus 20pt padding-start, since start is left in the default
		// lr-tb.
		Assert.Equal(70f, ps[0], 1);
		// PS's top lies one 12pt line below RL's, plus its 7pt padding-before.
		Assert.Equal(rl[1] + 12f + 7f, ps[1], 1);
	}

	[Fact]
	public void PaddingOfABlockWithoutMarginsLiesOutsideItsContent()
	{
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block padding=\"6pt\" background-color=\"#eeeeee\" text-align=\"end\">PadOnly</fo:block>"
			+ "<fo:block margin=\"0pt\" padding=\"6pt\" text-align=\"end\">PadMargin</fo:block>", "page-width=\"300pt\" page-height=\"300pt\" margin=\"20pt\""));
		// indents 0: the content is the region, 20 to 280; the background spans 14 to 286
		Assert.Equal(280f, PdfTestUtil.WordBox(pdf, "PadOnly")[2], 1);
		// 272000 is the 260pt region plus 6pt of padding on each side.
		Assert.Matches(@"0.933 0.933 0.933 rg 14000 \d+ 272000 \d+ re f", PdfTestUtil.Content(pdf));
		// with a margin the indents hold the padding
		Assert.Equal(274f, PdfTestUtil.WordBox(pdf, "PadMargin")[2], 1);
	}

	[Fact]
	public void ShorthandsExpandAndALonghandWins()
	{
		byte[] pdf = Render("<fo:block margin=\"1in 2cm\">MARGINS text that is long enough to wrap before the right margin of two centimetres</fo:block>"
			+ "<fo:block>AFTER</fo:block>"
			+ "<fo:block margin=\"10pt\" margin-left=\"100pt\">LONGHAND</fo:block>"
			+ "<fo:block margin-left=\"50pt\" border=\"1pt solid red\" border-left-width=\"5pt\" border-left-color=\"blue\">BORDER</fo:block>"
			+ "<fo:block margin-left=\"50pt\" border-style=\"solid\" border-color=\"red\" border-width=\"1pt 2pt 3pt 4pt\" padding=\"5pt\" padding-left=\"20pt\">SIDES</fo:block>"
			+ "<fo:block font=\"italic bold 12pt/20pt Courier\" background=\"yellow\">FONT</fo:block>"
			+ "<fo:block>PLAIN</fo:block><fo:block space-before=\"10pt\" space-before.optimum=\"40pt\">SPACE</fo:block>");
		float[] margins = PdfTestUtil.WordBox(pdf, "MARGINS");
		// 2cm is 56.693pt, so the second value of "1in 2cm" sets the left margin; the first, 72pt,
		// puts the top of the text just below 72.
		Assert.Equal(56.693f, margins[0], 2);
		Assert.True(margins[1] > 72f && margins[1] < 74f);
		// Every word box in the -bbox output must end left of the 2cm right margin, with 0.01pt
		// allowed for rounding.
		foreach (Match word in Regex.Matches(PdfTestUtil.Text(pdf, "-bbox"), "xMax=\"([\\d.]+)\""))
		{
			Assert.True(float.Parse(word.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) <= 400 - 56.693f + 0.01f);
		}
		// the bottom margin of 1in lies between the two lines of MARGINS and AFTER
		Assert.Equal(PdfTestUtil.WordBox(pdf, "MARGINS")[1] + 24f + 72f, PdfTestUtil.WordBox(pdf, "AFTER")[1], 1);
		// The margin-left longhand's 100pt beats the 10pt the margin shorthand gives the same
		// element.
		Assert.Equal(100f, PdfTestUtil.WordBox(pdf, "LONGHAND")[0], 1);
		string content = PdfTestUtil.Content(pdf);
		// border: red top of 1pt, blue left of 5pt; border-width: left 4pt, bottom 3pt
		Assert.Matches(@"1 0 0 rg 50000 \d+ \d+ 1000 re f", content);
		Assert.Matches(@"0 0 1 rg 50000 \d+ 5000 \d+ re f", content);
		Assert.Matches(@"1 0 0 rg 50000 \d+ 4000 \d+ re f", content);
		Assert.Matches(@"1 0 0 rg 50000 \d+ \d+ 3000 re f", content);
		// BORDER's text begins after its 50pt margin and its 5pt left border: 55.
		Assert.Equal(55f, PdfTestUtil.WordBox(pdf, "BORDER")[0], 1);
		// SIDES: 50pt margin + 4pt left border + 20pt padding-left, which beats padding's 5pt,
		// gives 74.
		Assert.Equal(74f, PdfTestUtil.WordBox(pdf, "SIDES")[0], 1);
		// FONT's yellow background spans the full 400pt width and the 20pt line height that the
		// font shorthand's 12pt/20pt sets.
		Assert.Matches(@"1 1 0 rg 0 \d+ 400000 20000 re f", content);
		// pdffonts must list the bold oblique Courier that "italic bold ... Courier" selects.
		Assert.Contains("Courier-BoldOblique", PdfTestUtil.Run("pdffonts", "{0}", pdf));
		Assert.Matches(@"/\w+ 12 Tf(?:(?!TJ).)*Tm \[\(FONT\)\]", content);
		// space-before.optimum 40pt replaces the 10pt that space-before gave, so SPACE lies one
		// 12pt line plus 40pt below PLAIN.
		Assert.Equal(PdfTestUtil.WordBox(pdf, "PLAIN")[1] + 12f + 40f, PdfTestUtil.WordBox(pdf, "SPACE")[1], 1);
	}

	[Fact]
	public void ExpressionsAndFunctionsInLengths()
	{
		string[] expressions = { "(1in + 2pt) * 2", "7pt mod 4pt", "-2pt + 52pt", "abs(-60pt)", "max(10pt, 70pt)", "min(80pt, 90pt)",
			"200pt div 2", "- (0pt - 110pt)", "2 * 3em", "round(2.6) * 10pt",
			"inherited-property-value(font-size) * 4" };
		// Worked values: (72 + 2) × 2 = 148, 7 mod 4 = 3, round(2.6) = 3 gives 30, 2 × 3em = 6 ×
		// 10pt = 60, and the parent's 10pt font-size × 4 = 40.
		float[] expected = { 148, 3, 50, 60, 70, 80, 100, 110, 60, 30, 40 };
		string flow = "";
		for (int i = 0; i < expressions.Length; i++)
		{
			flow += "<fo:block margin-left=\"" + expressions[i] + "\">E" + i + "</fo:block>";
		}
		// The child's start-indent reads the parent's 20pt and adds 15, so INHERITED stands at 35.
		flow += "<fo:block start-indent=\"20pt\"><fo:block start-indent=\"inherited-property-value(start-indent) + 15pt\">INHERITED</fo:block></fo:block>";
		flow += "<fo:block font-size=\"inherited-property-value(font-size) * 2\">DOUBLE</fo:block>";
		// The label ends at 20 + 50 − 10 = 60 and the body starts at 20 + 50 = 70, as the last two
		// assertions check.
		flow += "<fo:list-block provisional-distance-between-starts=\"50pt\" provisional-label-separation=\"10pt\" start-indent=\"20pt\"><fo:list-item>"
			+ "<fo:list-item-label end-indent=\"label-end()\"><fo:block text-align=\"end\">LABEL</fo:block></fo:list-item-label>"
			+ "<fo:list-item-body start-indent=\"body-start()\"><fo:block>BODY</fo:block></fo:list-item-body></fo:list-item></fo:list-block>";
		byte[] pdf = null;
		string log = PdfTestUtil.CaptureLog(() => pdf = Render(flow));
		// No logged message may mention "expression", so no expression was reported as failing.
		Assert.DoesNotContain("expression", log);
		for (int i = 0; i < expressions.Length; i++)
		{
			Assert.Equal(expected[i], PdfTestUtil.WordBox(pdf, "E" + i)[0], 1);
		}
		Assert.Equal(35f, PdfTestUtil.WordBox(pdf, "INHERITED")[0], 1);
		// the text shares its block's font-size object, and still doubles the parent's 10pt only once
		Assert.Matches(@"/\w+ 20 Tf(?:(?!TJ).)*Tm \[\(DOUBLE\)\]", PdfTestUtil.Content(pdf));
		Assert.Equal(60f, PdfTestUtil.WordBox(pdf, "LABEL")[2], 1);
		Assert.Equal(70f, PdfTestUtil.WordBox(pdf, "BODY")[0], 1);
	}

	[Fact]
	public void ColoursByNameHexRgbAndRgbIccFallback()
	{
		byte[] pdf = Render("<fo:block color=\"red\">NAMED</fo:block><fo:block color=\"#0f0\">SHORT</fo:block>"
			+ "<fo:block color=\"#0000ff\">LONG</fo:block><fo:block color=\"rgb(255,0,255)\">RGB</fo:block>"
			+ "<fo:block color=\"rgb-icc(0,255,255, cmyk, 1,0,0,0)\">ICC</fo:block>");
		// #0f0 expands digit by digit to 0 1 0, rgb gives 0 to 255 per channel, and rgb-icc falls
		// back to its first three values, 0 1 1.
		string content = PdfTestUtil.Content(pdf);
		Assert.Matches(@"1 0 0 rg(?:(?!TJ).)*Tm \[\(NAMED\)\]", content);
		Assert.Matches(@"0 1 0 rg(?:(?!TJ).)*Tm \[\(SHORT\)\]", content);
		Assert.Matches(@"0 0 1 rg(?:(?!TJ).)*Tm \[\(LONG\)\]", content);
		Assert.Matches(@"1 0 1 rg(?:(?!TJ).)*Tm \[\(RGB\)\]", content);
		Assert.Matches(@"0 1 1 rg(?:(?!TJ).)*Tm \[\(ICC\)\]", content);
	}

	[Fact]
	public void BadValuesAreLoggedAndTheDefaultUsed()
	{
		byte[] pdf = null;
		// None of these values is accepted; rendering must still finish, using each property's
		// default in its place.
		string log = PdfTestUtil.CaptureLog(() => pdf = Render("<fo:block font-size=\"huge\">SIZE</fo:block>"
			+ "<fo:block margin-left=\"12qq\">MARGIN</fo:block><fo:block font-weight=\"heavy\">WEIGHT</fo:block>"
			+ "<fo:block space-before=\"10%\">PERCENT</fo:block>"));
		Assert.Contains("'font-size' to value 'huge'", log);
		Assert.Contains("'margin-left' to value '12qq'", log);
		Assert.Contains("font-weight to 'heavy'", log);
		Assert.Contains("cannot be a percentage", log);
		// The block whose percentage space-before was rejected still renders.
		Assert.Contains("PERCENT", PdfTestUtil.Text(pdf));
		// SIZE falls back to medium, 12pt; MARGIN falls back to 0; WEIGHT gets no bold font.
		Assert.Matches(@"/\w+ 12 Tf(?:(?!TJ).)*Tm \[\(SIZE\)\]", PdfTestUtil.Content(pdf));
		Assert.Equal(0f, PdfTestUtil.WordBox(pdf, "MARGIN")[0], 1);
		Assert.DoesNotContain("Bold", PdfTestUtil.Run("pdffonts", "{0}", pdf));
	}

	[Fact]
	public void UnknownAttributeIsReportedUnlessSuppressed()
	{
		string fo = PdfTestUtil.Doc("<fo:block frobnicate=\"3\">TEXT</fo:block>", Page);
		// The INFO level lets the unknown-attribute message reach the captured log.
		Logger.getLogger().setLevel(Level.INFO);
		try
		{
			Assert.Contains("attribute 'frobnicate' is unknown", PdfTestUtil.CaptureLog(() => PdfTestUtil.Render(fo)));
			// SuppressUnknownAttributeError is static and the logger is shared, so both are
			// restored in finally, or later tests would run with them changed.
			UserAgent.SuppressUnknownAttributeError = true;
			Assert.DoesNotContain("frobnicate", PdfTestUtil.CaptureLog(() => PdfTestUtil.Render(fo)));
		}
		finally
		{
			UserAgent.SuppressUnknownAttributeError = false;
			Logger.getLogger().setLevel(Level.WARNING);
		}
	}
}
