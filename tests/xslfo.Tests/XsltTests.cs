/*
 * Tests that FODocument.generate runs an XSLT step before rendering a PDF. The tests check that
 * parameters reach xsl:param, that the output stream is closed or left open on request, and that
 * relative references resolve against the right base. Imports and includes follow the stylesheet
 * base, while document() and external-graphic follow the XML base. They also check that resolved
 * files are released afterwards and that malformed input is logged without output. Each file-based
 * test writes a fresh temporary folder with WriteFiles, verifies the PDF with AssertResolved, then
 * deletes the folder.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using xslfo;
using Xunit;

public class XsltTests
{
	/// <summary>
	/// Every call returns a new stream at position 0, so each generate call reads its input from
	/// the start.
	/// </summary>
	static MemoryStream S(string s)
	{
		return new MemoryStream(Encoding.UTF8.GetBytes(s));
	}

	/// <summary>A stylesheet whose root template writes PdfTestUtil.Doc(flow).</summary>
	static string Xsl(string top, string flow)
	{
		// The top text lands before the root template, where top-level elements such as xsl:param,
		// xsl:import and xsl:include must appear.
		return "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">" + top
			+ "<xsl:template match=\"/\">" + PdfTestUtil.Doc(flow) + "</xsl:template></xsl:stylesheet>";
	}

	/// <summary>
	/// The default 'nobody' is used whenever no "who" parameter is supplied. In Hello, xsl:text
	/// keeps the space between the two words.
	/// </summary>
	const string Who = "<xsl:param name=\"who\" select=\"'nobody'\"/>";
	const string Hello = "<fo:block>hello<xsl:text> </xsl:text><xsl:value-of select=\"$who\"/></fo:block>";

	[Fact]
	public void ParameterFromTheHashtableReachesItsXslParam()
	{
		MemoryStream pdf = new MemoryStream();
		Hashtable parameters = new Hashtable();
		parameters["who"] = "world";
		// The Hashtable key matches the xsl:param name, so "world" replaces the default and the
		// text reads "hello world".
		new FODocument().generate(S("<d/>"), S(Xsl(Who, Hello)), pdf, false, parameters);
		Assert.Contains("hello world", PdfTestUtil.Text(pdf.ToArray()));
	}

	[Fact]
	public void OutputStreamIsClosedOnlyWhenAsked()
	{
		MemoryStream closed = new MemoryStream();
		// The three-argument overload closes the stream, so CanWrite turns false.
		// MemoryStream.ToArray still works after closing.
		new FODocument().generate(S("<d/>"), S(Xsl(Who, Hello)), closed);
		Assert.False(closed.CanWrite);
		Assert.Contains("hello nobody", PdfTestUtil.Text(closed.ToArray()));

		MemoryStream open = new MemoryStream();
		// With false, the stream stays writable after the render.
		new FODocument().generate(S("<d/>"), S(Xsl(Who, Hello)), open, false);
		Assert.True(open.CanWrite);
		Assert.Contains("hello nobody", PdfTestUtil.Text(open.ToArray()));
	}

	/// <summary>
	/// styles/main.xsl imports and includes from styles/parts/; data/in.xml sits beside other.xml
	/// (read by document()) and pic.png (an external-graphic). Returns the folder.
	/// </summary>
	static string WriteFiles()
	{
		// The trailing slash lets the paths below be built by plain concatenation.
		string dir = Path.Combine(Path.GetTempPath(), "xslt" + Guid.NewGuid().ToString("N")) + "/";
		Directory.CreateDirectory(dir + "styles/parts");
		Directory.CreateDirectory(dir + "data");
		// Both parts declare the fo namespace because their templates emit fo:block. {0} supplies
		// both the template name and its text.
		string part = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" "
			+ "xmlns:fo=\"" + PdfTestUtil.FoNs + "\"><xsl:template name=\"{0}\"><fo:block>from the {0}</fo:block></xsl:template></xsl:stylesheet>";
		File.WriteAllText(dir + "styles/parts/imp.xsl", string.Format(part, "import"));
		File.WriteAllText(dir + "styles/parts/inc.xsl", string.Format(part, "include"));
		// xsl:import comes first because XSLT 1.0 requires imports before every other top-level
		// element.
		File.WriteAllText(dir + "styles/main.xsl", Xsl("<xsl:import href=\"parts/imp.xsl\"/><xsl:include href=\"parts/inc.xsl\"/>",
			"<xsl:call-template name=\"import\"/><xsl:call-template name=\"include\"/>"
			+ "<fo:block>other says <xsl:value-of select=\"document('other.xml')/o\"/></fo:block>"
			+ "<fo:block><fo:external-graphic src=\"pic.png\"/></fo:block>"));
		File.WriteAllText(dir + "data/in.xml", "<d/>");
		File.WriteAllText(dir + "data/other.xml", "<o>second file</o>");
		File.WriteAllBytes(dir + "data/pic.png", Convert.FromBase64String(
			"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC"));
		return dir;
	}

	static void AssertResolved(byte[] pdf)
	{
		string text = PdfTestUtil.Text(pdf);
		Assert.Contains("from the import", text);
		Assert.Contains("from the include", text);
		Assert.Contains("other says second file", text);
		Assert.Matches(@"\n\s*1\s+0\s+image\s+1\s+1\s", PdfTestUtil.Run("pdfimages", "-list {0}", pdf));
	}

	[Fact]
	public void StylesheetPartsResolveAgainstTheXslBaseAndDataAgainstTheXmlBase()
	{
		string dir = WriteFiles();
		FODocument doc = new FODocument();
		// The XML base is a folder, while the XSL base is the stylesheet file itself, whose
		// directory anchors parts/imp.xsl.
		doc.setBaseURI_XML(dir + "data/");
		doc.setBaseURI_XSL(dir + "styles/main.xsl");
		MemoryStream pdf = new MemoryStream();
		doc.generate(new MemoryStream(File.ReadAllBytes(dir + "data/in.xml")),
			new MemoryStream(File.ReadAllBytes(dir + "styles/main.xsl")), pdf, false);
		AssertResolved(pdf.ToArray());
		Directory.Delete(dir, true);
	}

	[Fact]
	public void FileStreamsGiveTheirOwnFolderAsBase()
	{
		string dir = WriteFiles();
		MemoryStream pdf = new MemoryStream();
		// No base is set here, so only the FileStreams' own paths can locate the neighbouring
		// files.
		using (FileStream xml = File.OpenRead(dir + "data/in.xml"))
		using (FileStream xsl = File.OpenRead(dir + "styles/main.xsl"))
		{
			new FODocument().generate(xml, xsl, pdf, false);
		}
		AssertResolved(pdf.ToArray());
		Directory.Delete(dir, true);
	}

	[Fact]
	public void FilesFoundThroughTheXmlAndXslBasesAreClosedAfterTheRender()
	{
		string dir = WriteFiles();
		FODocument doc = new FODocument();
		doc.setBaseURI_XML(dir + "data/");
		doc.setBaseURI_XSL(dir + "styles/main.xsl");
		MemoryStream pdf = new MemoryStream();
		doc.generate(S("<d/>"), new MemoryStream(File.ReadAllBytes(dir + "styles/main.xsl")), pdf, false);
		AssertResolved(pdf.ToArray());
		// Opening with FileShare.None throws if any handle from the render is still open.
		foreach (string file in new[] { "data/other.xml", "styles/parts/imp.xsl", "styles/parts/inc.xsl" })
		{
			File.Open(dir + file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
		}
		Directory.Delete(dir, true);
	}

	[Fact]
	public void MalformedXmlOrStylesheetIsLoggedAndNothingIsRendered()
	{
		MemoryStream badXml = new MemoryStream();
		string log = PdfTestUtil.CaptureLog(() => new FODocument().generate(S("<d>"), S(Xsl(Who, Hello)), badXml, false));
		Assert.Contains("XSLT Transformation failed", log);
		// " obj" marks a PDF object; its absence shows that nothing was written.
		Assert.DoesNotContain(" obj", PdfTestUtil.Latin1(badXml.ToArray()));

		MemoryStream badXsl = new MemoryStream();
		// The unbalanced "(" makes the XPath fail when the stylesheet is compiled.
		log = PdfTestUtil.CaptureLog(() => new FODocument().generate(S("<d/>"), S(Xsl("", "<xsl:value-of select=\"(\"/>")), badXsl, false));
		Assert.Contains("XsltCompileException", log);
		Assert.DoesNotContain(" obj", PdfTestUtil.Latin1(badXsl.ToArray()));
	}
}
