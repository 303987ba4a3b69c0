/*
 * Renders small XSL-FO documents through PdfTestUtil and checks the PDF for inline formatting:
 * fill colours and rectangles in the content streams, word positions from bounding-box text, and
 * link annotations in the raw file bytes. Content joins the content streams for regex checks. Y
 * and X read one word's top or left edge out of the bbox text, so tests can compare positions in
 * points, with y growing down the page. Tests that flip a static UserAgent switch set it back in a
 * finally block, so the setting cannot leak into later renders even when an assertion throws.
 */
using System.Text.RegularExpressions;
using xslfo;
using Xunit;

/// <summary>
/// Issue 8: inline formatting (fo:inline, fo:wrapper, fo:character, decorations, baseline-shift,
/// white-space handling, bidi, kerning) and fo:basic-link.
/// </summary>
public class InlineTests
{
	/// <summary>
	/// Wraps the flow with PdfTestUtil.Doc, renders it, and joins the returned streams with
	/// newlines, so one regex can search all of them.
	/// </summary>
	static string Content(string flow)
	{
		return string.Join("\n", PdfTestUtil.Streams(PdfTestUtil.Render(PdfTestUtil.Doc(flow))));
	}

	/// <summary>The yMin of each word of the page, from pdftotext -bbox, by word.</summary>
	static double Y(string bbox, string word)
	{
		// The word is escaped so characters with regex meaning match literally, and [^>]* skips
		// the attributes between yMin and the end of the word's tag. Regex.Match returns the first
		// hit, so a word that appears twice gives its first occurrence.
		Match m = Regex.Match(bbox, "yMin=\"([0-9.]+)\"[^>]*>" + Regex.Escape(word) + "</word>");
		// The word is the failure message, so a failure names the word the bbox text lacked.
		Assert.True(m.Success, word);
		// InvariantCulture parses the '.' decimal the same way whatever the machine's culture.
		return double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Same as Y, but reads xMin, the word's left edge.
	/// </summary>
	static double X(string bbox, string word)
	{
		Match m = Regex.Match(bbox, "xMin=\"([0-9.]+)\"[^>]*>" + Regex.Escape(word) + "</word>");
		Assert.True(m.Success, word);
		return double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
	}

	[Fact]
	public void InlineWrapperAndCharacterCarryTheirPropertiesToTheText()
	{
		// The three runs are checked by colour: 1 0 0 rg is red, 0 0 1 blue and 0 1 0 lime. [^\[]*
		// lets other operators stand between the colour and the TJ array, but no other text array.
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block>a <fo:inline color=\"red\" background-color=\"yellow\">redword</fo:inline> "
			+ "<fo:wrapper color=\"blue\">blueword</fo:wrapper> <fo:character character=\"Q\" color=\"lime\"/></fo:block>"));
		string content = string.Join("\n", PdfTestUtil.Streams(pdf));
		Assert.Matches(@"1 0 0 rg [^\[]*\[\(redword\)\]", content);
		Assert.Matches(@"0 0 1 rg [^\[]*\[\(blueword\)\]", content);
		Assert.Matches(@"0 1 0 rg [^\[]*\[\(Q\)\]", content);
		// the yellow background is a filled rectangle
		Assert.Matches(@"1 1 0 rg \d+ \d+ \d+ \d+ re f", content);
		// The extracted text shows that the wrapper and the fo:character stay inline with the text
		// around them, separated by the source spaces.
		Assert.Contains("a redword blueword Q", PdfTestUtil.Text(pdf));
	}

	[Fact]
	public void InlineBorderIsDrawnAroundItsWord()
	{
		string plain = Content("<fo:block>x <fo:inline>boxed</fo:inline></fo:block>");
		string bordered = Content("<fo:block>x <fo:inline border=\"1pt solid blue\">boxed</fo:inline></fo:block>");
		// The unbordered run proves that a filled rectangle appears only because of the border.
		// The bordered run has four blue fills, one for each side of the box.
		Assert.DoesNotContain("re f", plain);
		Assert.Equal(4, Regex.Matches(bordered, @"0 0 1 rg \d+ \d+ \d+ \d+ re f").Count);
	}

	[Fact]
	public void TextDecorationsDrawRulesAtTheirPlaces()
	{
		string under = Content("<fo:block><fo:inline text-decoration=\"underline\">two words</fo:inline></fo:block>");
		string over = Content("<fo:block><fo:inline text-decoration=\"overline\">word</fo:inline></fo:block>");
		string through = Content("<fo:block><fo:inline text-decoration=\"line-through\">word</fo:inline></fo:block>");
		Assert.DoesNotContain(" re f", Content("<fo:block>word</fo:block>"));
		// Tm gives the baseline in points with decimals, while the rule coordinates are integers
		// in thousandths of a point. Multiplying by 1000 puts both on the same scale.
		int baseline = (int)(double.Parse(Regex.Match(under, @"1 0 0 1 [0-9.]+ ([0-9.]+) Tm").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) * 1000);
		int[] y = new int[3];
		int i = 0;
		foreach (string s in new string[] { under, over, through })
		{
			Match rule = Regex.Match(s, @"(\d+) (\d+) (\d+) (\d+) re f");
			Assert.True(rule.Success);
			// Group 2 is the y of the rectangle's lower-left corner in PDF coordinates, which grow
			// upward.
			y[i++] = int.Parse(rule.Groups[2].Value);
		}
		// Because y grows upward, the underline lies below the baseline. The overline is above the
		// line-through, and both are above the baseline.
		Assert.True(y[0] < baseline);
		// the rule runs on under the space between the words
		Assert.Equal(3, Regex.Matches(under, @" re f").Count);
		Assert.True(y[1] > y[2] && y[2] > baseline);
	}

	[Fact]
	public void BaselineShiftRaisesAndLowersText()
	{
		string bbox = PdfTestUtil.Text(PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block>base <fo:inline baseline-shift=\"super\">up</fo:inline> "
			+ "<fo:inline baseline-shift=\"sub\">down</fo:inline> <fo:inline vertical-align=\"6pt\">six</fo:inline></fo:block>")), "-bbox");
		double y = Y(bbox, "base");
		// bbox y grows downward, so the superscript has a smaller yMin than 'base' and the
		// subscript a larger one. The 2pt margin allows for rounding.
		Assert.True(Y(bbox, "up") < y - 2);
		Assert.True(Y(bbox, "down") > y + 2);
		// A vertical-align of 6pt lifts the word by 6pt, so its yMin is 6pt less than that of
		// 'base', within half a point either way.
		Assert.InRange(Y(bbox, "six"), y - 6.5, y - 5.5);
		// vertical-align top and bottom put small words at the top and the bottom of a tall line
		bbox = PdfTestUtil.Text(PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block font-size=\"30pt\">Big <fo:inline font-size=\"6pt\">base</fo:inline> "
			+ "<fo:inline font-size=\"6pt\" vertical-align=\"top\">top</fo:inline> <fo:inline font-size=\"6pt\" vertical-align=\"bottom\">bottom</fo:inline></fo:block>")), "-bbox");
		// 'top' aligns the 6pt word's top with the top of the 30pt 'Big', within 1pt.
		Assert.InRange(Y(bbox, "top"), Y(bbox, "Big") - 1, Y(bbox, "Big") + 1);
		// 'base' sits on the baseline deep inside the 30pt line, so the word aligned to the line's
		// top is more than 10pt above it.
		Assert.True(Y(bbox, "top") < Y(bbox, "base") - 10);
		Assert.True(Y(bbox, "bottom") > Y(bbox, "base"));
	}

	[Fact]
	public void LetterAndWordSpacingWidenTheText()
	{
		string plain = PdfTestUtil.Text(PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block>abc def</fo:block>")), "-bbox");
		string words = PdfTestUtil.Text(PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block word-spacing=\"10pt\">abc def</fo:block>")), "-bbox");
		string letters = PdfTestUtil.Text(PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block letter-spacing=\"2pt\">abc def</fo:block>")), "-bbox");
		// word-spacing widens the single space before 'def' by 10pt, so 'def' moves right by 10pt,
		// within half a point.
		Assert.InRange(X(words, "def") - X(plain, "def"), 9.5, 10.5);
		// three letters and the space each take 2pt more
		Assert.InRange(X(letters, "def") - X(plain, "def"), 7.5, 8.5);
	}

	[Fact]
	public void WhiteSpaceAndLinefeedTreatments()
	{
		// One render covers four linefeed cases. A preserved \n and a preserved U+2028 each end a
		// line. The default treatment turns \n into a space and collapses the run of spaces.
		// ignore drops the \n, joining the words.
		string pre = PdfTestUtil.Text(PdfTestUtil.Render(PdfTestUtil.Doc(
			"<fo:block white-space-collapse=\"false\" white-space-treatment=\"preserve\">two  spaces</fo:block>"
			+ "<fo:block linefeed-treatment=\"preserve\">line one\nline two</fo:block>"
			+ "<fo:block linefeed-treatment=\"preserve\">sep one\u2028sep two</fo:block>"
			+ "<fo:block>joined\nby   space</fo:block>"
			+ "<fo:block linefeed-treatment=\"ignore\">glued\ntogether</fo:block>")), "-raw");
		// The same text is rendered with and without collapsing. The shift of 'spaces' between the
		// two renders is the width of the one space that is kept.
		string collapsed = PdfTestUtil.Text(PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block>two  spaces</fo:block>")), "-bbox");
		string kept = PdfTestUtil.Text(PdfTestUtil.Render(PdfTestUtil.Doc(
			"<fo:block white-space-collapse=\"false\" white-space-treatment=\"preserve\">two  spaces</fo:block>")), "-bbox");
		// a space of 12pt Helvetica is 3.3pt wide
		Assert.InRange(X(kept, "spaces") - X(collapsed, "spaces"), 3, 3.7);
		Assert.Contains("line one\nline two", pre);
		Assert.Contains("sep one\nsep two", pre);
		Assert.Contains("joined by space", pre);
		Assert.Contains("gluedtogether", pre);
	}

	[Fact]
	public void NoWrapKeepsTheLineWhole()
	{
		// eight words are wider than the body (160pt) but end inside the page (200pt)
		string words = "nine nine nine nine nine nine nine nine";
		// Without no-wrap, the raw text contains a line break. With no-wrap, the trimmed text is
		// exactly the eight words on one line.
		Assert.Contains("\n", PdfTestUtil.Text(PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block font-size=\"10pt\">" + words + "</fo:block>")), "-raw").Trim());
		Assert.Equal(words, PdfTestUtil.Text(PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block font-size=\"10pt\" wrap-option=\"no-wrap\">" + words + "</fo:block>")), "-raw").Trim());
	}

	[Fact]
	public void HebrewRunIsReversedUnlessBidiIsDisabled()
	{
		string fo = PdfTestUtil.Doc("<fo:block font-family=\"DejaVu Sans\">ab שלום עולם</fo:block>");
		string bbox = PdfTestUtil.Text(PdfTestUtil.Render(fo), "-bbox");
		// visual order: the second word of the run stands left of the first
		Assert.True(X(bbox, "םלוע") < X(bbox, "םולש"));
		// DisableBIDI is static, so it is reset in finally even if Render throws.
		try
		{
			UserAgent.DisableBIDI = true;
			bbox = PdfTestUtil.Text(PdfTestUtil.Render(fo), "-bbox");
		}
		finally
		{
			UserAgent.DisableBIDI = false;
		}
		// With bidi off, the Hebrew words keep their logical order from left to right, so the
		// first word stands leftmost.
		Assert.True(X(bbox, "שלום") < X(bbox, "עולם"));
	}

	[Fact]
	public void KerningComesFromTheFontUnlessDisabled()
	{
		string fo = PdfTestUtil.Doc("<fo:block font-family=\"DejaVu Sans\">AVAVA</fo:block>");
		// A number between two hex strings in a TJ array is a kerning adjustment. The pairs in
		// AVAVA produce one.
		Assert.Matches(@"\[<[0-9A-F]+> [0-9.]+ <", string.Join("\n", PdfTestUtil.Streams(PdfTestUtil.Render(fo))));
		try
		{
			UserAgent.DisableKerning = true;
			// With kerning off, the whole run is one hex string alone in its TJ array.
			Assert.Matches(@"\[<[0-9A-F]+>\] TJ", string.Join("\n", PdfTestUtil.Streams(PdfTestUtil.Render(fo))));
		}
		finally
		{
			UserAgent.DisableKerning = false;
		}
	}

	[Fact]
	public void BasicLinksBecomeLinkAnnotationsOnTheirText()
	{
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block id=\"first\">go <fo:basic-link internal-destination=\"there\">inside</fo:basic-link> "
			+ "<fo:basic-link external-destination=\"url('http://example.com/x')\">outside</fo:basic-link></fo:block>"
			+ "<fo:block break-before=\"page\" id=\"there\">target</fo:block>"));
		string raw = PdfTestUtil.Latin1(pdf);
		// Exactly two link annotations: one for the internal destination and one for the external.
		Assert.Equal(2, Regex.Matches(raw, @"/Subtype /Link").Count);
		Assert.Contains("/URI (http://example.com/x)", raw);
		Assert.Contains("/Dest (there)", raw);
		// the named destination points at the second page; every id is a named destination
		string secondPage = Regex.Match(raw, @"/Kids \[\d+ 0 R (\d+) 0 R\]").Groups[1].Value;
		// This is the object number that the name 'there' maps to in the name tree.
		string there = Regex.Match(raw, @"\(there\) (\d+) 0 R").Groups[1].Value;
		// \b keeps a number such as 13 from matching inside 113. The destination object must point
		// its /D array at the second page with /XYZ.
		Assert.Matches(@"\b" + there + @" 0 obj\s*<<\s*/D \[" + secondPage + " 0 R /XYZ", raw);
		Assert.Contains("(first)", raw);
		// the link rectangle covers the linked word
		string bbox = PdfTestUtil.Text(pdf, "-bbox");
		// Only the annotation whose /Rect comes before /Dest is the internal link. Its four
		// numbers are the lower-left x and y and the upper-right x and y, in PDF coordinates.
		double[] rect = System.Array.ConvertAll(Regex.Match(raw, @"/Rect \[([0-9. ]+)\][^>]*/Dest").Groups[1].Value.Split(' '),
			s => double.Parse(s, System.Globalization.CultureInfo.InvariantCulture));
		Assert.InRange(X(bbox, "inside"), rect[0] - 0.5, rect[0] + 0.5);
		// 300 - yMin turns the top-down bbox y into PDF's bottom-up y for the 300pt page height
		// the test uses. The result must fall within the rectangle's vertical span, with 1pt of
		// slack at the top.
		Assert.InRange(300 - Y(bbox, "inside"), rect[1], rect[3] + 1);
	}

	[Fact]
	public void JustifiedLeaderGrowsNoFurtherThanItsMaximum()
	{
		// the line has room for more than 140pt, but the leader may only grow from 10pt to 30pt
		string content = Content("<fo:block text-align=\"justify\" text-align-last=\"justify\">a<fo:leader leader-pattern=\"rule\" "
			+ "leader-length.minimum=\"10pt\" leader-length.optimum=\"10pt\" leader-length.maximum=\"30pt\"/>b</fo:block>");
		// m and l give the start and end of the rule. Group 2 minus group 1 is its length in
		// thousandths of a point, so 30pt gives 30000.
		Match rule = Regex.Match(content, @"(\d+) \d+ m (\d+) \d+ l");
		Assert.True(rule.Success);
		Assert.Equal(30000, int.Parse(rule.Groups[2].Value) - int.Parse(rule.Groups[1].Value));
	}

	[Fact]
	public void WordKeptOnBothSidesAloneOnItsLineStaysThere()
	{
		// the long word does not fit after X, which is the only item of its line
		string text = PdfTestUtil.Text(PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block><fo:inline keep-with-next.within-line=\"always\" "
			+ "keep-with-previous.within-line=\"always\">X</fo:inline>wwwwwwwwwwwwwwwwwwwwwwwwwwww</fo:block><fo:block>end</fo:block>")), "-raw");
		// X stands alone on the first line and the w run starts the next. Split('w').Length - 1
		// counts the w characters, and all 28 must survive.
		Assert.StartsWith("X\nwww", text);
		Assert.Equal(28, text.Split('w').Length - 1);
		Assert.Contains("end", text);
	}

	[Fact]
	public void ImageNarrowedToItsLineKeepsItsProportions()
	{
		// a red PNG of 40 by 20 pixels
		string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "inline-narrowed.png");
		// The image is written to the temp directory so that external-graphic can load it by path.
		// The finally block deletes it.
		System.IO.File.WriteAllBytes(path, System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAACgAAAAUCAIAAABwJOjsAAAAJElEQVR4nO3NMQ0AAA"
			+ "wEofdvupVxCwk7uy3RrGKxWCwWi8WJB336HQ594lo5AAAAAElFTkSuQmCC"));
		try
		{
			// the image takes the body's 160pt, which the text-indent narrows to 110pt
			string content = Content("<fo:block text-indent=\"50pt\"><fo:external-graphic src=\"" + path + "\" content-width=\"200pt\"/></fo:block>");
			// Group 1 of the cm matrix before Do is the image's drawn width and group 2 its
			// height, both in thousandths of a point.
			Match image = Regex.Match(content, @"cm (\d+) 0 0 (\d+) 0 -\d+ cm /\S+ Do");
			Assert.True(image.Success);
			// At 110pt wide, the image's 2:1 ratio gives a height of 55pt, hence 110000 and 55000.
			Assert.Equal(110000, int.Parse(image.Groups[1].Value));
			Assert.Equal(55000, int.Parse(image.Groups[2].Value));
		}
		finally
		{
			System.IO.File.Delete(path);
		}
	}
}
