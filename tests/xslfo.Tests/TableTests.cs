/*
 * Checks table and list layout by rendering to PDF and reading word positions, per-page text order
 * and drawing operators. The cases cover column widths and numbering, and cells that start or end
 * rows or span columns and rows. They also cover separate and collapsed borders, page breaks with
 * repeated or omitted headers and footers, retrieved table markers, breaks overriding keeps,
 * captions, nested lists and leaders. WordBox elements are read as left [0], top [1] growing
 * downward, and right [2]; content operands are thousandths of a point.
 */
using System.Text.RegularExpressions;
using Xunit;

public class TableTests
{
	/// <summary>
	/// A 300pt square page with 20pt margins: the region is 260pt wide, from x 20 to 280.
	/// </summary>
	const string Page = "page-width=\"300pt\" page-height=\"300pt\" margin=\"20pt\"";

	static byte[] Render(string flow, string page = Page)
	{
		return PdfTestUtil.Render(PdfTestUtil.Doc(flow, page));
	}

	/// <summary>
	/// The text goes inside a single block, so a caller can pass
	/// "F1&lt;/fo:block&gt;&lt;fo:block&gt;F2" to give a cell several blocks.
	/// </summary>
	static string Cell(string text, string attributes = "")
	{
		return "<fo:table-cell " + attributes + "><fo:block>" + text + "</fo:block></fo:table-cell>";
	}

	static string Row(params string[] cells)
	{
		return "<fo:table-row>" + string.Concat(cells) + "</fo:table-row>";
	}

	/// <summary>
	/// \b keeps "row1" from counting inside "row10", since no word boundary lies between two word
	/// characters.
	/// </summary>
	static int Count(string text, string word)
	{
		return Regex.Matches(text, "\\b" + word + "\\b").Count;
	}

	[Fact]
	public void CellsStandInTheColumnsOfFixedProportionalRepeatedAndNumberedColumns()
	{
		// 260pt: 40 + 40 (repeated), then 180 shared 1:2 by the proportional columns given out of order
		byte[] pdf = Render("<fo:table table-layout=\"fixed\" width=\"260pt\">"
			+ "<fo:table-column column-width=\"40pt\" number-columns-repeated=\"2\"/>"
			+ "<fo:table-column column-number=\"4\" column-width=\"proportional-column-width(2)\"/>"
			+ "<fo:table-column column-number=\"3\" column-width=\"proportional-column-width(1)\"/>"
			+ "<fo:table-header>" + Row(Cell("HA"), Cell("HB"), Cell("HC"), Cell("HD")) + "</fo:table-header>"
			+ "<fo:table-footer>" + Row(Cell("FA"), Cell("FB"), Cell("FC"), Cell("FD")) + "</fo:table-footer>"
			+ "<fo:table-body>" + Row(Cell("BA"), Cell("BB"), Cell("BC"), Cell("BD")) + "</fo:table-body></fo:table>");
		// Column starts: 20, 20 + 40 = 60, 60 + 40 = 100, then 100 + 60 = 160, since 180 split 1:2
		// gives column 3 60pt and column 4 120pt.
		Assert.Equal(20f, PdfTestUtil.WordBox(pdf, "BA")[0], 1);
		Assert.Equal(60f, PdfTestUtil.WordBox(pdf, "BB")[0], 1);
		Assert.Equal(100f, PdfTestUtil.WordBox(pdf, "BC")[0], 1);
		Assert.Equal(160f, PdfTestUtil.WordBox(pdf, "BD")[0], 1);
		// header above the body, footer below, each in the same columns
		Assert.Equal(160f, PdfTestUtil.WordBox(pdf, "FD")[0], 1);
		Assert.True(PdfTestUtil.WordBox(pdf, "HA")[1] < PdfTestUtil.WordBox(pdf, "BA")[1]);
		Assert.True(PdfTestUtil.WordBox(pdf, "BA")[1] < PdfTestUtil.WordBox(pdf, "FA")[1]);
	}

	[Fact]
	public void CellsWithoutRowsStartAndEndRowsAndSpanColumnsAndRows()
	{
		byte[] pdf = Render("<fo:table table-layout=\"fixed\" width=\"240pt\">"
			+ "<fo:table-column column-width=\"60pt\" number-columns-repeated=\"4\"/><fo:table-body>"
			+ Cell("R1", "starts-row=\"true\" number-rows-spanned=\"2\" display-align=\"center\"")
			+ Cell("S12", "number-columns-spanned=\"2\"")
			+ "<fo:table-cell ends-row=\"true\" padding=\"5pt\" background-color=\"#0000ff\"><fo:block>E1</fo:block><fo:block>E1b</fo:block><fo:block>E1c</fo:block></fo:table-cell>"
			+ Cell("X2", "starts-row=\"true\" column-number=\"2\"") + Cell("Y2") + Cell("Z2", "display-align=\"after\" height=\"40pt\"")
			+ "</fo:table-body></fo:table>");
		float[] r1 = PdfTestUtil.WordBox(pdf, "R1"), s12 = PdfTestUtil.WordBox(pdf, "S12"), e1 = PdfTestUtil.WordBox(pdf, "E1");
		float[] x2 = PdfTestUtil.WordBox(pdf, "X2"), y2 = PdfTestUtil.WordBox(pdf, "Y2"), z2 = PdfTestUtil.WordBox(pdf, "Z2");
		// The columns start at 20, 80, 140 and 200; S12 begins in column 2 and covers columns 2
		// and 3.
		Assert.Equal(80f, s12[0], 1);
		// padding moves the text of the last cell in from its column's start (200pt)
		Assert.Equal(205f, e1[0], 1);
		// E1's text sits 5pt lower than S12's because of the cell's 5pt top padding.
		Assert.Equal(e1[1] - 5, s12[1], 1);
		// the second row starts after the cell with three lines; R1 spans both rows and stands centred
		Assert.Equal(80f, x2[0], 1);
		// X2's column-number 2 leaves column 1 to R1, which spans into this row, so X2, Y2 and Z2
		// fill columns 2 to 4.
		Assert.Equal(140f, y2[0], 1);
		Assert.Equal(200f, z2[0], 1);
		Assert.True(x2[1] > PdfTestUtil.WordBox(pdf, "E1c")[1]);
		// R1, centred over both rows, stands between the first row's text and the second's.
		Assert.True(r1[1] > s12[1] && r1[1] < x2[1]);
		// display-align after puts Z2 at the bottom of its 40pt cell
		Assert.True(z2[1] > x2[1] + 25);
		// E1's cell background is drawn in blue.
		Assert.Contains("0 0 1 rg", PdfTestUtil.Content(pdf));
	}

	[Fact]
	public void SeparateBordersKeepTheSeparationBetweenRowsAndColumnsCollapsedOnesResolveColumnBorders()
	{
		string rows = "<fo:table-column column-width=\"50pt\"/><fo:table-column column-width=\"50pt\" border-left=\"3pt solid blue\"/><fo:table-body>"
			+ Row(Cell("A1", "border=\"1pt solid red\""), Cell("B1", "border=\"1pt solid red\""))
			+ Row(Cell("A2", "border=\"1pt solid red\""), Cell("B2", "border=\"1pt solid red\"")) + "</fo:table-body></fo:table>";
		byte[] separate = Render("<fo:table table-layout=\"fixed\" width=\"200pt\" border-collapse=\"separate\" border-separation=\"10pt\">" + rows);
		byte[] collapse = Render("<fo:table table-layout=\"fixed\" width=\"200pt\" border-collapse=\"collapse\">" + rows);
		float sepRow = PdfTestUtil.WordBox(separate, "A2")[1] - PdfTestUtil.WordBox(separate, "A1")[1];
		float colRow = PdfTestUtil.WordBox(collapse, "A2")[1] - PdfTestUtil.WordBox(collapse, "A1")[1];
		float sepCol = PdfTestUtil.WordBox(separate, "B1")[0] - PdfTestUtil.WordBox(separate, "A1")[0];
		float colCol = PdfTestUtil.WordBox(collapse, "B1")[0] - PdfTestUtil.WordBox(collapse, "A1")[0];
		// separate: each cell keeps both its borders and 10pt lies between them; collapsed: one border
		Assert.Equal(colRow + 11, sepRow, 1);
		// Across columns: the 50pt column plus the 10pt separation.
		Assert.Equal(60f, sepCol, 1);
		Assert.True(colCol < 51);
		// A1 starts at the 20pt region start, plus the 10pt separation, plus its 1pt left border:
		// 31.
		Assert.Equal(31f, PdfTestUtil.WordBox(separate, "A1")[0], 1);
		// a column border takes part in the collapsed resolution only: 3pt wide, drawn between the columns
		string pattern = "0 0 1 rg 67000 \\d+ 3000 \\d+ re f";
		// In the collapsed table the blue column border is drawn 3pt (3000) wide.
		Assert.Matches(pattern, PdfTestUtil.Content(collapse));
		// In the separate table the column border is not drawn at all.
		Assert.DoesNotContain("0 0 1 rg", PdfTestUtil.Content(separate));
	}

	[Fact]
	public void LongTableBreaksBetweenRowsAndRepeatsHeaderAndFooterUnlessOmitted()
	{
		string body = "";
		for (int i = 1; i <= 30; i++)
		{
			body += Row(Cell("row" + i));
		}
		// Thirty one-line rows overflow the 260pt region, so the table continues on later pages.
		string table = "<fo:table-column column-width=\"100pt\"/><fo:table-header>" + Row(Cell("HEAD")) + "</fo:table-header>"
			+ "<fo:table-footer>" + Row(Cell("FOOT")) + "</fo:table-footer><fo:table-body>" + body + "</fo:table-body></fo:table>";
		byte[] pdf = Render("<fo:table>" + table);
		string text = PdfTestUtil.Text(pdf);
		// The text ends with a form feed after the last page, so the split gives one more piece
		// than there are pages.
		int pages = text.Split('\f').Length - 1;
		Assert.True(pages >= 2);
		Assert.Equal(pages, Count(text, "HEAD"));
		Assert.Equal(pages, Count(text, "FOOT"));
		// every row once, in order, none cut
		for (int i = 1; i <= 30; i++)
		{
			Assert.Equal(1, Count(text, "row" + i));
		}
		// Page 2 starts with the repeated header followed directly by a row.
		Assert.Matches("HEAD\\s+row\\d+", text.Split('\f')[1]);
		// With both omit flags, HEAD shows only on the first page and FOOT only on the last; the
		// page count is taken to be the same as before.
		string omitted = PdfTestUtil.Text(Render("<fo:table table-omit-header-at-break=\"true\" table-omit-footer-at-break=\"true\">" + table));
		Assert.Equal(1, Count(omitted, "HEAD"));
		Assert.Equal(1, Count(omitted, "FOOT"));
		Assert.Contains("HEAD", omitted.Split('\f')[0]);
		Assert.Contains("FOOT", omitted.Split('\f')[pages - 1]);
	}

	[Fact]
	public void RetrieveTableMarkerBringsTheMarkersOfTheRowsIntoHeaderAndFooter()
	{
		string body = "";
		for (int i = 1; i <= 20; i++)
		{
			// Each row carries a marker of class "other" and a marker of class "c" whose one-row
			// table holds m and the row number; only class "c" is retrieved.
			body += Row("<fo:table-cell><fo:marker marker-class-name=\"other\">" + Row(Cell("other")) + "</fo:marker><fo:marker marker-class-name=\"c\">"
				+ Row(Cell("m" + i)) + "</fo:marker><fo:block>row" + i + "</fo:block></fo:table-cell>");
		}
		// The 200pt page with 20pt margins leaves 160pt, so twenty rows run over more than two
		// pages.
		byte[] pdf = Render("<fo:table><fo:table-column column-width=\"100pt\"/><fo:table-header>" + Row(Cell("HEAD"))
			+ "<fo:retrieve-table-marker retrieve-class-name=\"c\" retrieve-position-within-table=\"first-starting-within-table\" retrieve-boundary-within-table=\"page\"/>"
			+ "<fo:retrieve-table-marker retrieve-class-name=\"c\" retrieve-position-within-table=\"last-ending-within-table\"/></fo:table-header>"
			+ "<fo:table-footer><fo:retrieve-table-marker retrieve-class-name=\"c\" retrieve-position-within-table=\"last-ending-within-table\"/></fo:table-footer>"
			+ "<fo:table-body>" + body + "</fo:table-body></fo:table>", "page-width=\"300pt\" page-height=\"200pt\" margin=\"20pt\"");
		string[] pages = PdfTestUtil.Text(pdf).Split('\f');
		Assert.True(pages.Length > 2);
		// header: the first row of this page, then the last row of the page before (none on page 1);
		// footer: the last row of this page
		int first = 1;
		// The loop covers each page except the empty piece after the last form feed.
		for (int p = 0; p < pages.Length - 1; p++)
		{
			// A page ends with its last row, followed by the footer's marker for that same row.
			int last = int.Parse(Regex.Match(pages[p], "row(\\d+)\\s+m\\d+\\s*$").Groups[1].Value);
			// Page 1 has no previous page, so its header carries only its first row's marker.
			string previous = p == 0 ? "" : "m" + (first - 1) + "\\s+";
			// Header order: HEAD, the marker of this page's first row, the marker of the previous
			// page's last row, then the first row itself.
			Assert.Matches("^\\s*HEAD\\s+m" + first + "\\s+" + previous + "row" + first + "\\s", pages[p]);
			Assert.Matches("row" + last + "\\s+m" + last + "\\s*$", pages[p]);
			// Each page starts with the row after the previous page's last, so after the loop
			// first must be 21, one past row 20.
			first = last + 1;
		}
		Assert.Equal(21, first);
		Assert.DoesNotContain("other", string.Join("", pages));
	}

	[Fact]
	public void TableBreaksWhenAllItsBodiesOrAllRemainingKeptRowsFit()
	{
		string body = "";
		for (int i = 1; i <= 12; i++)
		{
			body += Row(Cell("r" + i));
		}
		// the bodies fit without the footer, which is left out at the break: the last body stays whole,
		// its background behind all four of its rows
		byte[] pdf = Render("<fo:table table-omit-footer-at-break=\"true\"><fo:table-column column-width=\"100pt\"/><fo:table-footer>"
			+ Row(Cell("F1</fo:block><fo:block>F2</fo:block><fo:block>F3")) + "</fo:table-footer><fo:table-body>" + body + "</fo:table-body>"
			+ "<fo:table-body background-color=\"#ff0000\">" + Row(Cell("b1")) + Row(Cell("b2")) + Row(Cell("b3")) + Row(Cell("b4"))
			+ "</fo:table-body></fo:table><fo:block>AFTER</fo:block>");
		// All sixteen rows stay on the first page, ending with the four rows of the second body.
		Assert.Matches("r12\\s+b1\\s+b2\\s+b3\\s+b4\\s", PdfTestUtil.Text(pdf));
		// One red rectangle, starting at x 20 and as wide as the 260pt region, lies behind the
		// second body.
		Assert.Matches("1 0 0 rg 20000 \\d+ 260000 57600 re f", PdfTestUtil.Content(pdf));
		// a break inside a kept row makes the body split while all its rows fit and are held back
		string keep = "<fo:table-row keep-with-next.within-page=\"always\">";
		string text = PdfTestUtil.Text(Render("<fo:block>BEFORE</fo:block><fo:table><fo:table-column column-width=\"100pt\"/><fo:table-body>"
			+ keep + "<fo:table-cell><fo:block>x1</fo:block><fo:block break-before=\"page\">y1</fo:block></fo:table-cell></fo:table-row>"
			+ keep + Cell("x2") + "</fo:table-row></fo:table-body></fo:table><fo:block>AFTER</fo:block>"));
		// The break inside x1's cell moves y1 to a new page; the kept row x2 follows it, and AFTER
		// comes after the table.
		Assert.Matches("BEFORE\\s+x1\\s+(.|\\s)*y1\\s+x2\\s+AFTER", text);
	}

	[Fact]
	public void CellsSpanningRowsSplitAtThePageEndEachInItsOwnSpace()
	{
		string a = "", b = "";
		for (int i = 1; i <= 25; i++)
		{
			a += "<fo:block>a" + i + "</fo:block>";
			b += "<fo:block>b" + i + "</fo:block>";
		}
		// Three 80pt columns; the first two cells span both rows and hold 25 lines each, more than
		// one page.
		string text = PdfTestUtil.Text(Render("<fo:table table-layout=\"fixed\" width=\"240pt\"><fo:table-column column-width=\"80pt\" number-columns-repeated=\"3\"/><fo:table-body>"
			+ "<fo:table-row><fo:table-cell number-rows-spanned=\"2\">" + a + "</fo:table-cell><fo:table-cell number-rows-spanned=\"2\">" + b + "</fo:table-cell>"
			+ Cell("c1") + "</fo:table-row>" + Row(Cell("c2", "column-number=\"3\"")) + "</fo:table-body></fo:table>"));
		string[] pages = text.Split('\f');
		// both spanning cells break after the same line; none runs past the page end
		Assert.Matches("a18\\s+b18\\s*$", pages[0]);
		Assert.Matches("^\\s*a19\\s+b19\\s", pages[1]);
	}

	[Fact]
	public void FooterLeftOutAtTheBreakEndsTheTableAndPageBreaksOverrideKeptRows()
	{
		string body = "";
		for (int i = 1; i <= 16; i++)
		{
			body += Row(Cell("r" + i));
		}
		// every row fits, the footer left out at the break does not: it follows on the next page, once
		string[] pages = PdfTestUtil.Text(Render("<fo:table table-omit-footer-at-break=\"true\"><fo:table-column column-width=\"100pt\"/><fo:table-footer>"
			+ Row(Cell("F1</fo:block><fo:block>F2</fo:block><fo:block>F3")) + "</fo:table-footer><fo:table-body>" + body
			+ "</fo:table-body></fo:table><fo:block>AFTER</fo:block>")).Split('\f');
		// Page 1 ends with r16; page 2 holds only the three footer lines and AFTER.
		Assert.Matches("r16\\s*$", pages[0]);
		Assert.Matches("^\\s*F1\\s+F2\\s+F3\\s+AFTER\\s*$", pages[1]);
		// page breaks inside, after and before rows kept with the next one override the keeps
		string keep = "<fo:table-row keep-with-next=\"always\"", table = "</fo:block><fo:table><fo:table-column column-width=\"100pt\"/><fo:table-body>";
		// Three tables: a page break inside kept row x1, break-after on kept row a1, and
		// break-before on the row after kept row b1.
		pages = PdfTestUtil.Text(Render("<fo:block>P1" + table + keep + "><fo:table-cell><fo:block>x1</fo:block><fo:block break-before=\"page\">y1</fo:block>"
			+ "</fo:table-cell></fo:table-row>" + keep + ">" + Cell("x2") + "</fo:table-row>" + Row(Cell("x3")) + "</fo:table-body></fo:table>"
			+ "<fo:block>P2" + table + keep + " break-after=\"page\">" + Cell("a1") + "</fo:table-row>" + Row(Cell("a2")) + "</fo:table-body></fo:table>"
			+ "<fo:block>P3" + table + keep + ">" + Cell("b1") + "</fo:table-row><fo:table-row break-before=\"page\">" + Cell("b2")
			+ "</fo:table-row></fo:table-body></fo:table>")).Split('\f');
		// Each break wins over keep-with-next: page 1 ends after x1, page 2 after a1, page 3 after
		// b1, and b2 stands alone on page 4.
		Assert.Matches("^\\s*P1\\s+x1\\s*$", pages[0]);
		Assert.Matches("^\\s*y1\\s+x2\\s+x3\\s+P2\\s+a1\\s*$", pages[1]);
		Assert.Matches("^\\s*a2\\s+P3\\s+b1\\s*$", pages[2]);
		Assert.Matches("^\\s*b2\\s*$", pages[3]);
	}

	[Fact]
	public void HeaderAndFooterCellsOfSeveralBlocksStandWholeOnEveryPage()
	{
		string body = "";
		for (int i = 1; i <= 40; i++)
		{
			body += Row(Cell("row" + i));
		}
		// Forty rows between a three-block header and a three-block footer take more than three
		// pages.
		string text = PdfTestUtil.Text(Render("<fo:table><fo:table-column column-width=\"100pt\"/><fo:table-header>"
			+ Row(Cell("H1</fo:block><fo:block>H2</fo:block><fo:block>H3")) + "</fo:table-header><fo:table-footer>"
			+ Row(Cell("F1</fo:block><fo:block>F2</fo:block><fo:block>F3")) + "</fo:table-footer><fo:table-body>" + body + "</fo:table-body></fo:table>"));
		string[] pages = text.Split('\f');
		Assert.True(pages.Length > 3);
		// the room kept for the footer is its whole height, so no row runs into it
		for (int p = 0; p < pages.Length - 1; p++)
		{
			// Every page starts with H1 H2 H3 and ends with F1 F2 F3, with rows in between.
			Assert.Matches("^\\s*H1\\s+H2\\s+H3\\s+row\\d+\\s(.|\\s)*row\\d+\\s+F1\\s+F2\\s+F3\\s*$", pages[p]);
		}
		// Every row appears exactly once, so no row is repeated or lost at a break.
		for (int i = 1; i <= 40; i++)
		{
			Assert.Equal(1, Count(text, "row" + i));
		}
	}

	[Fact]
	public void TableCaptionStandsBeforeOrAfterTheTable()
	{
		string table = "<fo:table-caption><fo:block>CAPTION</fo:block></fo:table-caption><fo:table><fo:table-column column-width=\"100pt\"/>"
			+ "<fo:table-body>" + Row(Cell("CELL")) + "</fo:table-body></fo:table></fo:table-and-caption>";
		byte[] after = Render("<fo:table-and-caption caption-side=\"after\">" + table);
		byte[] before = Render("<fo:table-and-caption caption-side=\"before\">" + table);
		// A larger top means lower on the page: caption-side after puts the caption below the
		// cell, and before puts it above.
		Assert.True(PdfTestUtil.WordBox(after, "CAPTION")[1] > PdfTestUtil.WordBox(after, "CELL")[1]);
		Assert.True(PdfTestUtil.WordBox(before, "CAPTION")[1] < PdfTestUtil.WordBox(before, "CELL")[1]);
	}

	[Fact]
	public void ListLabelsStandLeftOfTheirBodiesAlsoInNestedLists()
	{
		byte[] pdf = Render("<fo:list-block provisional-distance-between-starts=\"50pt\" provisional-label-separation=\"10pt\">"
			+ "<fo:list-item><fo:list-item-label end-indent=\"label-end()\"><fo:block>L1</fo:block></fo:list-item-label>"
			+ "<fo:list-item-body start-indent=\"body-start()\"><fo:block>B1</fo:block>"
			+ "<fo:list-block provisional-distance-between-starts=\"30pt\"><fo:list-item><fo:list-item-label end-indent=\"label-end()\"><fo:block>N1</fo:block></fo:list-item-label>"
			+ "<fo:list-item-body start-indent=\"body-start()\"><fo:block>NB1</fo:block></fo:list-item-body></fo:list-item></fo:list-block>"
			+ "</fo:list-item-body></fo:list-item>"
			+ "<fo:list-item><fo:list-item-label end-indent=\"label-end()\"><fo:block>L2</fo:block></fo:list-item-label>"
			+ "<fo:list-item-body start-indent=\"body-start()\"><fo:block>B2</fo:block></fo:list-item-body></fo:list-item></fo:list-block>");
		float[] l1 = PdfTestUtil.WordBox(pdf, "L1"), b1 = PdfTestUtil.WordBox(pdf, "B1"), l2 = PdfTestUtil.WordBox(pdf, "L2");
		// L1 stands at the region start, 20, and B1 at body-start, 20 + 50 = 70, with both on the
		// same line.
		Assert.Equal(20f, l1[0], 1);
		Assert.Equal(70f, b1[0], 1);
		Assert.Equal(l1[1], b1[1], 1);
		// the nested list starts at the outer body-start, its body 30pt further
		Assert.Equal(70f, PdfTestUtil.WordBox(pdf, "N1")[0], 1);
		Assert.Equal(100f, PdfTestUtil.WordBox(pdf, "NB1")[0], 1);
		// The second item starts below the nested list's body.
		Assert.True(l2[1] > PdfTestUtil.WordBox(pdf, "NB1")[1]);
		Assert.Equal(70f, PdfTestUtil.WordBox(pdf, "B2")[0], 1);
	}

	[Fact]
	public void LeadersFillTheLineWithDotsRulesOrSpace()
	{
		byte[] pdf = Render("<fo:block text-align-last=\"justify\">Intro<fo:leader leader-pattern=\"dots\"/>12</fo:block>"
			+ "<fo:block text-align-last=\"justify\">Wide<fo:leader leader-pattern=\"dots\" leader-pattern-width=\"12pt\"/>34</fo:block>"
			+ "<fo:block>S<fo:leader leader-pattern=\"space\" leader-length=\"100pt\"/>E</fo:block>"
			+ "<fo:block><fo:leader leader-pattern=\"rule\" rule-thickness=\"2pt\" leader-length=\"100pt\"/></fo:block>"
			+ "<fo:block><fo:leader leader-pattern=\"rule\" rule-style=\"double\" rule-thickness=\"3pt\" leader-length=\"100pt\"/></fo:block>"
			+ "<fo:block><fo:leader leader-pattern=\"rule\" rule-style=\"dashed\" leader-length=\"100pt\"/></fo:block>"
			+ "<fo:block><fo:leader leader-pattern=\"rule\" rule-style=\"dotted\" leader-length=\"100pt\"/></fo:block>"
			+ "<fo:block>U<fo:leader leader-pattern=\"use-content\" leader-length=\"50pt\"><fo:inline>*</fo:inline></fo:leader>V</fo:block>");
		string text = PdfTestUtil.Text(pdf);
		// table-of-contents line: the dots reach from the title to the number at the right edge
		Assert.Equal(280f, PdfTestUtil.WordBox(pdf, "12")[2], 1);
		Assert.Matches("Intro \\.{30,} 12", text);
		// With a 12pt pattern width each dot stands in a 12pt cell, so no two dots touch in the
		// extracted text.
		Assert.Matches("Wide ?(\\. ?){10,}\\s*34", text);
		Assert.DoesNotMatch("Wide.*\\.\\.", text);
		// A 100pt space leader leaves exactly that gap between S and E.
		Assert.Equal(PdfTestUtil.WordBox(pdf, "S")[2] + 100, PdfTestUtil.WordBox(pdf, "E")[0], 1);
		// use-content is drawn as dots, without its content
		Assert.Matches("U \\.{10,} V", text);
		Assert.DoesNotContain("*", text);
		string content = PdfTestUtil.Content(pdf);
		// solid: one 100pt stroke 2pt thick; double: two strokes a third as thick; dashed: 4pt dashes
		Assert.Matches("20000 (\\d+) m 120000 \\1 l 2000 w S", content);
		// For the 3pt double rule each stroke is 1000, a third of 3pt.
		Assert.Matches("20000 (\\d+) m 120000 \\1 l 1000 w S 20000 \\d+ m 120000 \\d+ l S", content);
		// Dashes run 20 to 24 and 28 to 32: 4pt dashes with 4pt gaps.
		Assert.Matches("20000 (\\d+) m 24000 \\1 l (1000 w )?S 28000 \\1 m 32000 \\1 l S", content);
		// dotted: dots as long as the rule is thick
		Assert.Matches("20000 (\\d+) m 21000 \\1 l (1000 w )?S 22000 \\1 m 23000 \\1 l S", content);
	}
}
