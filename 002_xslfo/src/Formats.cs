using System;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>
/// Culture-free number formatting and the byte form of the text written to PDF files
/// (one byte a character, ISO-8859-1).
/// </summary>
internal static class Formats
{
	public static readonly CultureInfo InvariantCulture = CultureInfo.InvariantCulture;

	public static byte[] _1(string s)
	{
		byte[] bytes = new byte[s.Length];
		for (int i = 0; i < s.Length; i++)
		{
			bytes[i] = (byte)s[i];
		}
		return bytes;
	}

	public static void _1(Stream stream, string s)
	{
		byte[] bytes = _1(s);
		stream.Write(bytes, 0, bytes.Length);
	}

	public static byte[] ToBytes(StringBuilder sb)
	{
		return _1(sb.ToString());
	}

	/// <summary>
	/// Writes the text as UTF-8, for log output.
	/// </summary>
	public static void WriteToStream(Stream stream, string s)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(s);
		stream.Write(bytes, 0, bytes.Length);
		stream.Flush();
	}
}
