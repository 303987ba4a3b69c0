/*
 * Deflate-compresses a byte array into a memory stream and returns the bytes. CompressAndFlush
 * flushes the stream before closing; otherwise the two methods match.
 */
using System.IO;

internal class Compressor
{
	public static byte[] Compress(byte[] data)
	{
		MemoryStream output = new MemoryStream();
		DeflateStream deflater = new DeflateStream(output);
		deflater.Write(data, 0, data.Length);
		deflater.Close();
		return output.ToArray();
	}

	public static byte[] CompressAndFlush(byte[] data)
	{
		MemoryStream output = new MemoryStream();
		DeflateStream deflater = new DeflateStream(output);
		deflater.Write(data, 0, data.Length);
		deflater.Flush();
		deflater.Close();
		return output.ToArray();
	}
}
