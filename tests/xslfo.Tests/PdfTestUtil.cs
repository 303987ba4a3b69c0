using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using torbera.logging;
using xslfo;
using System.Globalization;

// UserAgent and the logger are static: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Renders FO text through FODocument and reads the PDF back: its text and info through poppler-utils
/// (pdftotext, pdfinfo), its raw objects and content streams directly.
/// </summary>
static class PdfTestUtil
{
	public const string FoNs = "http://www.w3.org/1999/XSL/Format";

	/// <summary>A whole document: one A4-ish page master, one page sequence, the given flow content.</summary>
	public static string Doc(string flow, string pageMasterAttributes = "page-width=\"200pt\" page-height=\"300pt\" margin=\"20pt\"")
	{
		return "<fo:root xmlns:fo=\"" + FoNs + "\"><fo:layout-master-set><fo:simple-page-master master-name=\"m\" "
			+ pageMasterAttributes + "><fo:region-body/></fo:simple-page-master></fo:layout-master-set>"
			+ "<fo:page-sequence master-reference=\"m\"><fo:flow flow-name=\"xsl-region-body\">" + flow
			+ "</fo:flow></fo:page-sequence></fo:root>";
	}

	public static byte[] Render(string fo)
	{
		return Render(fo, new FODocument());
	}

	public static byte[] Render(string fo, FODocument doc)
	{
		MemoryStream output = new MemoryStream();
		doc.generate(new MemoryStream(Encoding.UTF8.GetBytes(fo)), output, false);
		return output.ToArray();
	}

	/// <summary>Runs fn and returns what the formatter logged meanwhile.</summary>
	public static string CaptureLog(System.Action fn)
	{
		MemoryStream log = new MemoryStream();
		StreamHandler handler = new StreamHandler(log);
		Logger.getLogger().addHandler(handler);
		try
		{
			fn();
		}
		finally
		{
			Logger.getLogger().clearHandlers();
			Logger.getLogger().addHandler(new ConsoleHandler());
		}
		return Encoding.UTF8.GetString(log.ToArray());
	}

	public static string Text(byte[] pdf, string options = "-layout")
	{
		return Run("pdftotext", options + " {0} -", pdf);
	}

	public static string Info(byte[] pdf)
	{
		return Run("pdfinfo", "{0}", pdf);
	}

	public static string Run(string tool, string arguments, byte[] pdf)
	{
		string file = Path.GetTempFileName();
		File.WriteAllBytes(file, pdf);
		try
		{
			ProcessStartInfo start = new ProcessStartInfo(tool, string.Format(arguments, file));
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			start.StandardOutputEncoding = Encoding.UTF8;
			using (Process p = Process.Start(start))
			{
				string output = p.StandardOutput.ReadToEnd();
				string errors = p.StandardError.ReadToEnd();
				p.WaitForExit();
				return output + errors;
			}
		}
		finally
		{
			File.Delete(file);
		}
	}

	public static string Latin1(byte[] bytes)
	{
		return Encoding.GetEncoding(28591).GetString(bytes);
	}

	/// <summary>The decoded data of every stream in the file (FlateDecode inflated), in file order.</summary>
	public static List<string> Streams(byte[] pdf)
	{
		List<string> result = new List<string>();
		string text = Latin1(pdf);
		foreach (Match m in Regex.Matches(text, @"<<((?:(?!>>\s*stream).)*?)>>\s*stream\r?\n", RegexOptions.Singleline))
		{
			int start = m.Index + m.Length;
			int end = text.IndexOf("endstream", start);
			byte[] data = new byte[end - start];
			System.Array.Copy(pdf, start, data, 0, data.Length);
			if (m.Groups[1].Value.Contains("/FlateDecode"))
			{
				MemoryStream inflated = new MemoryStream();
				using (System.IO.Compression.DeflateStream z = new System.IO.Compression.DeflateStream(new MemoryStream(data, 2, data.Length - 2), CompressionMode.Decompress))
				{
					z.CopyTo(inflated);
				}
				data = inflated.ToArray();
			}
			result.Add(Latin1(data));
		}
		return result;
	}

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
