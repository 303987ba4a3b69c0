/*
 * Checks the PDF output for extension elements and index markup. Each test renders a small FO
 * document and inspects the result in two ways: regex searches over the raw bytes read as Latin-1,
 * and the output of external PDF tools run through PdfTestUtil. Doc places extension elements
 * before the layout master set and declares their prefix on fo:root. Outline and Number pull an
 * outline item's dictionary and object number out of the raw file, so a child's /Parent link can
 * be compared with its parent. Several tests render twice to contrast a setting with its absence.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Issue 12: the extension elements (bookmark, security, properties, document-base-url, mask, pdfx,
/// version, custom, custom-counter, custom-counter-max) and the index elements.
/// </summary>
public class ExtensionTests
{
	/// <summary>the prefix FoTreeHandler registers the extension elements under</summary>
	private const string Ns = " xmlns:ibex=\"urn:extensions\"";

	/// <summary>a 2x2 RGB PNG: red on the diagonal, white elsewhere</summary>
	private const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAIAAAD91JpzAAAAEklEQVR42mP4z8Dw//9/EAayADnUB/mbRCuEAAAAAElFTkSuQmCC";

	/// <summary>A document with extension elements at the top of fo:root and the given flow.</summary>
	private static string Doc(string top, string flow)
	{
		// Replace changes every occurrence; if PdfTestUtil.Doc's text lacked either marker, it
		// would pass through unchanged and the top elements or the namespace declaration would be
		// missing.
		return PdfTestUtil.Doc(flow).Replace("<fo:layout-master-set>", top + "<fo:layout-master-set>").Replace("<fo:root ", "<fo:root" + Ns + " ");
	}

	/// <summary>The dictionary of the object whose /Title is the given one.</summary>
	private static string Outline(string raw, string title)
	{
		// The title goes into the pattern unescaped, so titles here are plain words. The lazy
		// group with Singleline captures up to the first '>>' that is followed by endobj, which is
		// the rest of that object's dictionary. With no match it returns an empty string, and the
		// Contains checks then fail.
		return Regex.Match(raw, @"\d+ 0 obj\s*<<\s*/Title \(" + title + @"\)(.*?)>>\s*endobj", RegexOptions.Singleline).Groups[1].Value;
	}

	/// <summary>
	/// int.Parse throws when no object has this title, because the group is then empty.
	/// </summary>
	private static int Number(string raw, string title)
	{
		return int.Parse(Regex.Match(raw, @"(\d+) 0 obj\s*<<\s*/Title \(" + title + @"\)").Groups[1].Value);
	}

	[Fact]
	public void BookmarksBecomeATwoLevelOutlineWithDestinationsOpenStateColourAndStyle()
	{
		// Chapter holds Section and Closed, and Closed holds Leaf, so the outline has two levels
		// under the top item. Because s1 breaks to a new page, the destinations lie on different
		// pages.
		byte[] pdf = PdfTestUtil.Render(Doc("",
			"<ibex:bookmark title=\"Chapter\" internal-destination=\"c1\" open=\"true\" color=\"red\" font-weight=\"bold\">"
			+ "<ibex:bookmark title=\"Section\" internal-destination=\"s1\" font-style=\"italic\"/><ibex:bookmark title=\"Closed\" internal-destination=\"s2\"><ibex:bookmark title=\"Leaf\" internal-destination=\"s2\"/></ibex:bookmark></ibex:bookmark>"
			+ "<fo:block id=\"c1\">one</fo:block><fo:block id=\"s1\" break-before=\"page\">two</fo:block><fo:block id=\"s2\">three</fo:block>"));
		string raw = PdfTestUtil.Latin1(pdf);
		string chapter = Outline(raw, "Chapter");
		string section = Outline(raw, "Section");
		Assert.Matches(@"/Outlines \d+ 0 R", raw);
		Assert.Contains("/Dest (c1)", chapter);
		// /F holds the style flags: 2 is bold here, and Section's italic gives 1. /C [1 0 0] is
		// red as RGB components from 0 to 1.
		Assert.Contains("/F 2", chapter);
		Assert.Contains("/C [1 0 0]", chapter);
		// open with two children: a positive count
		Assert.Contains("/Count 2", chapter);
		Assert.Contains("/Parent " + Number(raw, "Chapter") + " 0 R", section);
		Assert.Contains("/Dest (s1)", section);
		Assert.Contains("/F 1", section);
		// Closed has no open attribute, so its count is negative: minus its one child.
		Assert.Contains("/Count -1", Outline(raw, "Closed"));
		Assert.Contains("/Parent " + Number(raw, "Closed") + " 0 R", Outline(raw, "Leaf"));
	}

	[Fact]
	public void SecurityEncryptsThePdfSoOnlyItsPasswordsOpenItAndReadersKnowTheDeniedRights()
	{
		// The title is set as well, so the test can show that the information dictionary is
		// encrypted along with the pages.
		byte[] pdf = PdfTestUtil.Render(Doc("<ibex:security user-password=\"secret\" owner-password=\"boss\" deny-print=\"true\" deny-extract=\"true\"/>"
			+ "<ibex:properties title=\"Hidden title\"/>", "<fo:block>secret words</fo:block>"));
		string raw = PdfTestUtil.Latin1(pdf);
		// This is the standard security handler with 128-bit RC4, the algorithm pdfinfo reports
		// below.
		Assert.Matches(@"/Encrypt << /Filter /Standard /V 2 /R 3 /Length 128 ", raw);
		// The title is stored encrypted, so its plain text must not appear anywhere in the bytes.
		Assert.DoesNotContain("Hidden title", raw);
		// The file cannot be opened without a password, and a wrong user password fails the same
		// way.
		Assert.Contains("Incorrect password", PdfTestUtil.Info(pdf));
		Assert.Contains("Incorrect password", PdfTestUtil.Run("pdfinfo", "-upw wrong {0}", pdf));
		string info = PdfTestUtil.Run("pdfinfo", "-upw secret {0}", pdf);
		Assert.Contains("Hidden title", info);
		// Change and addNotes stay allowed because only print and extract were denied.
		Assert.Contains("print:no copy:no change:yes addNotes:yes algorithm:RC4", info);
		// The owner password opens the file as well.
		Assert.Contains("Hidden title", PdfTestUtil.Run("pdfinfo", "-opw boss {0}", pdf));
		Assert.Contains("secret words", PdfTestUtil.Run("pdftotext", "-upw secret {0} -", pdf));

		// permissions alone: no password to open, the rights still denied
		byte[] open = PdfTestUtil.Render(Doc("<ibex:security deny-modify=\"true\"/>", "<fo:block>open words</fo:block>"));
		// Deny-modify alone also turns off addNotes, while print and copy stay allowed and the
		// text still extracts.
		string openInfo = PdfTestUtil.Info(open);
		Assert.Contains("print:yes copy:yes change:no addNotes:no", openInfo);
		Assert.Contains("open words", PdfTestUtil.Text(open));
	}

	[Fact]
	public void PropertiesSetThePageModeAndTheDocumentInformation()
	{
		byte[] pdf = PdfTestUtil.Render(Doc("<ibex:properties title=\"T\" author=\"A\" subject=\"S\" keywords=\"K1 K2\" creator=\"C\" page-mode=\"fullscreen\"/>",
			"<fo:block>x</fo:block>"));
		string info = PdfTestUtil.Info(pdf);
		// Each info line ends in a newline, so the value must be exactly the given letter with
		// nothing after it.
		Assert.Matches(@"Title:\s+T\n", info);
		Assert.Matches(@"Author:\s+A\n", info);
		Assert.Matches(@"Subject:\s+S\n", info);
		Assert.Matches(@"Keywords:\s+K1 K2\n", info);
		Assert.Matches(@"Creator:\s+C\n", info);
		// The fullscreen value is written as the PDF name /FullScreen, and thumbs as /UseThumbs.
		Assert.Contains("/PageMode /FullScreen", PdfTestUtil.Latin1(pdf));
		Assert.Contains("/PageMode /UseThumbs", PdfTestUtil.Latin1(PdfTestUtil.Render(Doc("<ibex:properties page-mode=\"thumbs\"/>", "<fo:block>x</fo:block>"))));
		// bookmarks mode only with an outline
		Assert.DoesNotContain("/PageMode", PdfTestUtil.Latin1(PdfTestUtil.Render(Doc("<ibex:properties page-mode=\"bookmarks\"/>", "<fo:block>x</fo:block>"))));
		// With a bookmark present, the same bookmarks mode is written as /UseOutlines.
		Assert.Contains("/PageMode /UseOutlines", PdfTestUtil.Latin1(PdfTestUtil.Render(Doc("<ibex:properties page-mode=\"bookmarks\"/>",
			"<ibex:bookmark title=\"B\" internal-destination=\"b\"/><fo:block id=\"b\">x</fo:block>"))));
	}

	[Fact]
	public void DocumentBaseUrlResolvesRelativeImagesAndMaskKeysOutAColour()
	{
		// A fresh folder per run, so k.png can be found only through the base URL.
		string dir = Path.Combine(Path.GetTempPath(), "exttests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		try
		{
			File.WriteAllBytes(Path.Combine(dir, "k.png"), Convert.FromBase64String(Png));
			string graphic = "<fo:block><fo:external-graphic src=\"k.png\"><ibex:mask color=\"white\"/></fo:external-graphic></fo:block>";
			string log = null;
			byte[] pdf = null;
			// The trailing slash makes the folder itself the base, so k.png resolves inside it
			// rather than in its parent. The render runs inside CaptureLog so its warnings are
			// collected while the closure sets pdf.
			log = PdfTestUtil.CaptureLog(() => pdf = PdfTestUtil.Render(Doc("<ibex:document-base-url src=\"url('" + dir + "/')\"/>",
				graphic + "<fo:block><fo:external-graphic src=\"k.png\"/></fo:block>")));
			Assert.DoesNotContain("cannot load image", log);
			string raw = PdfTestUtil.Latin1(pdf);
			// the masked use has its own image; the plain use of the same file keeps none
			Assert.Equal(2, Regex.Matches(raw, "/Subtype /Image").Count);
			// Only the masked use carries a colour-key /Mask. White in 8-bit RGB gives the range
			// 255 to 255 for each of the three channels.
			Assert.Single(Regex.Matches(raw, "/Mask "));
			Assert.Contains("/Mask [255 255 255 255 255 255]", raw);

			// Without document-base-url the same relative name cannot be found, and the log names
			// it.
			log = PdfTestUtil.CaptureLog(() => PdfTestUtil.Render(Doc("", graphic)));
			Assert.Contains("cannot load image 'k.png'", log);
		}
		finally
		{
			// Removes the folder and the PNG even when an assertion fails.
			Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void PdfxWritesTheOutputIntentWithItsProfileTheVersionAndTheTrimBox()
	{
		// A bare pdfx element uses the default output condition identifier checked on the next
		// line.
		string raw = PdfTestUtil.Latin1(PdfTestUtil.Render(Doc("<ibex:pdfx/>", "<fo:block>x</fo:block>")));
		Assert.Matches(@"/OutputIntents \[<<\s*/Type /OutputIntent\s*/S /GTS_PDFX\s*/OutputConditionIdentifier \(CGATS TR 001\)", raw);
		Assert.Contains("/GTS_PDFXVersion (PDF/X-3:2002)", raw);
		Assert.Contains("/Trapped /False", raw);
		// The trim box asserted here is 200 by 300 points from the origin. A render without pdfx
		// writes none.
		Assert.Contains("/TrimBox [0 0 200 300]", raw);
		Assert.DoesNotContain("/TrimBox", PdfTestUtil.Latin1(PdfTestUtil.Render(Doc("", "<fo:block>x</fo:block>"))));

		// an ICC profile header: a CMYK output profile
		byte[] icc = new byte[132];
		// Bytes 16 to 19 of an ICC header hold the data colour space signature. 'CMYK' there is
		// what makes the profile stream declare four components (/N 4) below. The other header
		// bytes stay zero.
		System.Text.Encoding.ASCII.GetBytes("CMYK").CopyTo(icc, 16);
		string file = Path.GetTempFileName();
		File.WriteAllBytes(file, icc);
		try
		{
			// raw is captured before the finally deletes the profile file, so the asserts can run
			// afterwards.
			raw = PdfTestUtil.Latin1(PdfTestUtil.Render(Doc("<ibex:pdfx src=\"" + file + "\" color-profile-name=\"FOGRA39\"/>", "<fo:block>x</fo:block>")));
		}
		finally
		{
			File.Delete(file);
		}
		Assert.Contains("/OutputConditionIdentifier (FOGRA39)", raw);
		// Follows the /DestOutputProfile reference to its object number. The stream object with
		// that number must declare four components and be Flate-compressed.
		int profile = int.Parse(Regex.Match(raw, @"/DestOutputProfile (\d+) 0 R").Groups[1].Value);
		Assert.Matches(profile + @" 0 obj\s*<<\s*/N 4\s*/Length \d+\s*/Filter /FlateDecode", raw);
	}

	[Fact]
	public void VersionIsWrittenAsTextAndCustomAsADocumentInformationEntry()
	{
		byte[] pdf = PdfTestUtil.Render(Doc("<ibex:custom name=\"Department\" value=\"Sales\"/>", "<fo:block>Version <ibex:version/>.</fo:block>"));
		// The version element expands to the same value the test reads from
		// torbera.Versioning.Version, placed between 'Version ' and the full stop.
		Assert.Contains("Version " + torbera.Versioning.Version + ".", PdfTestUtil.Text(pdf));
		// Custom entries go into the document information dictionary, which pdfinfo lists only
		// with -custom.
		Assert.Matches(@"Department:\s+Sales", PdfTestUtil.Run("pdfinfo", "-custom {0}", pdf));
	}

	[Fact]
	public void CustomCountersNumberByNameAndTheMaximumShowsTheFinalValue()
	{
		// fig appears three times: twice in the flow and once in a later indexed block.
		// Pre-increment numbers the uses 1, 2 and 3, and the max element shows 3 even at the first
		// use.
		string fig = "<fo:block>Figure <ibex:custom-counter counter-name=\"fig\" counter-pre-increment=\"true\"/> of <ibex:custom-counter-max counter-name=\"fig\"/></fo:block>";
		string text = PdfTestUtil.Text(PdfTestUtil.Render(Doc("", fig + fig
			+ "<fo:block>Table <ibex:custom-counter counter-name=\"tab\" counter-initial-value=\"10\" counter-post-increment=\"true\"/></fo:block>"
			+ "<fo:block>Table <ibex:custom-counter counter-name=\"tab\"/></fo:block>"
			+ "<fo:block break-before=\"page\" index-key=\"k\">" + fig + "</fo:block>"
			+ "<fo:block break-before=\"page\">Keys <fo:index-item ref-index-key=\"k\"/></fo:block>")));
		// tab starts at 10 and post-increments, so its first use prints 10 and then moves to 11;
		// the second use has no increment and prints 11. The block keyed k is the first page
		// break, so it is on page 2.
		Assert.Matches(@"Figure 1 of 3\s+Figure 2 of 3\s+Table 10\s+Table 11\s+Figure 3 of 3\s+Keys 2", text);
	}

	[Fact]
	public void IndexItemListsThePagesOfItsKeyMergedIntoRanges()
	{
		string text = PdfTestUtil.Text(PdfTestUtil.Render(Doc("",
			"<fo:block>one</fo:block><fo:block break-before=\"page\" index-key=\"apple\">two</fo:block>"
			+ "<fo:block break-before=\"page\">three <fo:inline index-key=\"pear\">pear</fo:inline></fo:block>"
			+ "<fo:block break-before=\"page\">four <fo:begin-index-range id=\"r\" index-key=\"apple\"/>apple</fo:block>"
			+ "<fo:block break-before=\"page\">five</fo:block><fo:block break-before=\"page\">six <fo:end-index-range ref-id=\"r\"/></fo:block>"
			+ "<fo:block break-before=\"page\">Apple <fo:index-item ref-index-key=\"apple\"/></fo:block>"
			+ "<fo:block>Pear <fo:page-index>p. <fo:index-item ref-index-key=\"pear\"/></fo:page-index></fo:block>")));
		// Apple is on page 2, and the begin and end range covers pages 4 to 6. Consecutive pages
		// merge into 4-6, while page 2 stands alone because page 3 is not apple.
		Assert.Contains("Apple 2, 4-6", text);
		// The Pear block needs no break and shares page 7 with Apple. page-index puts the 'p. '
		// text before the page list.
		Assert.Contains("Pear p. 3", text);

		// a range inside a paragraph that runs over several pages: the pages its ends are written on
		string words = string.Join(" ", System.Linq.Enumerable.Repeat("word", 300));
		// The 300 words before BEGIN push it past page 1, and 300 more push END further. The text
		// is split at form feeds, one element per page.
		string[] pages = PdfTestUtil.Text(PdfTestUtil.Render(Doc("", "<fo:block>" + words + " <fo:begin-index-range id=\"q\" index-key=\"k\"/>BEGIN "
			+ words + " <fo:end-index-range ref-id=\"q\"/>END</fo:block><fo:block break-before=\"page\">K <fo:index-item ref-index-key=\"k\"/></fo:block>"))).Split('\f');
		// FindIndex is zero-based, so +1 gives the page number. A missing word gives 0, which
		// fails the begin > 1 check.
		int begin = System.Array.FindIndex(pages, p => p.Contains("BEGIN")) + 1;
		int end = System.Array.FindIndex(pages, p => p.Contains("END")) + 1;
		Assert.True(begin > 1 && end > begin);
		// Both ends appear as one merged range, for example K 2-3.
		Assert.Contains("K " + begin + "-" + end, string.Join("", pages));
	}
}
