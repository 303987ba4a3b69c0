/*
 * Checks whole-document rendering: the PDF header and cross-reference table, page count and
 * per-page text, a blank page from a parity break, and which generate overload closes its output
 * stream. It also covers skipping an unknown element, line breaking by glyph widths, and the
 * escaping of PDF names. Text is read back page by page by splitting on form feeds.
 */
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using xslfo;
using Xunit;

public class RenderTests
{
	[Fact]
	public void TwoPageDocumentGivesAValidPdfWithBothPagesText()
	{
		string fo = PdfTestUtil.Doc("<fo:block>first page words</fo:block><fo:block break-before=\"page\">second page words</fo:block>");
		FODocument doc = new FODocument();
		byte[] pdf = PdfTestUtil.Render(fo, doc);

		// The xref offsets are compared as string indices, which holds only while each byte maps
		// to one char.
		string raw = PdfTestUtil.Latin1(pdf);
		Assert.StartsWith("%PDF-", raw);
		Assert.Equal(2, doc.getPageCount());
		// every xref entry points at the object it names
		int xref = int.Parse(Regex.Match(raw, @"startxref\s+(\d+)").Groups[1].Value);
		Match table = Regex.Match(raw.Substring(xref), @"^xref\s+0 (\d+)\s+");
		Assert.True(table.Success);
		MatchCollection entries = Regex.Matches(raw.Substring(xref + table.Length), @"(\d{10}) (\d{5}) ([nf])");
		// Entry 0 heads the free list, so checking starts at 1; each later entry must be in use,
		// and its offset must land on "i 0 obj".
		for (int i = 1; i < int.Parse(table.Groups[1].Value); i++)
		{
			Assert.Equal("n", entries[i].Groups[3].Value);
			Assert.StartsWith(i + " 0 obj", raw.Substring(int.Parse(entries[i].Groups[1].Value)));
		}
		string info = PdfTestUtil.Info(pdf);
		Assert.Contains("Pages:", info);
		Assert.Matches(@"Pages:\s+2", info);
		Assert.DoesNotContain("Error", info);
		string[] pages = PdfTestUtil.Text(pdf).Split('\f');
		Assert.Contains("first page words", pages[0]);
		Assert.Contains("second page words", pages[1]);
	}

	[Fact]
	public void EmptyPageHasAContentStreamThatDecodes()
	{
		// After page 1, break-before odd-page skips even page 2, which must carry no text yet
		// decode without an error.
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block>one</fo:block><fo:block break-before=\"odd-page\">three</fo:block>"));
		string text = PdfTestUtil.Text(pdf);
		Assert.DoesNotContain("Error", text);
		Assert.Equal("", text.Split('\f')[1].Trim());
	}

	/// <summary>
	/// Records Close so the test can tell whether generate closed its output.
	/// </summary>
	class WatchedStream : MemoryStream
	{
		public bool Closed;
		public override void Close() { Closed = true; base.Close(); }
	}

	[Fact]
	public void StreamOverloadClosesTheOutputOnlyWhenAsked()
	{
		byte[] fo = Encoding.UTF8.GetBytes(PdfTestUtil.Doc("<fo:block>text</fo:block>"));
		WatchedStream kept = new WatchedStream();
		// With false the stream stays open; the two-argument overload at the end closes it.
		new FODocument().generate(new MemoryStream(fo), kept, false);
		Assert.False(kept.Closed);
		Assert.StartsWith("%PDF-", PdfTestUtil.Latin1(kept.ToArray()));

		WatchedStream closed = new WatchedStream();
		new FODocument().generate(new MemoryStream(fo), closed);
		Assert.True(closed.Closed);
	}

	[Fact]
	public void UnknownElementIsSkippedWithAWarningAndTheRestRenders()
	{
		byte[] pdf = null;
		string log = PdfTestUtil.CaptureLog(() => pdf = PdfTestUtil.Render(PdfTestUtil.Doc(
			"<fo:block>before</fo:block>\n<fo:no-such-element>hidden</fo:no-such-element><fo:block>after</fo:block>")));
		// The warning must name the element and its line, 2.
		Assert.Contains("fo:no-such-element", log);
		Assert.Contains("line 2", log);
		string text = PdfTestUtil.Text(pdf);
		Assert.Contains("before", text);
		Assert.Contains("after", text);
		Assert.DoesNotContain("hidden", text);
	}

	[Fact]
	public void LinesBreakByTheFontsCharacterWidths()
	{
		// In the 100pt line (140 − 2 × 20) at 10pt, a "iiii" word is 8.88pt and a "WWWW" word
		// 37.76pt: twelve narrow words just overflow one line, while only two wide words fit per
		// line, about six lines.
		string narrow = string.Join(" ", System.Linq.Enumerable.Repeat("iiii", 12));
		string wide = string.Join(" ", System.Linq.Enumerable.Repeat("WWWW", 12));
		string text = PdfTestUtil.Text(PdfTestUtil.Render(PdfTestUtil.Doc(
			"<fo:block font-family=\"Helvetica\" font-size=\"10pt\">" + narrow + "</fo:block><fo:block font-family=\"Helvetica\" font-size=\"10pt\">" + wide + "</fo:block>",
			"page-width=\"140pt\" page-height=\"400pt\" margin=\"20pt\"")));
		string[] lines = text.Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
		int narrowLines = System.Linq.Enumerable.Count(lines, l => l.Contains("iiii"));
		int wideLines = System.Linq.Enumerable.Count(lines, l => l.Contains("WWWW"));
		// 'i' is 222/1000 em wide, 'W' 944/1000: the wide words need several times the lines
		Assert.InRange(narrowLines, 1, 2);
		Assert.InRange(wideLines, 5, 7);
	}

	[Fact]
	public void PdfNamesWithATabOrNonAsciiCharactersAreWrittenAsUtf8BytesOfTwoHexDigits()
	{
		// The custom elements go before the layout master set, with names that hold a tab and
		// non-ASCII letters.
		string fo = PdfTestUtil.Doc("<fo:block>x</fo:block>").Replace("<fo:root ", "<fo:root xmlns:ibex=\"urn:extensions\" ")
			.Replace("<fo:layout-master-set>", "<ibex:custom name=\"A&#9;B\" value=\"tab\"/><ibex:custom name=\"Ωmega\" value=\"omega\"/>"
				+ "<ibex:custom name=\"Déjà\" value=\"latin\"/><fo:layout-master-set>");
		byte[] pdf = PdfTestUtil.Render(fo);
		// The tab is written as #09; pdfinfo -custom must read all three names back as entered.
		Assert.Contains("/A#09B (tab)", PdfTestUtil.Latin1(pdf));
		string info = PdfTestUtil.Run("pdfinfo", "-custom {0}", pdf);
		Assert.Matches(@"A\tB:\s+tab", info);
		Assert.Matches(@"Ωmega:\s+omega", info);
		Assert.Matches(@"Déjà:\s+latin", info);
	}
}
