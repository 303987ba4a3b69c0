using System.Globalization;
using System.Text.RegularExpressions;

static partial class PdfTestUtil
{
	/// <summary>The box of the first word equal to word, from pdftotext -bbox: xMin, yMin, xMax, yMax
	/// (y measured down from the top of the page).</summary>
	public static float[] WordBox(byte[] pdf, string word)
	{
		Match m = Regex.Match(Text(pdf, "-bbox"), "<word xMin=\"([\\d.-]+)\" yMin=\"([\\d.-]+)\" xMax=\"([\\d.-]+)\" yMax=\"([\\d.-]+)\">" + Regex.Escape(word) + "</word>");
		Xunit.Assert.True(m.Success, "no word " + word);
		float[] box = new float[4];
		for (int i = 0; i < 4; i++)
		{
			box[i] = float.Parse(m.Groups[i + 1].Value, CultureInfo.InvariantCulture);
		}
		return box;
	}

	/// <summary>All decoded content streams of the file in one text.</summary>
	public static string Content(byte[] pdf)
	{
		return string.Join("\n", Streams(pdf));
	}
}
