using System;
using System.IO;
using ICSharpCode.SharpZipLib.Checksums;

/// <summary>
/// Writes zlib data (RFC 1950), as the PDF FlateDecode filter reads it: a 2-byte header, the
/// deflate data of System.IO.Compression.DeflateStream and the big-endian Adler-32 of the input.
/// Closing finishes the data; the underlying stream stays open.
/// </summary>
internal partial class DeflateStream : Stream
{
	private Stream output;
	private System.IO.Compression.DeflateStream deflater;
	private Adler32 checksum = new Adler32();
	private bool closed = false;
	private bool empty = true;

	public DeflateStream(Stream output)
	{
		this.output = output;
		// CMF 0x78: deflate with a 32K window; FLG 0x9C: default level, check bits.
		output.WriteByte(0x78);
		output.WriteByte(0x9C);
		this.deflater = new System.IO.Compression.DeflateStream(output, System.IO.Compression.CompressionMode.Compress, true);
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		this.checksum.Update(buffer, offset, count);
		this.empty = this.empty && count == 0;
		this.deflater.Write(buffer, offset, count);
	}

	public override void Flush()
	{
		this.deflater.Flush();
	}

	public override void Close()
	{
		if (!this.closed)
		{
			this.closed = true;
			this.deflater.Close();
			if (this.empty)
			{
				// the deflater writes no block for no data: an empty final block with fixed codes
				this.output.WriteByte(0x03);
				this.output.WriteByte(0x00);
			}
			long v = this.checksum.Value;
			this.output.WriteByte((byte)((v >> 24) & 0xFF));
			this.output.WriteByte((byte)((v >> 16) & 0xFF));
			this.output.WriteByte((byte)((v >> 8) & 0xFF));
			this.output.WriteByte((byte)(v & 0xFF));
			this.output.Flush();
		}
		base.Close();
	}

	public override bool CanRead { get { return false; } }
	public override bool CanSeek { get { return false; } }
	public override bool CanWrite { get { return !this.closed; } }
	public override long Length { get { throw new NotSupportedException(); } }
	public override long Position
	{
		get { throw new NotSupportedException(); }
		set { throw new NotSupportedException(); }
	}
	public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
	public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
	public override void SetLength(long value) { throw new NotSupportedException(); }
}
