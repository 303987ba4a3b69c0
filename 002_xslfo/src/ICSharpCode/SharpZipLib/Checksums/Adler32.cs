using System;
using ICSharpCode.SharpZipLib.Checksums;

namespace ICSharpCode.SharpZipLib.Checksums
{
	
	
	/// <summary>
	/// Compute Adler32 checksum for provided data
	/// </summary>
	public sealed class Adler32 : IChecksum
	{
		/// <summary>
		/// largest prime number less than 65536
		/// </summary>
		static readonly uint BASE = 65521;
		
		uint checkv;
		
		/// <summary>
		/// Returns the Adler32 data checksum computed so far.
		/// </summary>
		public long Value {
			get {
				return checkv;
			}
		}
		
		/// <summary>
		/// Creates a new instance of the Adler32 class.
		/// The checksum starts off with a value of 1.
		/// </summary>
		public Adler32()
		{
			Reset();
		}

		/// <summary>
		/// Resets the Adler32 checksum to the initial value.
		/// </summary>
		public void Reset()
		{
			checkv = 1;
		}
		
		/// <summary>
		/// Updates the checksum with the byte b.
		/// </summary>
		/// <param name="bval">
		/// the data value to add. The high byte of the int is ignored.
		/// </param>
		public void Update(int bval)
		{
			// We could make a length 1 byte array and call update again, but I
			// would rather not have that overhead
			uint s1 = checkv & 0xFFFF;
			// The low 16 bits hold the byte sum and the high 16 bits hold the sum of those sums.
			uint s2 = checkv >> 16;
			
			s1 = (s1 + ((uint)bval & 0xFF)) % BASE;
			s2 = (s1 + s2) % BASE;
			
			checkv = (s2 << 16) + s1;
		}
		
		/// <summary>
		/// Updates the checksum with an array of bytes.
		/// </summary>
		/// <param name="buffer">
		/// The source of the data to update with.
		/// </param>
		public void Update(byte[] buffer)
		{
			Update(buffer, 0, buffer.Length);
		}
		
		/// <summary>
		/// Update Adler32 data checksum based on a portion of a block of data
		/// </summary>
		/// <param name = "buf">
		/// The chunk of data to add
		/// </param>
		public void Update(byte[] buf, int off, int len)
		{
			if ( buf == null ) {
				throw new ArgumentNullException("buf");
			}

			if (off < 0 || len < 0 || off + len > buf.Length)  {
				throw new ArgumentOutOfRangeException();
			}
			
			uint s1 = checkv & 0xFFFF;
			uint s2 = checkv >> 16;
			
			while (len > 0) {
				// Blocks of 3800 bytes keep both unsigned sums from overflowing before the modulo,
				// since s2 grows about quadratically within a block.
				int n = 3800;
				if (n > len) {
					n = len;
				}
				len -= n;
				while (--n >= 0) {
					s1 = s1 + (uint)(buf[off++] & 0xFF);
					s2 = s2 + s1;
				}
				s1 %= BASE;
				s2 %= BASE;
			}
			
			// Both sums are below BASE here, so OR and the addition in the single-byte update give
			// the same value.
			checkv = (s2 << 16) | s1;
		}
	}
}
