/*
 * Builds XSL-FO documents from string pieces and checks page-level layout in the rendered PDF:
 * side regions, choice of page master, forced breaks, page numbers and citations, markers,
 * footnotes, columns, keeps, floats, block-containers, and space at the top of a page. Doc joins
 * the masters, the page-sequence attributes, the static content and the flow into one root. Master
 * gives each master a 200pt square page and a header region named after it, and Header fills that
 * region, so the header word shows which master a page used. Pages, PageText and PageCount produce
 * the flow, the text of one page, and the page count.
 */
using System.Text.RegularExpressions;
using Xunit;

public class PageStructureTests
{
	/// <summary>
	/// Each master built here is a 200pt square with a 10pt margin, which leaves a content area of
	/// 180pt each way.
	/// </summary>
	const string Page = "page-width=\"200pt\" page-height=\"200pt\" margin=\"10pt\"";

	/// <summary>A document: the layout-master-set content, then one page sequence with its statics and flow.</summary>
	static string Doc(string masters, string sequenceAttributes, string statics, string flow)
	{
		// sequenceAttributes are inserted as given, so a test can add initial-page-number or
		// force-page-count. The flow always goes to xsl-region-body. The string ends with
		// </fo:root>, which some tests replace to append a second page-sequence.
		return "<fo:root xmlns:fo=\"" + PdfTestUtil.FoNs + "\"><fo:layout-master-set>" + masters + "</fo:layout-master-set>"
			+ "<fo:page-sequence " + sequenceAttributes + ">" + statics + "<fo:flow flow-name=\"xsl-region-body\">" + flow
			+ "</fo:flow></fo:page-sequence></fo:root>";
	}

	/// <summary>A simple-page-master whose region-before is named header-NAME.</summary>
	static string Master(string name, string body = "")
	{
		// The region-body's 30pt top margin clears the 20pt region-before, so header and body
		// never overlap, and the body is 150pt high. body adds attributes such as column-count to
		// region-body.
		return "<fo:simple-page-master master-name=\"" + name + "\" " + Page + "><fo:region-body margin-top=\"30pt\" " + body + "/>"
			+ "<fo:region-before extent=\"20pt\" region-name=\"header-" + name + "\"/></fo:simple-page-master>";
	}

	static string Header(string name, string content)
	{
		// The flow-name matches the region-name that Master gives, so this content appears only on
		// pages made from the master of that name.
		return "<fo:static-content flow-name=\"header-" + name + "\"><fo:block>" + content + "</fo:block></fo:static-content>";
	}

	static string Pages(int count)
	{
		// Block 1 starts the first page and each later block forces a new page, so count blocks
		// give count pages, each reading 'body N'.
		string flow = "<fo:block>body 1</fo:block>";
		for (int i = 2; i <= count; i++)
		{
			flow += "<fo:block break-before=\"page\">body " + i + "</fo:block>";
		}
		return flow;
	}

	static string PageText(byte[] pdf, int page)
	{
		// -f and -l restrict the text to the one page, and -layout keeps its physical arrangement.
		return PdfTestUtil.Text(pdf, "-layout -f " + page + " -l " + page);
	}

	static int PageCount(byte[] pdf)
	{
		// Reads the number on the 'Pages:' line of the info output. If that line is missing,
		// int.Parse receives an empty string and throws.
		return int.Parse(Regex.Match(PdfTestUtil.Info(pdf), @"Pages:\s+(\d+)").Groups[1].Value);
	}

	[Fact]
	public void StaticContentOfTheFourSideRegionsIsOnEveryPageWithItsPageNumber()
	{
		// The 40pt body margin keeps the body clear of the four 30pt side regions.
		string master = "<fo:simple-page-master master-name=\"m\" " + Page + "><fo:region-body margin=\"40pt\"/>"
			+ "<fo:region-before extent=\"30pt\"/><fo:region-after extent=\"30pt\"/><fo:region-start extent=\"30pt\"/>"
			+ "<fo:region-end extent=\"30pt\"/></fo:simple-page-master>";
		// page-number in the before region puts each page's own number beside 'Top', which the
		// loop below checks on every page.
		string statics = "<fo:static-content flow-name=\"xsl-region-before\"><fo:block>Top <fo:page-number/></fo:block></fo:static-content>"
			+ "<fo:static-content flow-name=\"xsl-region-after\"><fo:block>Bottom</fo:block></fo:static-content>"
			+ "<fo:static-content flow-name=\"xsl-region-start\"><fo:block>L</fo:block></fo:static-content>"
			+ "<fo:static-content flow-name=\"xsl-region-end\"><fo:block>R</fo:block></fo:static-content>";
		byte[] pdf = PdfTestUtil.Render(Doc(master, "master-reference=\"m\"", statics, Pages(3)));
		Assert.Equal(3, PageCount(pdf));
		for (int page = 1; page <= 3; page++)
		{
			string text = PageText(pdf, page);
			Assert.Contains("Top " + page, text);
			Assert.Contains("Bottom", text);
			Assert.Contains("body " + page, text);
		}
		// before at the top, after at the bottom, start left of the body, end right of it
		float[] body = PdfTestUtil.WordBox(pdf, "body");
		Assert.True(PdfTestUtil.WordBox(pdf, "Top")[1] < body[1]);
		Assert.True(PdfTestUtil.WordBox(pdf, "Bottom")[1] > body[1]);
		Assert.True(PdfTestUtil.WordBox(pdf, "L")[0] < body[0]);
		Assert.True(PdfTestUtil.WordBox(pdf, "R")[0] > body[2]);
	}

	[Fact]
	public void AlternativesPickTheFirstPageMasterThenOddAndEvenInTurn()
	{
		// 'first' applies only to page 1. Each later page falls to odd or even by its number, so
		// four pages give FIRST, EVEN, ODD, EVEN.
		string masters = Master("first") + Master("odd") + Master("even")
			+ "<fo:page-sequence-master master-name=\"s\"><fo:repeatable-page-master-alternatives>"
			+ "<fo:conditional-page-master-reference master-reference=\"first\" page-position=\"first\"/>"
			+ "<fo:conditional-page-master-reference master-reference=\"odd\" odd-or-even=\"odd\"/>"
			+ "<fo:conditional-page-master-reference master-reference=\"even\" odd-or-even=\"even\"/>"
			+ "</fo:repeatable-page-master-alternatives></fo:page-sequence-master>";
		string statics = Header("first", "FIRST") + Header("odd", "ODD") + Header("even", "EVEN");
		byte[] pdf = PdfTestUtil.Render(Doc(masters, "master-reference=\"s\"", statics, Pages(4)));
		string[] expected = { "FIRST", "EVEN", "ODD", "EVEN" };
		for (int page = 1; page <= 4; page++)
		{
			// [A-Z]{3,} picks the first run of three or more capitals, which is the header word,
			// since the body text 'body N' is lower case.
			Assert.Equal(expected[page - 1], Regex.Match(PageText(pdf, page), "[A-Z]{3,}").Value);
		}
	}

	[Fact]
	public void SingleAndRepeatableReferencesNameTheMastersInOrderUpToMaximumRepeats()
	{
		// a is used once, b up to its two maximum-repeats, then c for every page after. Over five
		// pages this gives a, b, b, c, c.
		string masters = Master("a") + Master("b") + Master("c")
			+ "<fo:page-sequence-master master-name=\"s\"><fo:single-page-master-reference master-reference=\"a\"/>"
			+ "<fo:repeatable-page-master-reference master-reference=\"b\" maximum-repeats=\"2\"/>"
			+ "<fo:repeatable-page-master-reference master-reference=\"c\"/></fo:page-sequence-master>";
		string statics = Header("a", "AAA") + Header("b", "BBB") + Header("c", "CCC");
		byte[] pdf = PdfTestUtil.Render(Doc(masters, "master-reference=\"s\"", statics, Pages(5)));
		string[] expected = { "AAA", "BBB", "BBB", "CCC", "CCC" };
		for (int page = 1; page <= 5; page++)
		{
			Assert.Contains(expected[page - 1], PageText(pdf, page));
		}
	}

	[Fact]
	public void LastAndBlankAlternativesNameTheLastPageAndTheBlankPagesAdded()
	{
		// Alternatives are tried in order and the first that fits wins. 'rest' fits any page
		// position, so it comes last, and 'blank' and 'last' can claim their pages first.
		string masters = Master("rest") + Master("last") + Master("blank")
			+ "<fo:page-sequence-master master-name=\"s\"><fo:repeatable-page-master-alternatives>"
			+ "<fo:conditional-page-master-reference master-reference=\"blank\" blank-or-not-blank=\"blank\"/>"
			+ "<fo:conditional-page-master-reference master-reference=\"last\" page-position=\"last\"/>"
			+ "<fo:conditional-page-master-reference master-reference=\"rest\" page-position=\"any\"/>"
			+ "</fo:repeatable-page-master-alternatives></fo:page-sequence-master>";
		string statics = Header("rest", "REST") + Header("last", "LAST") + Header("blank", "BLANK");
		byte[] pdf = PdfTestUtil.Render(Doc(masters, "master-reference=\"s\"", statics, Pages(3)));
		// Without force-page-count nothing is added: pages 1 and 2 use rest, and page 3, the last,
		// uses 'last'.
		Assert.Equal(3, PageCount(pdf));
		Assert.Contains("REST", PageText(pdf, 2));
		Assert.Matches(@"LAST\s+body 3", PageText(pdf, 3));
		// with a blank page forced after it, the third page is no longer the last
		pdf = PdfTestUtil.Render(Doc(masters, "master-reference=\"s\" force-page-count=\"even\"", statics, Pages(3)));
		Assert.Matches(@"REST\s+body 3", PageText(pdf, 3));
		Assert.Contains("BLANK", PageText(pdf, 4));
	}

	[Fact]
	public void BreaksToOddAndEvenPagesAddBlankPagesAndColumnBreaksStartTheNextColumn()
	{
		// One is on page 1. 'two' breaks to an odd page, so page 2 is left blank and 'two' opens
		// page 3. 'three' starts that page's second column, and 'four' breaks after to an even
		// page, so 'five' is on page 4.
		string flow = "<fo:block>one</fo:block><fo:block break-before=\"odd-page\">two</fo:block>"
			+ "<fo:block break-before=\"column\">three</fo:block><fo:block break-after=\"even-page\">four</fo:block><fo:block>five</fo:block>";
		byte[] pdf = PdfTestUtil.Render(Doc(Master("m", "column-count=\"2\" column-gap=\"20pt\""), "master-reference=\"m\"",
			Header("m", "P<fo:page-number/>"), flow));
		Assert.Equal(4, PageCount(pdf));
		// The blank page holds only its header, P2.
		Assert.Equal("P2", PageText(pdf, 2).Trim());
		Assert.Matches(@"P3\s+two\s+three\s+four", PageText(pdf, 3));
		Assert.Matches(@"P4\s+five", PageText(pdf, 4));
		// Two columns in the 180pt content width with a 20pt gap are 80pt each, so the second
		// column starts 100pt right of the first.
		Assert.Equal(PdfTestUtil.WordBox(pdf, "two")[0] + 100, PdfTestUtil.WordBox(pdf, "three")[0], 1);
	}

	[Fact]
	public void InitialPageNumberStartsTheCountAndForcePageCountEvenAddsABlankPage()
	{
		// Numbering starts at 7: the three body pages are 7, 8 and 9, and force-page-count even
		// adds page 10, which holds only its header.
		byte[] pdf = PdfTestUtil.Render(Doc(Master("m"), "master-reference=\"m\" initial-page-number=\"7\" force-page-count=\"even\"",
			Header("m", "Page <fo:page-number/>"), Pages(3)));
		Assert.Equal(4, PageCount(pdf));
		Assert.Contains("Page 7", PageText(pdf, 1));
		Assert.Contains("Page 9", PageText(pdf, 3));
		Assert.Contains("Page 10", PageText(pdf, 4));
		Assert.DoesNotContain("body", PageText(pdf, 4));
		// force-page-count="auto" (the default): a sequence followed by one that starts on an odd
		// page ends on an even one
		string second = "<fo:page-sequence master-reference=\"m\" initial-page-number=\"auto-odd\">" + Header("m", "Next <fo:page-number/>")
			+ "<fo:flow flow-name=\"xsl-region-body\"><fo:block>second</fo:block></fo:flow></fo:page-sequence></fo:root>";
		// The first sequence's one page is number 1. The next sequence starts on an odd number, so
		// under the default the first sequence is padded with page 2, and the second sequence
		// starts at 3.
		pdf = PdfTestUtil.Render(Doc(Master("m"), "master-reference=\"m\"", Header("m", "Page <fo:page-number/>"), Pages(1)).Replace("</fo:root>", second));
		Assert.Equal(3, PageCount(pdf));
		Assert.Equal("Page 2", PageText(pdf, 2).Trim());
		Assert.Matches(@"Next 3\s+second", PageText(pdf, 3));
	}

	[Fact]
	public void PageNumberCitationsShowThePageOfTheIdBackwardAndForward()
	{
		// ref-ids three and word resolve forward to page 3, one resolves back to page 1, and none
		// is never placed.
		string flow = "<fo:block id=\"one\">Ahead <fo:page-number-citation ref-id=\"three\"/> inline <fo:page-number-citation ref-id=\"word\"/></fo:block>"
			+ "<fo:block break-before=\"page\">Back <fo:page-number-citation ref-id=\"one\"/> nowhere <fo:page-number-citation ref-id=\"none\"/></fo:block>"
			+ "<fo:block break-before=\"page\" id=\"three\">third <fo:inline id=\"word\">word</fo:inline></fo:block>";
		byte[] pdf = PdfTestUtil.Render(Doc(Master("m"), "master-reference=\"m\"",
			Header("m", "See <fo:page-number-citation ref-id=\"three\"/>"), flow));
		Assert.Matches(@"Ahead\s+3\s+inline\s+3", PageText(pdf, 1));
		Assert.Matches(@"Back\s+1\b", PageText(pdf, 2));
		// an id that is never placed keeps the placeholder
		Assert.Contains("[id]", PageText(pdf, 2));
		Assert.Matches(@"See\s+3", PageText(pdf, 2));
	}

	[Fact]
	public void ForwardCitationsAreAlignedAgainOnceTheirNumberIsKnown()
	{
		string flow = "<fo:block text-align-last=\"justify\">Chapter <fo:leader leader-pattern=\"dots\"/> <fo:page-number-citation ref-id=\"c\"/></fo:block>"
			+ "<fo:block text-align=\"end\">See <fo:page-number-citation ref-id=\"c\"/> here</fo:block>"
			+ "<fo:block break-before=\"page\" id=\"c\">Target</fo:block>";
		// The 300pt page with 20pt margins puts the end edge at x = 280. The right edge, WordBox
		// index 2, of both '2' and 'here' must reach it within 1pt.
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow, "page-width=\"300pt\" page-height=\"300pt\" margin=\"20pt\""));
		// the number ends at the end edge, the leader taking up the difference; the end-aligned line ends there too
		Assert.Equal(280f, PdfTestUtil.WordBox(pdf, "2")[2], 1);
		Assert.Equal(280f, PdfTestUtil.WordBox(pdf, "here")[2], 1);
	}

	[Fact]
	public void CitationsShowTheNumberInTheFormatOfTheCitedPagesSequence()
	{
		// The second sequence starts at 101 in roman format, so both app and END land on a page
		// numbered CI.
		string roman = "<fo:page-sequence master-reference=\"m\" initial-page-number=\"101\" format=\"I\">"
			+ Header("m", "Page <fo:page-number/> of <fo:page-number-citation ref-id=\"END\"/>")
			+ "<fo:flow flow-name=\"xsl-region-body\"><fo:block id=\"app\">Appendix</fo:block><fo:block id=\"END\">TheEnd</fo:block></fo:flow></fo:page-sequence></fo:root>";
		// Each citation takes the format of the sequence where its id is placed: here gives arabic
		// 1 and app gives roman CI.
		byte[] pdf = PdfTestUtil.Render(Doc(Master("m"), "master-reference=\"m\"", "",
			"<fo:block id=\"here\">Contents <fo:page-number-citation ref-id=\"app\"/> <fo:page-number-citation ref-id=\"here\"/></fo:block>").Replace("</fo:root>", roman));
		Assert.Matches(@"Contents\s+CI\s+1\b", PageText(pdf, 1));
		// The first sequence is padded with a blank page 2, as in the force-page-count test above,
		// because the next sequence starts on odd 101. So the roman page is PDF page 3.
		Assert.Matches(@"Page\s+CI\s+of\s+CI\b", PageText(pdf, 3));
	}

	[Fact]
	public void ReferenceAreaLeaderDotsShareOnePhaseOnAPageWithForwardCitations()
	{
		// reference-area alignment places the dots on a 12pt grid tied to the reference area, not
		// to each line's start.
		string leader = " <fo:leader leader-pattern=\"dots\" leader-pattern-width=\"12pt\" leader-alignment=\"reference-area\"/> ";
		string flow = "<fo:block text-align-last=\"justify\">One" + leader + "<fo:page-number-citation ref-id=\"c\"/></fo:block>"
			+ "<fo:block text-align-last=\"justify\">Longer title" + leader + "7</fo:block>"
			+ "<fo:block break-before=\"page\" id=\"c\">Target</fo:block>";
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow, "page-width=\"300pt\" page-height=\"300pt\" margin=\"20pt\""));
		// Only words that are a single '.' match, with their xMin and yMin. The first and last
		// matches are taken as dots from the two different lines.
		MatchCollection dots = Regex.Matches(PdfTestUtil.Text(pdf, "-bbox -f 1 -l 1"), "<word xMin=\"([\\d.]+)\" yMin=\"([\\d.]+)\"[^>]*>\\.</word>");
		float first = float.Parse(dots[0].Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
		float second = float.Parse(dots[dots.Count - 1].Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
		// The yMin values differ, which proves the two dots are on different lines.
		Assert.NotEqual(dots[0].Groups[2].Value, dots[dots.Count - 1].Groups[2].Value);
		// ((d % 12) + 12) % 12 gives a remainder that is never negative, even when the last dot is
		// left of the first. For example, d = -24.05 gives 11.95, which counts as near 12.
		float phase = ((second - first) % 12f + 12f) % 12f;
		Assert.True(phase < 0.1f || phase > 11.9f, "phase " + phase);
		// The forward citation still ends on the 280pt edge once its number is known.
		Assert.Equal(280f, PdfTestUtil.WordBox(pdf, "2")[2], 1);
	}

	[Fact]
	public void RetrieveMarkerTakesTheMarkerByPositionAndBoundary()
	{
		// The header retrieves class s three ways: F with the default position, L with
		// last-ending-within-page, and P with a page boundary.
		string header = "F <fo:retrieve-marker retrieve-class-name=\"s\"/> L <fo:retrieve-marker retrieve-class-name=\"s\" retrieve-position=\"last-ending-within-page\"/>"
			+ " P <fo:retrieve-marker retrieve-class-name=\"s\" retrieve-boundary=\"page\"/> .";
		// Page 1 holds marker A, page 2 holds B and then C, and page 3 holds no marker.
		string flow = "<fo:block><fo:marker marker-class-name=\"s\">A</fo:marker>one</fo:block>"
			+ "<fo:block break-before=\"page\"><fo:marker marker-class-name=\"s\">B</fo:marker>two</fo:block>"
			+ "<fo:block><fo:marker marker-class-name=\"s\">C</fo:marker>three</fo:block>"
			+ "<fo:block break-before=\"page\">four</fo:block>";
		byte[] pdf = PdfTestUtil.Render(Doc(Master("m"), "master-reference=\"m\"", Header("m", header), flow));
		// (pdftotext joins the words: the spaces are gaps between separately placed words)
		Assert.Matches(@"F\s*A\s*L\s*A\s*P\s*A\s*\.", PageText(pdf, 1));
		// On page 2, F takes B, the first marker starting there. L takes C, the last ending there.
		// P also takes the first, B.
		Assert.Matches(@"F\s*B\s*L\s*C\s*P\s*B\s*\.", PageText(pdf, 2));
		// no marker on the page: the page sequence gives the last one, the page boundary none
		Assert.Matches(@"F\s*C\s*L\s*C\s*P\s*\.", PageText(pdf, 3));
	}

	[Fact]
	public void RetrieveMarkerCountsABlockOnEveryPageItRunsAcross()
	{
		string header = "F <fo:retrieve-marker retrieve-class-name=\"s\" retrieve-position=\"first-starting-within-page\"/>"
			+ " C <fo:retrieve-marker retrieve-class-name=\"s\" retrieve-position=\"first-including-carryover\"/>"
			+ " L <fo:retrieve-marker retrieve-class-name=\"s\" retrieve-position=\"last-starting-within-page\"/>"
			+ " E <fo:retrieve-marker retrieve-class-name=\"s\" retrieve-position=\"last-ending-within-page\"/>"
			+ " P <fo:retrieve-marker retrieve-class-name=\"s\" retrieve-position=\"first-including-carryover\" retrieve-boundary=\"page\"/> .";
		// The hundred words make the M1 block run from page 1 across page 2 and onto page 3, so
		// its marker counts on each of those pages.
		string words = "";
		for (int i = 0; i < 100; i++)
			words += " word" + i;
		// the block of M1 starts on page 1 after M0's, runs across page 2 and ends on page 3 before M2's
		string flow = "<fo:block><fo:marker marker-class-name=\"s\">M0</fo:marker>short</fo:block>"
			+ "<fo:block><fo:marker marker-class-name=\"s\">M1</fo:marker>start" + words + " end</fo:block>"
			+ "<fo:block><fo:marker marker-class-name=\"s\">M2</fo:marker>last</fo:block>";
		byte[] pdf = PdfTestUtil.Render(Doc(Master("m"), "master-reference=\"m\"", Header("m", header), flow));
		Assert.Equal(3, PageCount(pdf));
		// On page 1, M1's block starts but does not end, so the last-starting position gives M1
		// while last-ending gives M0.
		Assert.Matches(@"F\s*M0\s*C\s*M0\s*L\s*M1\s*E\s*M0\s*P\s*M0\s*\.", PageText(pdf, 1));
		Assert.Matches(@"F\s*M1\s*C\s*M1\s*L\s*M1\s*E\s*M1\s*P\s*M1\s*\.", PageText(pdf, 2));
		// On page 3, the carryover positions C and P still give M1, whose block runs onto the
		// page. F, L and E give M2, which both starts and ends there.
		Assert.Matches(@"F\s*M2\s*C\s*M1\s*L\s*M2\s*E\s*M2\s*P\s*M1\s*\.", PageText(pdf, 3));
	}

	[Fact]
	public void FootnoteIsPlacedAtTheFootOfItsPageBelowTheSeparator()
	{
		// UseFootnotes is static, so the previous value is saved here and restored in finally.
		bool before = xslfo.UserAgent.UseFootnotes;
		xslfo.UserAgent.UseFootnotes = true;
		try
		{
			// xsl-footnote-separator content draws SEP between the body text and the notes.
			string statics = "<fo:static-content flow-name=\"xsl-footnote-separator\"><fo:block>SEP</fo:block></fo:static-content>";
			string flow = "<fo:block>Text<fo:footnote><fo:inline>*</fo:inline><fo:footnote-body><fo:block>Note</fo:block></fo:footnote-body></fo:footnote> body</fo:block>"
				+ "<fo:block>more body</fo:block><fo:block break-before=\"page\">second</fo:block>";
			byte[] pdf = PdfTestUtil.Render(Doc(Master("m"), "master-reference=\"m\"", statics, flow));
			string page1 = PageText(pdf, 1);
			Assert.Contains("Text*", page1);
			// In page order, the body lines come first, then the separator, then the note.
			Assert.True(page1.IndexOf("more body") < page1.IndexOf("SEP") && page1.IndexOf("SEP") < page1.IndexOf("Note"));
			// at the foot of the page: below the middle of its 200pt height
			Assert.True(PdfTestUtil.WordBox(pdf, "Note")[1] > 150);
			// The note appears only on the page of its citation.
			Assert.DoesNotContain("Note", PageText(pdf, 2));
		}
		finally
		{
			xslfo.UserAgent.UseFootnotes = before;
		}
	}

	[Fact]
	public void TwoColumnsFillLeftThenRightAndSpanAllCrossesBoth()
	{
		// span="all" sets the title across both columns before the column flow begins.
		string flow = "<fo:block span=\"all\">Wide title spanning both columns here</fo:block>";
		for (int i = 1; i <= 14; i++)
		{
			flow += "<fo:block>line" + i + "</fo:block>";
		}
		byte[] pdf = PdfTestUtil.Render(Doc(Master("m", "column-count=\"2\" column-gap=\"20pt\""), "master-reference=\"m\"", "", flow));
		Assert.Equal(1, PageCount(pdf));
		float[] first = PdfTestUtil.WordBox(pdf, "line1");
		float[] last = PdfTestUtil.WordBox(pdf, "line14");
		// the second column starts after the first column (80pt) and the gap (20pt)
		Assert.Equal(first[0] + 100, last[0], 1);
		// line14 stands higher than line7, so the left column is filled past seven lines before
		// the right one is used. The lines are not split evenly between the columns.
		Assert.True(last[1] < PdfTestUtil.WordBox(pdf, "line7")[1]);
		// 'columns' is a title word lying right of where the second column begins, which proves
		// the title crosses both columns.
		Assert.True(PdfTestUtil.WordBox(pdf, "columns")[0] > first[0] + 100);
	}

	[Fact]
	public void KeepWithNextMovesAHeadingToTheNextPageWithItsParagraph()
	{
		// The 120pt filler padding leaves too little of the 150pt body for the heading together
		// with its paragraph, so the keep moves both.
		string flow = "<fo:block padding-top=\"120pt\">filler</fo:block>"
			+ "<fo:block keep-with-next=\"always\">Heading</fo:block><fo:block>Paragraph one two three four five six seven eight nine ten eleven</fo:block>";
		byte[] pdf = PdfTestUtil.Render(Doc(Master("m"), "master-reference=\"m\"", "", flow));
		Assert.Equal(2, PageCount(pdf));
		Assert.DoesNotContain("Heading", PageText(pdf, 1));
		Assert.Matches(@"Heading\s+Paragraph", PageText(pdf, 2));
	}

	[Fact]
	public void KeepWithPreviousTakesThePreviousBlockToTheNextPage()
	{
		// Only the kept block lacks room after the 130pt filler. keep-with-previous then pulls
		// 'previous' onto page 2 with it.
		string flow = "<fo:block padding-top=\"130pt\">filler</fo:block><fo:block>previous</fo:block><fo:block keep-with-previous=\"always\">kept</fo:block>";
		byte[] pdf = PdfTestUtil.Render(Doc(Master("m"), "master-reference=\"m\"", "", flow));
		Assert.DoesNotContain("previous", PageText(pdf, 1));
		Assert.Matches(@"previous\s+kept", PageText(pdf, 2));
	}

	[Fact]
	public void OrphansAndWidowsMoveLinesOfASplitParagraph()
	{
		string lines = "line1\nline2\nline3\nline4\nline5\nline6\nline7\nline8";
		string filler = "<fo:block padding-top=\"80pt\">filler</fo:block>";
		// 3 lines fit on the first page
		byte[] pdf = PdfTestUtil.Render(Doc(Master("m"), "master-reference=\"m\"", "", filler
			+ "<fo:block linefeed-treatment=\"preserve\" orphans=\"4\">" + lines + "</fo:block>"));
		// orphans 4 asks for more than the three lines that fit, so no line may stay on page 1 and
		// the whole block moves.
		Assert.DoesNotContain("line1", PageText(pdf, 1));
		// widows 6 needs six of the eight lines on page 2, so only 8 - 6 = 2 lines stay on page 1.
		pdf = PdfTestUtil.Render(Doc(Master("m"), "master-reference=\"m\"", "", filler
			+ "<fo:block linefeed-treatment=\"preserve\" widows=\"6\">" + lines + "</fo:block>"));
		Assert.Matches(@"filler\s+line1\s+line2\s*$", PageText(pdf, 1).Trim());
		Assert.StartsWith("line3", PageText(pdf, 2).Trim());
	}

	[Fact]
	public void KeepTogetherMovesAWholeBlockToTheNextPage()
	{
		// The empty blocks break the text into four lines, k1 to k4. After the 110pt filler they
		// do not all fit, so keep-together moves all four.
		string flow = "<fo:block padding-top=\"110pt\">filler</fo:block>"
			+ "<fo:block keep-together.within-page=\"always\">k1<fo:block/>k2<fo:block/>k3<fo:block/>k4</fo:block>";
		byte[] pdf = PdfTestUtil.Render(Doc(Master("m"), "master-reference=\"m\"", "", flow));
		Assert.DoesNotContain("k1", PageText(pdf, 1));
		Assert.Matches(@"k1\s+k2\s+k3\s+k4", PageText(pdf, 2));
	}

	[Fact]
	public void FloatStandsAtTheStartAndTheTextBesideItMovesAside()
	{
		string flow = "<fo:block>Start of text <fo:float float=\"start\"><fo:block-container inline-progression-dimension=\"60pt\">"
			+ "<fo:block>FLOAT a b c</fo:block></fo:block-container></fo:float> and the rest of the paragraph which goes on for"
			+ " lines beside the float and then below it with some more words to fill it</fo:block>";
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow, "page-width=\"300pt\" page-height=\"300pt\" margin=\"20pt\""));
		float[] box = PdfTestUtil.WordBox(pdf, "FLOAT");
		// The float stands at the start edge, x = 20, the page margin.
		Assert.Equal(20f, box[0], 1);
		// the text on the lines beside the float starts after its 60pt; below it at the start again
		float[] beside = PdfTestUtil.WordBox(pdf, "goes");
		Assert.Equal(box[1], beside[1], 1);
		// The float's 60pt width pushes the text beside it to 20 + 60 = 80, within 1pt.
		Assert.InRange(beside[0], 80f, 81f);
		Assert.Equal(20f, PdfTestUtil.WordBox(pdf, "to")[0], 1);
	}

	[Fact]
	public void FloatAsWideAsTheColumnPutsTheLinesAfterItBelowIt()
	{
		string flow = "<fo:block>First words of the paragraph go here and on <fo:float float=\"before\"><fo:block border=\"1pt solid black\">FLOATED"
			+ " box</fo:block></fo:float> the rest of the paragraph follows after the float with more words to fill lines here.</fo:block><fo:block>Next</fo:block>";
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow, "page-width=\"300pt\" page-height=\"300pt\" margin=\"20pt\""));
		// the line after the float starts under its text line and bottom border, at the start edge
		float[] rest = PdfTestUtil.WordBox(pdf, "rest");
		// The line after the float lies one 14.4pt line step plus the 1pt bottom border below the
		// float's text. 14.4pt is the same step checked between 'more' and 'Next'.
		Assert.Equal(14.4f + 1f, rest[1] - PdfTestUtil.WordBox(pdf, "FLOATED")[1], 1);
		Assert.Equal(20f, rest[0], 1);
		// the paragraph holds the float: the next block follows its last line
		Assert.Equal(PdfTestUtil.WordBox(pdf, "more")[1] + 14.4f, PdfTestUtil.WordBox(pdf, "Next")[1], 1);
	}

	[Fact]
	public void BlockContainerHasItsSizeClipsHiddenOverflowAndIsPlacedAbsolutelyOrTurned()
	{
		string flow = "<fo:block-container width=\"100pt\" height=\"30pt\" overflow=\"hidden\"><fo:block>one two three four five six seven"
			+ " eight nine ten eleven twelve thirteen fourteen fifteen</fo:block></fo:block-container><fo:block>after</fo:block>"
			+ "<fo:block-container absolute-position=\"absolute\" top=\"150pt\" left=\"100pt\"><fo:block>placed</fo:block></fo:block-container>"
			+ "<fo:block-container reference-orientation=\"90\" width=\"60pt\" background-color=\"#00ff00\"><fo:block>turned</fo:block></fo:block-container>"
			+ "<fo:block>end</fo:block>";
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow, "page-width=\"300pt\" page-height=\"300pt\" margin=\"20pt\""));
		string text = PdfTestUtil.Text(pdf);
		Assert.Contains("one two", text);
		// Text beyond the 30pt height is clipped away, so the last word is not in the extracted
		// text.
		Assert.DoesNotContain("fifteen", text);
		// the next block follows the 30pt of the container; the absolute one takes no room in the flow
		float after = PdfTestUtil.WordBox(pdf, "after")[1];
		// 'after' lies 30pt below 'one', the container's height, however much text overflowed.
		Assert.InRange(after - PdfTestUtil.WordBox(pdf, "one")[1], 29.9f, 30.1f);
		float[] placed = PdfTestUtil.WordBox(pdf, "placed");
		// left 100pt plus the 20pt page margin gives x = 120. top 150pt plus 20pt gives 170, with
		// up to 2pt for the text's position in its line.
		Assert.Equal(120f, placed[0], 1);
		Assert.InRange(placed[1], 170f, 172f);
		// turned by 90 degrees: the 60pt width runs down the page, and so does its background
		float[] turned = PdfTestUtil.WordBox(pdf, "turned");
		Assert.True(turned[3] - turned[1] > turned[2] - turned[0]);
		// 0 1 0 rg is the green background. Groups 1 and 2 are the width and height of its
		// rectangle.
		Match background = Regex.Match(PdfTestUtil.Content(pdf), @"0 1 0 rg [\d.]+ [\d.]+ ([\d.]+) ([\d.]+) re f");
		Assert.True(background.Success);
		Assert.True(float.Parse(background.Groups[2].Value) > 2 * float.Parse(background.Groups[1].Value));
		// 'end' lies 74.4pt below 'after': 14.4pt for the line of 'after' plus the turned
		// container's 60pt extent. The absolute container adds nothing.
		Assert.InRange(PdfTestUtil.WordBox(pdf, "end")[1] - after, 74.3f, 74.5f);
	}

	[Fact]
	public void AbsoluteBlockContainerStandsByRightAndBottomAndFixedOneByThePage()
	{
		string flow = "<fo:block>flow</fo:block><fo:block-container absolute-position=\"absolute\" right=\"10pt\" bottom=\"10pt\""
			+ " width=\"80pt\" height=\"20pt\"><fo:block>corner</fo:block></fo:block-container><fo:block-container"
			+ " absolute-position=\"fixed\" top=\"5pt\" right=\"10pt\" width=\"80pt\" height=\"20pt\"><fo:block>fixed</fo:block></fo:block-container>";
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow, "page-width=\"400pt\" page-height=\"600pt\" margin=\"20pt\"")
			.Replace("<fo:region-body/>", "<fo:region-body margin=\"30pt 40pt 50pt 60pt\"/>"));
		// the region spans x 80..340 and y 50..530: the box ends 10pt inside its right and bottom edges
		float[] corner = PdfTestUtil.WordBox(pdf, "corner");
		// The right edge lies 10pt inside 340, and with a width of 80 the box starts at 340 - 10 -
		// 80 = 250.
		Assert.Equal(250f, corner[0], 1);
		// The bottom edge lies 10pt above 530, and with a height of 20 the box's top is at 500,
		// with up to 2pt for the text's position.
		Assert.InRange(corner[1], 500f, 502f);
		// fixed: 5pt below the top of the page and ending 10pt from its right edge
		float[] fixedBox = PdfTestUtil.WordBox(pdf, "fixed");
		// A fixed box stands by the page itself: 400 - 10 - 80 = 310 from the page's left edge,
		// and its top 5pt down.
		Assert.Equal(310f, fixedBox[0], 1);
		Assert.InRange(fixedBox[1], 5f, 7f);
	}

	[Fact]
	public void TurnedBlockContainerKeepsItsSizeWithTheTextInside()
	{
		string[] angles = { "90", "180", "270", "-90" };
		string[] colors = { "#ff0000", "#00ff00", "#0000ff", "#ffff00" };
		string[] fills = { "1 0 0", "0 1 0", "0 0 1", "1 1 0" };
		string flow = "";
		for (int i = 0; i < angles.Length; i++)
		{
			flow += "<fo:block-container reference-orientation=\"" + angles[i] + "\" width=\"100pt\" height=\"40pt\" background-color=\""
				+ colors[i] + "\"><fo:block>T" + i + "</fo:block></fo:block-container>";
		}
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow, "page-width=\"400pt\" page-height=\"600pt\" margin=\"20pt\""));
		string content = PdfTestUtil.Content(pdf);
		for (int i = 0; i < angles.Length; i++)
		{
			// the background is the 100 x 40 box, standing upright where the axes cross
			Match m = Regex.Match(content, fills[i] + @" rg ([\d.]+) ([\d.]+) ([\d.]+) ([\d.]+) re f");
			float[] r = new float[4];
			for (int k = 0; k < 4; k++)
			{
				// Content-stream numbers are in thousandths of a point, so dividing by 1000 gives
				// points.
				r[k] = float.Parse(m.Groups[k + 1].Value) / 1000f;
			}
			// Only the turn of 180 keeps the rectangle 100 wide and 40 high. Turns of 90, 270 and
			// -90 leave it 40 wide and 100 high.
			Assert.Equal(angles[i] == "180" ? 100f : 40f, r[2], 1);
			Assert.Equal(angles[i] == "180" ? 40f : 100f, r[3], 1);
			// the text stands inside it (the word's y measured down from the top of the page)
			float[] word = PdfTestUtil.WordBox(pdf, "T" + i);
			Assert.True(word[0] >= r[0] && word[2] <= r[0] + r[2], angles[i] + ": x");
			// 600 minus the rectangle's PDF y turns its bottom-up span into the top-down y of the
			// word box: the span runs from 600 - y - h to 600 - y.
			Assert.True(word[1] >= 600f - r[1] - r[3] && word[3] <= 600f - r[1], angles[i] + ": y");
		}
	}

	const string Square = "page-width=\"300pt\" page-height=\"300pt\" margin=\"20pt\"";

	[Fact]
	public void ForcedBreaksInsideABlockCutItIntoOnePiecePerPage()
	{
		// in two columns: each piece of the bordered block is drawn once, with no empty box below it
		string flow = "<fo:block border=\"2pt solid red\"><fo:block>Alpha</fo:block><fo:block break-before=\"page\">Bravo</fo:block>"
			+ "<fo:block break-before=\"page\">Charlie</fo:block><fo:block break-before=\"page\">Delta</fo:block></fo:block><fo:block>Echo</fo:block>";
		// Each page break starts a new page, not the second column, so the four pieces fill four
		// pages.
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow, Square).Replace("<fo:region-body/>", "<fo:region-body column-count=\"2\"/>"));
		Assert.Equal(4, PageCount(pdf));
		Assert.Contains("Bravo", PageText(pdf, 2));
		// Each of the four pieces draws its four red sides once: 4 × 4 fills. An empty piece left
		// in a column would add more.
		Assert.Equal(4 * 4, Regex.Matches(PdfTestUtil.Content(pdf), "1 0 0 rg").Count);
		// breaks two levels down, and a break-after ending a nested block, which leaves no empty piece
		flow = "<fo:block><fo:block><fo:block>A1</fo:block><fo:block break-before=\"page\">B2</fo:block><fo:block break-before=\"page\">C3</fo:block>"
			+ "</fo:block><fo:block border=\"2pt solid red\"><fo:block>D4</fo:block><fo:block break-after=\"page\">E4</fo:block></fo:block><fo:block>F5</fo:block></fo:block>";
		pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow, Square));
		Assert.Equal(4, PageCount(pdf));
		// E4's break-after ends page 3, which holds C3, D4 and E4. The bordered block around D4
		// and E4 is drawn once, so four red fills.
		string[] pages = { "A1", "B2", "C3 D4 E4", "F5" };
		for (int page = 1; page <= 4; page++)
		{
			Assert.Equal(pages[page - 1], Regex.Replace(PageText(pdf, page), @"\s+", " ").Trim());
		}
		Assert.Equal(4, Regex.Matches(PdfTestUtil.Content(pdf), "1 0 0 rg").Count);
	}

	[Fact]
	public void ForcedBreaksOnTheEdgeChildrenOfNestedBlocksStillBreakThePage()
	{
		// a break-after ending the last block, one or two levels deep, in one and in two columns,
		// and a break-before starting a nested block that is not its parent's first child; to an
		// odd or even page, they land on a page of that parity as on a top-level block
		string[,] cases = {
			{ "<fo:block>A</fo:block><fo:block><fo:block break-before=\"page\">B</fo:block><fo:block>C</fo:block></fo:block>"
				+ "<fo:block><fo:block>D</fo:block><fo:block break-after=\"page\">E</fo:block></fo:block><fo:block>F</fo:block>", "", "A|B C D E|F" },
			{ "<fo:block>A</fo:block><fo:block><fo:block>D</fo:block><fo:block><fo:block break-after=\"page\">E</fo:block></fo:block></fo:block>"
				+ "<fo:block>F</fo:block>", "", "A D E|F" },
			{ "<fo:block>A</fo:block><fo:block><fo:block>D</fo:block><fo:block break-after=\"page\">E</fo:block></fo:block><fo:block>F</fo:block>",
				" column-count=\"2\"", "A D E|F" },
			{ "<fo:block>W</fo:block><fo:block><fo:block>X</fo:block><fo:block><fo:block break-before=\"page\">Y</fo:block></fo:block></fo:block>"
				+ "<fo:block>Z</fo:block>", "", "W X|Y Z" },
			{ "<fo:block>A</fo:block><fo:block><fo:block break-after=\"odd-page\">B</fo:block><fo:block break-after=\"even-page\">C</fo:block>"
				+ "<fo:block>D</fo:block></fo:block>", "", "A B||C|D" },
			{ "<fo:block>A</fo:block><fo:block><fo:block>D</fo:block><fo:block><fo:block break-after=\"odd-page\">E</fo:block></fo:block></fo:block>"
				+ "<fo:block>F</fo:block>", " column-count=\"2\"", "A D E||F" },
			{ "<fo:block><fo:block>A</fo:block><fo:block break-before=\"even-page\">B</fo:block></fo:block>", "", "A|B" },
		};
		// Each row holds the flow, the extra region-body attributes, and the page texts split by
		// '|', where an empty piece is a blank page. In 'A B||C|D', B's odd-page break leaves page
		// 2 blank, and C's even-page break puts D on page 4.
		for (int i = 0; i < cases.GetLength(0); i++)
		{
			// The replace matches '<fo:region-body' without its closing, so the attributes are
			// inserted inside the tag.
			byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(cases[i, 0]).Replace("<fo:region-body", "<fo:region-body" + cases[i, 1]));
			string[] pages = cases[i, 2].Split('|');
			Assert.Equal(pages.Length, PageCount(pdf));
			for (int page = 1; page <= pages.Length; page++)
			{
				Assert.Equal(pages[page - 1], Regex.Replace(PageText(pdf, page), @"\s+", " ").Trim());
			}
		}
	}

	[Fact]
	public void TallBlockWhoseChildrenAllKeepWithTheNextMovesToTheNextPage()
	{
		// Top and its 100pt space-after leave less than the 200pt this block needs in the 260pt
		// body. Every child keeps with the next, so there is no break point inside, and the block
		// moves whole.
		string flow = "<fo:block space-after=\"100pt\">Top</fo:block><fo:block block-progression-dimension=\"200pt\">"
			+ "<fo:block keep-with-next.within-page=\"always\">K1</fo:block><fo:block keep-with-next.within-page=\"always\">K2</fo:block>"
			+ "</fo:block><fo:block>End</fo:block>";
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow, Square));
		Assert.Equal(2, PageCount(pdf));
		Assert.Equal("Top", PageText(pdf, 1).Trim());
		Assert.Matches(@"^\s*K1\s+K2\s+End", PageText(pdf, 2));
	}

	[Fact]
	public void SpaceBeforeTooBigForThePageTopIsDroppedSoTheBlockSplits()
	{
		string text = "";
		for (int i = 1; i <= 40; i++)
		{
			text += " w" + i + " lorem ipsum dolor sit amet";
		}
		// A retained 250pt space-before leaves almost nothing of the 260pt body. Once it is
		// dropped, the text is split over two pages.
		string flow = "<fo:block space-before=\"250pt\" space-before.conditionality=\"retain\">" + text + "</fo:block>";
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow, Square));
		Assert.Equal(2, PageCount(pdf));
		Assert.Contains("w40", PageText(pdf, 2));
	}

	[Fact]
	public void BlockSplitAfterItsSpaceBeforeIsDroppedIsDrawnFromThePageTop()
	{
		string lines = "", expected = "";
		for (int i = 1; i <= 30; i++)
		{
			lines += "<fo:block>line" + i + "</fo:block>";
			expected += " line" + i;
		}
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block space-before=\"250pt\" space-before.conditionality=\"retain\">" + lines + "</fo:block>"));
		// every line once, in order, and inside the page body (20pt to 280pt down)
		Assert.Equal(expected.Trim(), Regex.Replace(PdfTestUtil.Text(pdf, "-raw"), @"\s+", " ").Trim());
		MatchCollection words = Regex.Matches(PdfTestUtil.Text(pdf, "-bbox"), "yMin=\"([\\d.]+)\" xMax=\"[\\d.]+\" yMax=\"([\\d.]+)\"");
		// Exactly 30 words are boxed, one per line, so no line is drawn twice.
		Assert.Equal(30, words.Count);
		foreach (Match word in words)
		{
			Assert.InRange(double.Parse(word.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), 20, 280);
			Assert.InRange(double.Parse(word.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture), 20, 280);
		}
		// three lines that widows and orphans keep together are placed whole from the page top,
		// and the block after them follows on the same page
		pdf = PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block linefeed-treatment=\"preserve\" space-before=\"250pt\" space-before.conditionality=\"retain\">line1\nline2\nline3</fo:block><fo:block>after</fo:block>"));
		Assert.Equal("line1 line2 line3 after", Regex.Replace(PdfTestUtil.Text(pdf, "-raw"), @"\s+", " ").Trim());
		// line1's top at 21.65 is the top of the page body, which shows the 250pt space was
		// dropped. 'after' follows three 14.4pt lines later: 21.65 + 43.2 = 64.85.
		Assert.Equal(21.65f, PdfTestUtil.WordBox(pdf, "line1")[1], 1);
		Assert.Equal(1, PageCount(pdf));
		Assert.Equal(64.85f, PdfTestUtil.WordBox(pdf, "after")[1], 1);
	}

	[Fact]
	public void RetainedSpaceBeforeAtThePageTopInTwoColumnsIsCountedOnceOrDropped()
	{
		string text = "";
		for (int i = 1; i <= 40; i++)
		{
			text += " w" + i + " lorem ipsum dolor sit amet";
		}
		// A block inside a column and one spanning both columns must give the same result.
		foreach (string span in new[] { "none", "all" })
		{
			string flow = "<fo:block span=\"" + span + "\" space-before=\"50pt\" space-before.conditionality=\"retain\">" + text + "</fo:block>";
			byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow, Square).Replace("<fo:region-body/>", "<fo:region-body column-count=\"2\"/>"));
			// The 50pt space fits, so it is kept once: w1's top at 21.65 + 50 = 71.65.
			Assert.Equal(71.65f, PdfTestUtil.WordBox(pdf, "w1")[1], 1);
			// too big for the page: dropped, every word drawn once, from the page top
			pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow.Replace("50pt", "250pt"), Square).Replace("<fo:region-body/>", "<fo:region-body column-count=\"2\"/>"));
			Assert.Equal(text.Trim(), Regex.Replace(PdfTestUtil.Text(pdf, "-raw"), @"\s+", " ").Trim());
			Assert.Equal(21.65f, PdfTestUtil.WordBox(pdf, "w1")[1], 1);
		}
	}

	[Fact]
	public void FootnoteMovesBlocksKeptWithTheNextOnlyWhenThePageIsNotLeftTooEmpty()
	{
		bool before = xslfo.UserAgent.UseFootnotes;
		xslfo.UserAgent.UseFootnotes = true;
		try
		{
			string notes = "", kept = "", text = "";
			for (int i = 1; i <= 6; i++)
			{
				notes += "<fo:block>Note " + i + "</fo:block>";
			}
			for (int i = 1; i <= 4; i++)
			{
				// K1 to K4 each keep with the next, so they are chained to the paragraph that
				// follows.
				kept += "<fo:block keep-with-next.within-page=\"always\" space-after=\"5.6pt\">K" + i + "</fo:block>";
			}
			for (int i = 1; i <= 12; i++)
			{
				text += " word" + i + " lorem ipsum dolor sit amet";
			}
			string flow = "<fo:block>Intro<fo:footnote><fo:inline>*</fo:inline><fo:footnote-body>" + notes + "</fo:footnote-body></fo:footnote></fo:block>"
				+ kept + "<fo:block>" + text + "</fo:block>";
			// The six-line footnote takes room at the foot of page 1 that the keep chain and the
			// paragraph would otherwise use.
			byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow, Square));
			// moving K1 to K4 with the paragraph would leave most of the first page empty
			string page1 = PageText(pdf, 1);
			Assert.Contains("K4", page1);
			Assert.Contains("word1 ", page1);
			Assert.Contains("Note 6", page1);
		}
		finally
		{
			xslfo.UserAgent.UseFootnotes = before;
		}
	}

	[Fact]
	public void DeclarationsAndColorProfilePassWithoutOutput()
	{
		string fo = PdfTestUtil.Doc("<fo:block>only text</fo:block>").Replace("</fo:layout-master-set>",
			"</fo:layout-master-set><fo:declarations><fo:color-profile src=\"url(x.icc)\" color-profile-name=\"p\"/></fo:declarations>");
		// CaptureLog returns what was logged while the action ran. The render and the text check
		// happen inside it, so the log covers this render.
		string log = PdfTestUtil.CaptureLog(() => Assert.Equal("only text", PdfTestUtil.Text(PdfTestUtil.Render(fo), "").Trim()));
		// The absence of the 'not a supported' message shows that fo:declarations and
		// fo:color-profile were accepted, not reported.
		Assert.DoesNotContain("not a supported", log);
	}
}
