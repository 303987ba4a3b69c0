using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using xslfo;
using Xunit;

/// <summary>
/// Text in TrueType fonts: DejaVu Sans (fonts-dejavu-core, found among the system's fonts) is
/// embedded as a Type0/Identity-H subset whose text shows and copies out.
/// </summary>
public class FontTests
{
	static string Fonts(byte[] pdf)
	{
		return PdfTestUtil.Run("pdffonts", "{0}", pdf);
	}

	[Fact]
	public void TrueTypeFamilyIsEmbeddedAsSubsetThatShowsAndCopiesOut()
	{
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(
			"<fo:block font-family=\"'DejaVu Sans', serif\">Crème brûlée αβγ Привет</fo:block>"
			+ "<fo:block font-family=\"DejaVu Sans\" font-weight=\"bold\">Zürich Ωμέγα</fo:block>"));

		// both faces: Type0 over a CIDFontType2, Identity-H, embedded, subset, with a ToUnicode map
		string fonts = Fonts(pdf);
		Assert.Matches(@"[A-Z]{6}\+DejaVuSans\s+CID TrueType\s+Identity-H\s+yes\s+yes\s+yes", fonts);
		Assert.Matches(@"[A-Z]{6}\+DejaVuSans-Bold\s+CID TrueType\s+Identity-H\s+yes\s+yes\s+yes", fonts);
		string raw = PdfTestUtil.Latin1(pdf);
		Assert.Contains("/DescendantFonts", raw);
		Assert.Contains("/W [", raw);
		// the font files hold the used glyphs only (the whole files are over 700 kB)
		foreach (Match m in Regex.Matches(raw, @"/Length1 (\d+)"))
		{
			Assert.True(int.Parse(m.Groups[1].Value) < 100000, m.Value);
		}
		// the text comes back through the ToUnicode maps
		string text = PdfTestUtil.Text(pdf);
		Assert.Contains("Crème brûlée αβγ Привет", text);
		Assert.Contains("Zürich Ωμέγα", text);

		// the glyph outlines of the subsets are drawn: dark pixels on the page, no font error
		string image = Path.GetTempFileName();
		string errors = PdfTestUtil.Run("pdftoppm", "-r 30 -gray -singlefile {0} " + image, pdf);
		byte[] pixels = File.ReadAllBytes(image + ".pgm");
		File.Delete(image);
		File.Delete(image + ".pgm");
		Assert.Equal("", errors);
		Assert.True(pixels.Skip(20).Count(b => b < 128) > 20);
	}

	[Fact]
	public void LinesBreakByTheTrueTypeWidths()
	{
		// "mmmm mmmm" at 10pt is 81.1pt wide in DejaVu Sans (m 974, space 318 per 1000), 69.4pt in Helvetica
		string block = "<fo:block font-family=\"DejaVu Sans\" font-size=\"10pt\"{0}>mmmm mmmm</fo:block>";
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(string.Format(block, "") + string.Format(block, " end-indent=\"1pt\""),
			"page-width=\"121.5pt\" page-height=\"300pt\" margin=\"20pt\""));
		string[] lines = PdfTestUtil.Text(pdf).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && l != "\f").ToArray();
		Assert.Equal(new string[] { "mmmm mmmm", "mmmm", "mmmm" }, lines);
	}

	[Fact]
	public void KernPairsApplyUnlessDisabled()
	{
		string fo = PdfTestUtil.Doc("<fo:block font-family=\"DejaVu Sans\">AVATAR</fo:block>");
		string kerned = string.Join("\n", PdfTestUtil.Streams(PdfTestUtil.Render(fo)));
		string plain;
		UserAgent.DisableKerning = true;
		try
		{
			plain = string.Join("\n", PdfTestUtil.Streams(PdfTestUtil.Render(fo)));
		}
		finally
		{
			UserAgent.DisableKerning = false;
		}
		// A-V, V-A, A-T... pull together: positive TJ offsets between the glyphs
		Assert.Matches(@"\[<[0-9A-F]{4}> \d[\d.]* <[0-9A-F]{4}>", kerned);
		Assert.Matches(@"\[<([0-9A-F]{4}){6}>\] TJ", plain);
	}

	[Fact]
	public void MissingFamilyFallsBackWithAWarning()
	{
		byte[] pdf = null;
		string log = PdfTestUtil.CaptureLog(() => pdf = PdfTestUtil.Render(PdfTestUtil.Doc(
			"<fo:block font-family=\"No Such Family\">fallback</fo:block>"
			+ "<fo:block font-family=\"'Not Here', 'DejaVu Sans'\">second choice</fo:block>")));
		Assert.Contains("font family 'No Such Family' not found, using 'Helvetica'", log);
		// a family list is tried name by name: the second name is found, without a warning
		Assert.DoesNotContain("Not Here", log);
		string fonts = Fonts(pdf);
		Assert.Matches(@"\nHelvetica\s+Type 1", fonts);
		Assert.Matches(@"\+DejaVuSans\s+CID TrueType", fonts);
		Assert.Contains("fallback", PdfTestUtil.Text(pdf));

		// the fallback is UserAgent.DefaultFontFamily, which may be a TrueType family
		UserAgent.DefaultFontFamily = "DejaVu Sans";
		try
		{
			pdf = PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block font-family=\"No Such Family\">fallback</fo:block>"));
		}
		finally
		{
			UserAgent.DefaultFontFamily = "Helvetica";
		}
		Assert.Matches(@"\+DejaVuSans\s+CID TrueType", Fonts(pdf));
		Assert.DoesNotContain("Helvetica", Fonts(pdf));
	}
}
