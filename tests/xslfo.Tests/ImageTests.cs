/*
 * Tests image handling by rendering FO documents built from one-image blocks and reading the PDF
 * back. Placements are parsed from the cm/Do operators in the content streams, and image
 * properties come from pdfimages -list. Positions come from the -bbox text output or from finding
 * a colour's pixel box on page 1 rasterised at 72 dpi. Each instance makes its own temporary
 * folder and removes it in Dispose, and test PNGs are built byte by byte. URL tests use a loopback
 * HTTP server that counts served images and records paths and credentials. Tests that change
 * static UserAgent settings restore them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using xslfo;
using Xunit;

/// <summary>
/// Issue 10: fo:external-graphic (sources, sizes, cache), PNG and JPEG embedding, named images,
/// credentials for URL images, SVG in fo:instream-foreign-object, unreadable images. The images
/// are made by the tests in a temporary folder.
/// </summary>
public class ImageTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so a GUID-named folder keeps tests from sharing
	/// files.
	/// </summary>
	private readonly string dir = Path.Combine(Path.GetTempPath(), "imagetests-" + Guid.NewGuid().ToString("N"));

	public ImageTests()
	{
		Directory.CreateDirectory(dir);
	}

	public void Dispose()
	{
		Directory.Delete(dir, true);
	}

	[Fact]
	public void ExternalGraphicLoadsFilePathsUrlFormsRelativeNamesAndHttpUrls()
	{
		// Four spellings of a source: a plain path, url('path'), a name relative to the document's
		// base URI, and an HTTP URL.
		string path = Save("a.png", Png(20, 10, 2, 72, null));
		using (ImageServer server = new ImageServer(Png(20, 10, 2, 72, null), null))
		{
			FODocument doc = new FODocument();
			doc.setBaseURI_XML(dir);
			byte[] pdf = null;
			string log = PdfTestUtil.CaptureLog(() => pdf = PdfTestUtil.Render(PdfTestUtil.Doc(Graphic(path) + Graphic("url('" + path + "')")
				+ Graphic("url(a.png)") + Graphic(server.Url + "b.png")), doc));
			Assert.DoesNotContain("cannot load image", log);
			List<int[]> placed = Placements(pdf);
			Assert.Equal(4, placed.Count);
			// Sizes are in millipoints: a 20-pixel side at 72 dpi is 20pt, which is 20000.
			Assert.All(placed, p => Assert.Equal(new[] { 20000, 10000 }, new[] { p[2], p[3] }));
			// Only the HTTP source reaches the server, and it does so once.
			Assert.Equal(1, server.Requests);

			// relative to a base URI that is a URL
			FODocument web = new FODocument();
			// The trailing slash makes docs/ a folder, so c.png resolves to /docs/c.png.
			web.setBaseURI_XML(server.Url + "docs/");
			Assert.Single(Placements(PdfTestUtil.Render(PdfTestUtil.Doc(Graphic("c.png")), web)));
			Assert.Equal("/docs/c.png", server.Paths[server.Paths.Count - 1]);
		}
	}

	[Fact]
	public void ContentWidthContentHeightWidthAndHeightSizeTheImage()
	{
		// A 40 by 20 pixel PNG at 72 dpi is 40 by 20 points when unscaled.
		string path = Save("a.png", Png(40, 20, 2, 72, null));
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(Graphic(path) + Graphic(path, "content-width=\"80pt\"")
			+ Graphic(path, "content-height=\"10pt\"") + Graphic(path, "content-width=\"50%\"")
			+ Graphic(path, "content-width=\"30pt\" content-height=\"30pt\" scaling=\"non-uniform\"")
			+ Graphic(path, "width=\"100pt\" height=\"50pt\"") + "<fo:block>next</fo:block>", "page-width=\"300pt\" page-height=\"400pt\" margin=\"20pt\""));
		List<int[]> placed = Placements(pdf);
		// content-width 80pt keeps the 2:1 ratio, giving 80x40, and content-height 10pt gives
		// 20x10. 50% of the intrinsic 40pt gives 20x10, and non-uniform allows 30x30. width and
		// height size only the area, so the image stays 40x20.
		int[][] sizes = { new[] { 40, 20 }, new[] { 80, 40 }, new[] { 20, 10 }, new[] { 20, 10 }, new[] { 30, 30 }, new[] { 40, 20 } };
		Assert.Equal(sizes.Length, placed.Count);
		for (int i = 0; i < sizes.Length; i++)
		{
			Assert.Equal(new[] { sizes[i][0] * 1000, sizes[i][1] * 1000 }, new[] { placed[i][2], placed[i][3] });
		}
		// the last image's line is as tall as its height="50pt": the next block starts below it
		double imageTop = 400 - placed[5][1] / 1000.0;
		// One point of slack absorbs rounding.
		Assert.True(WordBox(pdf, "next")[1] >= imageTop + 50 - 1);
	}

	[Fact]
	public void InlineImageSitsOnTheBaselineAndTheLineMakesRoomForIt()
	{
		// A 20x40 image is taller than a text line, so the line has to grow to hold it.
		string path = Save("red.png", Png(20, 40, 2, 72, null));
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block>top</fo:block><fo:block>left <fo:external-graphic src=\"" + path
			+ "\"/> right</fo:block><fo:block>next</fo:block>"));
		int[] red = ColourBox(pdf, 255, 0, 0);
		AssertSize(red, 20, 40);
		double[] top = WordBox(pdf, "top");
		double[] left = WordBox(pdf, "left");
		double[] right = WordBox(pdf, "right");
		double[] next = WordBox(pdf, "next");
		Assert.True(red[1] >= top[3] - 1, "image overlaps the line above");
		Assert.True(next[1] >= red[3] - 1, "image overlaps the line below");
		Assert.True(red[0] > left[2] && red[2] < right[0], "image not between its words");
		// the image's bottom edge is on the baseline, between the bottom of the words and their top
		Assert.InRange(red[3], left[3] - 6, left[3]);
	}

	[Fact]
	public void PngGreyRgbPaletteAndAlphaAreEmbeddedWithTheirDpi()
	{
		// Two RGB entries, blue then red. Every pixel index of the palette image is 0, so it shows
		// blue.
		byte[] palette = { 0, 0, 255, 255, 0, 0 };
		// Colour types 0, 2, 3 and 6 at 144 dpi, no pHYs chunk, 36 dpi and 72 dpi.
		string flow = Graphic(Save("grey.png", Png(20, 10, 0, 144, null))) + Graphic(Save("rgb.png", Png(20, 10, 2, 0, null)))
			+ Graphic(Save("pal.png", Png(20, 10, 3, 36, palette))) + Graphic(Save("alpha.png", Png(20, 10, 6, 72, null)));
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow));
		// The RGBA PNG becomes an RGB image plus a grey soft mask, so four files give five rows.
		// Columns 2, 5 and 6 are type, colour space and components; columns 3, 4 and 7 are width,
		// height and bits.
		List<string[]> images = ImageList(pdf);
		Assert.Equal(new[] { "image gray 1", "image rgb 3", "image index 1", "image rgb 3", "smask gray 1" },
			images.ConvertAll(i => i[2] + " " + i[5] + " " + i[6]).ToArray());
		Assert.All(images, i => Assert.Equal("20 10 8", i[3] + " " + i[4] + " " + i[7]));
		// size from pHYs: 144 dpi halves, 36 doubles, none is 72
		List<int[]> placed = Placements(pdf);
		// A 20-pixel side is 10pt at 144 dpi and 40pt at 36 dpi. The PNG without pHYs is taken as
		// 72 dpi.
		Assert.Equal(new[] { 10000, 5000, 20000, 10000, 40000, 20000, 20000, 10000 },
			new[] { placed[0][2], placed[0][3], placed[1][2], placed[1][3], placed[2][2], placed[2][3], placed[3][2], placed[3][3] });
		// the palette's first colour (blue) fills the palette image
		int[] blue = ColourBox(pdf, 0, 0, 255);
		AssertSize(blue, 40, 20);
	}

	[Fact]
	public void PngIsReencodedAsJpegWhenAskedWithTheAlphaStripped()
	{
		// With both flags set, the RGBA PNG becomes a single JPEG with no soft mask.
		string path = Save("alpha.png", Png(20, 10, 6, 144, null));
		UserAgent.ConvertPNGToJPEG = true;
		UserAgent.PNGStripAlphaBits = true;
		try
		{
			byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(Graphic(path)));
			List<string[]> images = ImageList(pdf);
			Assert.Single(images);
			// Column 8 is the stream's encoding.
			Assert.Equal("image 20 10 rgb jpeg", string.Join(" ", images[0][2], images[0][3], images[0][4], images[0][5], images[0][8]));
			// drawn at the PNG's 144 dpi
			Assert.Equal(new[] { 10000, 5000 }, new[] { Placements(pdf)[0][2], Placements(pdf)[0][3] });
		}
		finally
		{
			// Restores the static flags so other tests render with the defaults.
			UserAgent.ConvertPNGToJPEG = false;
			UserAgent.PNGStripAlphaBits = false;
		}
	}

	[Fact]
	public void JpegIsEmbeddedUnchangedWithDctDecode()
	{
		// content-height 30pt scales the 15-pixel height by 2. The ratio is kept, so the width
		// becomes 60pt.
		byte[] jpeg = Jpeg(30, 15);
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(Graphic(Save("photo.jpg", jpeg), "content-height=\"30pt\"")));
		List<string[]> images = ImageList(pdf);
		Assert.Single(images);
		// Joins columns 3 to 8: width, height, colour space, components, bits and encoding.
		Assert.Equal("30 15 rgb 3 8 jpeg", string.Join(" ", images[0], 3, 6));
		// The whole JPEG byte sequence appears in the PDF, compared as Latin-1 text.
		Assert.Contains(PdfTestUtil.Latin1(jpeg), PdfTestUtil.Latin1(pdf));
		Assert.Equal(new[] { 60000, 30000 }, new[] { Placements(pdf)[0][2], Placements(pdf)[0][3] });
	}

	[Fact]
	public void NamedImagesShowThroughTheDataUrlPrefix()
	{
		// The prefix is read by reflection from a non-public static field of ImageLoader2, so the
		// test follows whatever value it holds.
		string prefix = (string)typeof(FODocument).Assembly.GetType("ImageLoader2")
			.GetField("ImageDataPrefix", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		FODocument doc = new FODocument();
		// Both the stream and the byte-array overloads are used. The FO asks for 'logo' while the
		// key is 'Logo', so the test expects the lookup to ignore case.
		doc.addNamedImage("Logo", new MemoryStream(Png(20, 10, 2, 72, null)));
		doc.addNamedImage("chart", Png(40, 10, 0, 72, null));
		// A null key or stream is reported in the log rather than thrown.
		string log = PdfTestUtil.CaptureLog(() => doc.addNamedImage(null, (Stream)null));
		Assert.Contains("cannot call addNamedImage with null key or stream", log);
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(Graphic(prefix + "logo") + Graphic(prefix + "chart")), doc);
		List<int[]> placed = Placements(pdf);
		Assert.Equal(new[] { 20000, 10000, 40000, 10000 }, new[] { placed[0][2], placed[0][3], placed[1][2], placed[1][3] });
	}

	[Fact]
	public void NetworkCredentialsReachTheRequestOfAUrlImage()
	{
		// This server demands basic authentication for every path.
		using (ImageServer server = new ImageServer(Png(20, 10, 2, 72, null), "user1:secret"))
		{
			string fo = PdfTestUtil.Doc(Graphic(server.Url + "img.png") + "<fo:block>after</fo:block>");
			byte[] pdf = null;
			// Without credentials the server answers 401, so the image is logged and skipped.
			string log = PdfTestUtil.CaptureLog(() => pdf = PdfTestUtil.Render(fo));
			Assert.Contains("cannot load image", log);
			Assert.Empty(Placements(pdf));

			FODocument doc = new FODocument();
			// Credentials for an unrelated prefix are registered first; only the ones whose prefix
			// matches the server URL may be sent.
			doc.setNetworkCredentials("http://other.example/", "someone", "else", null);
			doc.setNetworkCredentials(server.Url, "user1", "secret", null);
			pdf = PdfTestUtil.Render(fo, doc);
			Assert.Single(Placements(pdf));
			// The server records the decoded user:password of the Basic header.
			Assert.Contains("user1:secret", server.Authorizations);
		}
	}

	[Fact]
	public void FourImagesFromOneServerLoadAndAMissingOneWarnsAtOnce()
	{
		// Keeps the old value so the finally block can put it back.
		int timeout = UserAgent.WebRequestTimeout;
		// The short timeout would show a stalled request as 'timed out' in the log, which the test
		// rules out.
		UserAgent.WebRequestTimeout = 3000;
		try
		{
			using (ImageServer server = new ImageServer(Png(20, 10, 2, 72, null), "user1:secret"))
			{
				FODocument doc = new FODocument();
				doc.setNetworkCredentials(server.Url, "user1", "secret", null);
				string flow = Graphic(server.Url + "a.png") + Graphic(server.Url + "b.png") + Graphic(server.Url + "c.png")
					+ Graphic(server.Url + "d.png") + Graphic(server.Url + "missing.png");
				byte[] pdf = null;
				string log = PdfTestUtil.CaptureLog(() => pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow), doc));
				Assert.Equal(4, Placements(pdf).Count);
				// The missing image's 404 status appears in the log while the other four load.
				Assert.Contains("(404)", log);
				Assert.DoesNotContain("timed out", log);
			}
		}
		finally
		{
			UserAgent.WebRequestTimeout = timeout;
		}
	}

	[Fact]
	public void ImageCacheLoadsARepeatedSourceOnceUnlessDisabled()
	{
		// Each pass gets a new server, so its Requests counter starts at 0.
		foreach (bool disabled in new[] { false, true })
		{
			UserAgent.DisableImageCaching = disabled;
			try
			{
				using (ImageServer server = new ImageServer(Png(20, 10, 2, 72, null), null))
				{
					byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc(Graphic(server.Url + "a.png") + Graphic(server.Url + "a.png")));
					Assert.Equal(2, Placements(pdf).Count);
					// With the cache, the second a.png is served from memory and the server sees
					// one request; without it, two.
					Assert.Equal(disabled ? 2 : 1, server.Requests);
				}
			}
			finally
			{
				UserAgent.DisableImageCaching = false;
			}
		}
	}

	[Fact]
	public void SvgInInstreamForeignObjectIsDrawnAtTheSizeAsked()
	{
		// {0} takes the svg's size attributes and {1} the rect's paint. The rect fills the whole
		// 100x50 drawing.
		string svg = "<svg xmlns=\"http://www.w3.org/2000/svg\" {0}><rect x=\"0\" y=\"0\" width=\"100\" height=\"50\" {1}/></svg>";
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block>a <fo:instream-foreign-object content-width=\"50pt\">"
			+ string.Format(svg, "width=\"100\" height=\"50\"", "fill=\"red\"") + "</fo:instream-foreign-object></fo:block><fo:block>b <fo:instream-foreign-object>"
			+ string.Format(svg, "width=\"2in\" height=\"1in\" viewBox=\"0 0 100 50\"", "fill=\"blue\" opacity=\"0.9\"") + "</fo:instream-foreign-object></fo:block><fo:block>c <fo:instream-foreign-object>"
			+ string.Format(svg, "width=\"100\" height=\"50\"", "fill=\"yellow\"") + "</fo:instream-foreign-object></fo:block><fo:block>d <fo:instream-foreign-object dpi=\"72\">"
			+ string.Format(svg, "width=\"100\" height=\"50\"", "fill=\"lime\"") + "</fo:instream-foreign-object></fo:block>"));
		int[] red = ColourBox(pdf, 255, 0, 0);
		int[] blue = ColourBox(pdf, 0, 0, 255);
		// content-width 50pt scales 100 down to 50, and keeping the ratio gives 25 for the height.
		AssertSize(red, 50, 25);
		// 2in by 1in is 144 by 72 points, and the viewBox maps 100x50 onto it.
		AssertSize(blue, 144, 72);
		// px are 96 to the inch, or dpi to the inch when the dpi property is given
		AssertSize(ColourBox(pdf, 255, 255, 0), 75, 37);
		// With dpi 72, one px is one point: 100x50. Without it, 100px at 96 per inch is 75pt and
		// 50px is 37.5pt, inside the one-point slack of 37.
		AssertSize(ColourBox(pdf, 0, 255, 0), 100, 50);
		// Image y values grow downward, so the second drawing must start below the bottom of the
		// first.
		Assert.True(blue[1] >= red[3], "the second line does not make room for the first drawing");
		// drawn as vector forms: no raster image in the file
		Assert.Empty(ImageList(pdf));
	}

	[Fact]
	public void SvgStrokesTransformsClipsAndAlphaBecomePdfOperators()
	{
		// The SVG is 96 px square, which is 72pt.
		byte[] pdf = PdfTestUtil.Render(PdfTestUtil.Doc("<fo:block><fo:instream-foreign-object><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"96\" height=\"96\">"
			+ "<defs><clipPath id=\"c\"><rect width=\"96\" height=\"48\"/></clipPath></defs>"
			+ "<g transform=\"translate(48 0)\" clip-path=\"url(#c)\"><rect width=\"48\" height=\"96\" fill=\"lime\"/></g>"
			+ "<line x1=\"0\" y1=\"90\" x2=\"96\" y2=\"90\" stroke=\"black\" stroke-width=\"4\" stroke-dasharray=\"10 5\" stroke-linecap=\"round\"/>"
			+ "<circle cx=\"24\" cy=\"24\" r=\"20\" fill=\"blue\" opacity=\"0.5\"/></svg></fo:instream-foreign-object></fo:block>"));
		// 96px are 72pt: the green half is clipped to the top half and moved right by half the width
		int[] green = ColourBox(pdf, 0, 255, 0);
		// The rect is 48x96 px, which is 36x72pt. Clipping to the top 48 px leaves 36x36.
		AssertSize(green, 36, 36);
		// After subtracting a 20-point left offset, the left edge must sit at the 48 px translate,
		// which is 36pt.
		Assert.Equal(36, green[0] - 20);
		// The line at 90 px is 67.5pt down, with a 2pt half-stroke. That puts it about 30 points
		// below the green part's bottom at 36pt.
		Assert.True(ColourBox(pdf, 0, 0, 0)[1] >= green[3] + 25, "the dashed line at y 90px is not below the green half");
		// The form stream is the one stream holding the clipping rectangle 're W n'.
		string form = PdfTestUtil.Streams(pdf).Single(s => s.Contains(" re W n"));
		Assert.Contains("1 0 0 1 48 0 cm", form);
		Assert.Contains("4 w 1 J", form);
		Assert.Contains("[10 5 ] 0 d", form);
		// Opacity 0.5 becomes alpha 128 of 255, named ca128 and written as 128/255 = 0.502.
		Assert.Contains("/ca128 gs", form);
		Assert.Contains("/ExtGState << /ca128 << /ca 0.502 >> >>", PdfTestUtil.Latin1(pdf));
		Assert.Empty(ImageList(pdf));
	}

	[Fact]
	public void UnreadableImagesAreLoggedAndSkipped()
	{
		string good = Save("good.png", Png(20, 10, 2, 72, null));
		// Offset 16 is the first byte of IHDR data: 8 signature bytes, 4 length bytes and 4 type
		// bytes come before it.
		byte[] bad = Png(20, 10, 2, 72, null);
		bad[16] = bad[17] = bad[18] = bad[19] = 0; // IHDR width 0
		// Three broken sources sit inline between words: a missing file, a zero-width PNG and a
		// text file.
		string flow = "<fo:block>one <fo:external-graphic src=\"" + Path.Combine(dir, "missing.png") + "\"/> two <fo:external-graphic src=\""
			+ Save("bad.png", bad) + "\"/> three <fo:external-graphic src=\"" + Save("text.png", Encoding.ASCII.GetBytes("not an image"))
			+ "\"/> four</fo:block>" + Graphic(good);
		byte[] pdf = null;
		string log = PdfTestUtil.CaptureLog(() => pdf = PdfTestUtil.Render(PdfTestUtil.Doc(flow)));
		Assert.Contains("missing.png", log);
		Assert.Contains("PNG file cannot have zero width", log);
		Assert.Contains("text.png' is not a PNG or JPEG image", log);
		// The words around the skipped images still flow together on one line.
		Assert.Contains("one two three four", PdfTestUtil.Text(pdf));
		Assert.Single(Placements(pdf));
	}

	// ---- helpers ----

	private static string Graphic(string src, string attributes = "")
	{
		// Each image gets its own block after an 'x'. The attributes follow the src as given.
		return "<fo:block>x <fo:external-graphic src=\"" + src + "\" " + attributes + "/></fo:block>";
	}

	private string Save(string name, byte[] data)
	{
		string path = Path.Combine(dir, name);
		File.WriteAllBytes(path, data);
		return path;
	}

	/// <summary>
	/// An 8-bit PNG of the colour type (0 grey, 2 RGB, 3 palette, 6 RGBA) with a pHYs chunk for
	/// dpi (none for 0): red in RGB, a ramp in grey and alpha, the first palette entry.
	/// </summary>
	private static byte[] Png(int width, int height, int colourType, int dpi, byte[] palette)
	{
		// RGB has 3 channels and RGBA has 4. Grey and palette indices have 1.
		int channels = colourType == 2 ? 3 : colourType == 6 ? 4 : 1;
		MemoryStream png = new MemoryStream();
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
		// Bit depth 8 and the colour type, then compression, filter and interlace all 0.
		Chunk(png, "IHDR", Concat(BigEndian(width), BigEndian(height), new byte[] { 8, (byte)colourType, 0, 0, 0 }));
		if (palette != null)
		{
			Chunk(png, "PLTE", palette);
		}
		if (dpi > 0)
		{
			// pHYs counts pixels per metre: 72 dpi / 0.0254 = 2834.6, which rounds to 2835. The
			// unit byte 1 means metres.
			byte[] perMetre = BigEndian((int)Math.Round(dpi / 0.0254));
			Chunk(png, "pHYs", Concat(perMetre, perMetre, new byte[] { 1 }));
		}
		MemoryStream raw = new MemoryStream();
		for (int y = 0; y < height; y++)
		{
			// Each row starts with filter type 0, meaning no filter.
			raw.WriteByte(0);
			for (int x = 0; x < width; x++)
			{
				for (int c = 0; c < channels; c++)
				{
					// Palette rows use index 0. Grey and the alpha channel ramp as 255*x/width,
					// giving 0, 12 and so on up to 242 for width 20. The RGB channels are red:
					// 255, 0, 0.
					raw.WriteByte(colourType == 3 ? (byte)0 : colourType == 0 || c == 3 ? (byte)(255 * x / width) : c == 0 ? (byte)255 : (byte)0);
				}
			}
		}
		MemoryStream zlib = new MemoryStream();
		// DeflateStream writes raw deflate, so the zlib header 0x78 0x9C and the Adler-32 trailer
		// are added here.
		zlib.Write(new byte[] { 0x78, 0x9C }, 0, 2);
		// leaveOpen keeps zlib usable after disposing the deflate stream, which flushes the last
		// block.
		using (System.IO.Compression.DeflateStream deflate = new System.IO.Compression.DeflateStream(zlib, System.IO.Compression.CompressionMode.Compress, true))
		{
			raw.WriteTo(deflate);
		}
		// Adler-32 over the uncompressed bytes, modulo 65521, stored big-endian as b<<16 | a.
		uint a = 1, b = 0;
		foreach (byte v in raw.ToArray())
		{
			a = (a + v) % 65521;
			b = (b + a) % 65521;
		}
		zlib.Write(BigEndian((int)((b << 16) | a)), 0, 4);
		Chunk(png, "IDAT", zlib.ToArray());
		Chunk(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	private static void Chunk(Stream png, string type, byte[] data)
	{
		byte[] typed = Concat(Encoding.ASCII.GetBytes(type), data);
		// CRC-32 with the reflected polynomial 0xEDB88320, a start value and final XOR of
		// 0xFFFFFFFF, taken over type and data but not the length.
		uint crc = 0xFFFFFFFF;
		foreach (byte v in typed)
		{
			crc ^= v;
			for (int k = 0; k < 8; k++)
			{
				crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
		}
		// Chunk layout: the length of the data alone, then type and data, then the CRC.
		byte[] chunk = Concat(BigEndian(data.Length), typed, BigEndian((int)(crc ^ 0xFFFFFFFF)));
		png.Write(chunk, 0, chunk.Length);
	}

	private static byte[] BigEndian(int v)
	{
		// PNG stores integers big-endian; each byte cast keeps the low 8 bits of its shift.
		return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
	}

	private static byte[] Concat(params byte[][] parts)
	{
		MemoryStream all = new MemoryStream();
		foreach (byte[] p in parts)
		{
			all.Write(p, 0, p.Length);
		}
		return all.ToArray();
	}

	/// <summary>A JPEG from System.Drawing: yellow left half, blue right half.</summary>
	private static byte[] Jpeg(int width, int height)
	{
		using (Bitmap bitmap = new Bitmap(width, height))
		{
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				// Blue fill first, then yellow over the left width/2 columns.
				g.Clear(Color.Blue);
				g.FillRectangle(Brushes.Yellow, 0, 0, width / 2, height);
			}
			MemoryStream jpeg = new MemoryStream();
			bitmap.Save(jpeg, System.Drawing.Imaging.ImageFormat.Jpeg);
			return jpeg.ToArray();
		}
	}

	/// <summary>The rows of `pdfimages -list`, split at spaces.</summary>
	private static List<string[]> ImageList(byte[] pdf)
	{
		List<string[]> rows = new List<string[]>();
		foreach (string line in PdfTestUtil.Run("pdfimages", "-list {0}", pdf).Split('\n'))
		{
			string[] cells = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// Data rows start with a page number and have more than eight cells. The header and
			// dashed separator do not.
			if (cells.Length > 8 && Regex.IsMatch(cells[0], @"^\d+$"))
			{
				rows.Add(cells);
			}
		}
		return rows;
	}

	/// <summary>Each image drawn on the pages: x, y (top-left) and width, height in millipoints.</summary>
	private static List<int[]> Placements(byte[] pdf)
	{
		List<int[]> result = new List<int[]>();
		foreach (string stream in PdfTestUtil.Streams(pdf))
		{
			// Translate to x and y, then scale by width and height with a -height shift. The shift
			// makes the translate point the image's top-left corner. Only images drawn with this
			// exact pair are counted.
			foreach (Match m in Regex.Matches(stream, @"1 0 0 1 (-?\d+) (-?\d+) cm (\d+) 0 0 (\d+) 0 -\d+ cm /\S+ Do"))
			{
				result.Add(new[] { int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value), int.Parse(m.Groups[4].Value) });
			}
		}
		return result;
	}

	/// <summary>xMin, yMin, xMax, yMax (points from the top-left) of the first word with this text.</summary>
	private static double[] WordBox(byte[] pdf, string word)
	{
		// Only the first word with this exact text is taken.
		Match m = Regex.Match(PdfTestUtil.Text(pdf, "-bbox"), "xMin=\"([\\d.]+)\" yMin=\"([\\d.]+)\" xMax=\"([\\d.]+)\" yMax=\"([\\d.]+)\">" + word + "<");
		Assert.True(m.Success, word + " not on the page");
		// The invariant culture parses '.' as the decimal point whatever the machine's locale.
		return new[] { 1, 2, 3, 4 }.Select(i => double.Parse(m.Groups[i].Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
	}

	/// <summary>
	/// The box (x0, y0, x1, y1 in points from the top-left) of the first page's pixels of about this
	/// colour, rendered at 72 dpi.
	/// </summary>
	private static int[] ColourBox(byte[] pdf, int r, int g, int b)
	{
		string prefix = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		// Rendering at 72 dpi makes one pixel one point.
		PdfTestUtil.Run("pdftoppm", "-r 72 -f 1 -l 1 -singlefile {0} " + prefix, pdf);
		byte[] ppm = File.ReadAllBytes(prefix + ".ppm");
		File.Delete(prefix + ".ppm");
		// The P6 header holds magic, width, height and maxval; the split limit of 5 keeps the rest
		// in one piece.
		string[] header = Encoding.ASCII.GetString(ppm, 0, 20).Split(new[] { ' ', '\n' }, 5);
		int width = int.Parse(header[1]);
		int height = int.Parse(header[2]);
		// The pixel data is the last width*height*3 bytes, so the header's length never needs
		// parsing.
		int start = ppm.Length - width * height * 3;
		int[] box = { int.MaxValue, int.MaxValue, -1, -1 };
		for (int y = 0; y < height; y++)
		{
			for (int x = 0; x < width; x++)
			{
				int p = start + (y * width + x) * 3;
				// A summed channel difference under 60 counts as the colour, which tolerates
				// antialiased and blended edge pixels.
				if (Math.Abs(ppm[p] - r) + Math.Abs(ppm[p + 1] - g) + Math.Abs(ppm[p + 2] - b) < 60)
				{
					// x1 and y1 are exclusive: one pixel at x 5 gives 5 to 6.
					box = new[] { Math.Min(box[0], x), Math.Min(box[1], y), Math.Max(box[2], x + 1), Math.Max(box[3], y + 1) };
				}
			}
		}
		// With no match the box stays at MaxValue and -1, which fails AssertSize.
		return box;
	}

	/// <summary>A box of ColourBox is width by height points, give or take the pixel a fraction makes.</summary>
	private static void AssertSize(int[] box, int width, int height)
	{
		// Allows one point either way, because a fractional edge can add or drop a pixel.
		Assert.InRange(box[2] - box[0], width - 1, width + 1);
		Assert.InRange(box[3] - box[1], height - 1, height + 1);
	}

	/// <summary>
	/// An HTTP server on 127.0.0.1 serving one image at every path; with "user:password" it asks
	/// for basic authentication and answers 401 without it; 404 for a path with "missing". Records the credentials it was sent.
	/// </summary>
	private sealed class ImageServer : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly Thread thread;
		public readonly string Url;
		public readonly List<string> Authorizations = new List<string>();
		public readonly List<string> Paths = new List<string>();
		public int Requests;

		public ImageServer(byte[] image, string userAndPassword)
		{
			// Port 0 lets the OS pick a free port. The probe is stopped so HttpListener can take
			// that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			// HttpListener prefixes must end in '/'.
			Url = "http://127.0.0.1:" + port + "/";
			listener.Prefixes.Add(Url);
			listener.Start();
			thread = new Thread(() =>
			{
				while (true)
				{
					HttpListenerContext context;
					try
					{
						// GetContext throws once Dispose closes the listener, which ends the loop
						// and the thread.
						context = listener.GetContext();
					}
					catch (Exception)
					{
						return;
					}
					string auth = context.Request.Headers["Authorization"];
					// Basic credentials are base64 of user:password after the 6-character 'Basic '
					// prefix.
					string sent = auth != null && auth.StartsWith("Basic ") ? Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))) : null;
					// The test thread reads these lists, so both are updated under one lock.
					lock (Authorizations)
					{
						Authorizations.Add(sent);
						Paths.Add(context.Request.Url.AbsolutePath);
					}
					// The credentials are checked before the missing check, so missing.png without
					// credentials answers 401, not 404.
					if (userAndPassword != null && sent != userAndPassword)
					{
						context.Response.StatusCode = 401;
						context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"images\"");
						context.Response.Close();
						continue;
					}
					if (context.Request.Url.AbsolutePath.Contains("missing"))
					{
						context.Response.StatusCode = 404;
						context.Response.Close();
						continue;
					}
					// Only served images are counted, not 401 or 404 answers.
					Interlocked.Increment(ref Requests);
					context.Response.ContentType = "image/png";
					context.Response.ContentLength64 = image.Length;
					context.Response.OutputStream.Write(image, 0, image.Length);
					context.Response.Close();
				}
			});
			// A background thread does not keep the process alive if it is still blocked.
			thread.IsBackground = true;
			thread.Start();
		}

		public void Dispose()
		{
			// Closing the listener unblocks GetContext; Join then waits up to 5 seconds for the
			// thread to end.
			listener.Close();
			thread.Join(5000);
		}
	}
}
