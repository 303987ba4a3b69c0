using System;
using System.Text;

/// <summary>
/// Incremental block digest over 64-byte blocks with a four-word state. The public ComputeHash
/// helpers each use a fresh instance, so they never read or change this instance's state.
/// </summary>
class Md5Digest {
    private long byteCount; /* number of bytes */
	private uint[] state = new uint[4];   /* state */
	private byte[] buffer = new byte[64];   /* input buffer */
	private uint[] block = new uint[16];   /* decoded block */

	public Md5Digest() {
		Initialize();
	} 

	/* copy constructor */
	private Md5Digest(Md5Digest md) : this() {
		/* Don't clone the input buffer because either we will copy 
		 * it into a new cloned object or drive the cloned object ourselves
		 */
		state = (uint[])md.state.Clone();
		buffer = (byte[])md.buffer.Clone();
		byteCount = md.byteCount;
	} 

	/* convert to C#'s way of cloning */
    public object Clone() {
		return new Md5Digest(this);
	}

	/* Initialize the digest object */
    private void Initialize() {

		// Fixed starting words of the state. Finish calls Initialize again, so an instance is back
		// in this state after every digest.
		state[0] = (uint)1732584193;
		state[1] = (uint)4023233417;
		state[2] = (uint)2562383102;
		state[3] = (uint)271733878;

		byteCount = 0;

		for (int i = 0; i < 64; i++) {
			buffer[i] = 0;
		}
	}

	/* you can push just 1 byte if needed.... */
	/* just an iterator that does the same things below */
    private void Update(byte value) {
		// Compute number of bytes mod 64 
		int index = (int)(byteCount % 64);
		// A block is hashed exactly when the 64th slot (index 63) is filled.
		byteCount++;
		
		// Add new byte to input buffer 
		buffer[index] = value;

		// Transform if necessary 
		if (index ==63) {
			Transform(ref buffer, 0);
		}
	}

	/* Block update operation. Continues a message-digest
	 * operation, processing another message block, and updating the
	 * context.
	 */
    private void Update(byte[] input, int offset, int count) {
		// Sanity check
		if (offset < 0 || count < 0 || ((long)offset + count) > input.Length) {
			throw new ArgumentOutOfRangeException();
		}
		
		// Compute number of bytes mod 64
		int fillBufferIndex = (int)(byteCount % 64);
		// byteCount grows by the whole count up front; the buffer position was already taken from
		// the old value above.
		byteCount += count;
		int fillBufferFreeSpace = 64 - fillBufferIndex;
		
		int j = 0;
		
		// Transform as many times as possible.
		if (count >= fillBufferFreeSpace) {
			
			// Fill in remaining space in buffer and hash
			
			Array.Copy(input, offset + j, buffer, fillBufferIndex, fillBufferFreeSpace);
			// For example, with fillBufferIndex 10 and count 100, 54 bytes complete the buffer, no
			// full block is left, and the last 46 bytes are kept below.
			Transform(ref buffer, 0);
			
			// Write remaining buffer space.
			j = fillBufferFreeSpace;
			
			// Transform.
			for (; j + 64 - 1 < count; j += 64) {
				
				// Whole 64-byte blocks are hashed straight from input without passing through
				// buffer.
				Transform(ref input, offset + j);
			}
			// The buffer was just emptied, so leftover bytes start at slot 0.
			fillBufferIndex = 0;
		}
		
		// Add new buffer input beyond items already processed.
		if (j < count) {
			Array.Copy(input, offset + j, buffer, fillBufferIndex, count - j);
		}
	}
	
	/*
	 * Finalization. Ends a message-digest operation, writing the
	 * the message digest and zeroizing the context.
	 */
    private byte[] Finish() {

		// Mod 64 = get remainder
		int m64 = (int) (byteCount % 64);
		
		// Either we're going to pad this write to the 56 or 120 mark
		int messageLengthIndex = (m64 < 56) ? 56 - m64 : 120 - m64;

        // Padding is a 128 byte, then zeros, then the bit length as 8 little-endian bytes, ending
        // on a 64-byte boundary. After 3 bytes: 53 + 8 = 61 added, total 64. After 60 bytes: 60 +
        // 8 = 68 added, total 128.
        byte[] messageLenBytes = new byte[messageLengthIndex + 8];
		messageLenBytes[0] = 128;
		for (int i = 0; i < 8; i++) {
			// The length is read from byteCount before the Update below adds the padding to it.
			messageLenBytes[messageLengthIndex + i] = (byte) ((byteCount * 8) >> (8 * i));
		}
		Update(messageLenBytes, 0, messageLenBytes.Length);

		// Lets finalize by encoding into little endian byte arrays. 
		byte[] digestBytes = new byte[16];
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 4; j++) {
				// Each state word is emitted low byte first.
				digestBytes[i * 4 + j] = (byte)(state[i] >> (8 * j));
			}
		}

		// Zeroize sensitive information
		Initialize();

		return digestBytes;
	}

	/* These are helpful methods - they embed all the steps above */
	/* unchecked string hashing */
    public byte[] ComputeHash(string text) {

        // text must be non-null; its UTF-8 bytes are what get hashed.
        byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(text);

        Md5Digest md5Inst = new Md5Digest();

        md5Inst.Update(inputBytes, 0, inputBytes.Length);
        return md5Inst.Finish();
    }

    /* unchecked byte array hashing */
    public byte[] ComputeHash(byte[] data) {
		
		Md5Digest md5Inst = new Md5Digest();
		
		md5Inst.Update(data, 0, data.Length);

		return md5Inst.Finish();
	}

	/* hash a byte array --> get back a hexadecimal coded string */
    public string ComputeHashHex(byte[] data) {

		byte[] b = this.ComputeHash(data);
		return ToHex(b, b.Length);
	}

	/* this is just like the byte-array version above, except its
	 * one byte at a time max 
	 */
    public byte[] ComputeHashOfByte(byte value) {
		Md5Digest b = new Md5Digest();
		b.Update(value);
		return b.Finish();
	}
    public string ComputeHashOfByteHex(byte value) {
		byte[] b = ComputeHashOfByte(value);
		return ToHex(b, b.Length);
	}

	/* hashing a String */
    public string ComputeHashOfStringHex(string text) {
		
		byte[] r = this.ComputeHash(text);
		return ToHex(r, r.Length);
	}

	/* encode the hexadecimal code - by reflecting on the digest bytes
	 * -> remove the separator - and build a string 
	 */
    private static string ToHex(byte[] digestBytes, int byteLength) {
		// BitConverter gives pairs like "0A-FF"; dropping the dashes leaves 32 uppercase hex
		// digits for a 16-byte digest.
		string hexString = BitConverter.ToString(digestBytes);
		
		StringBuilder b = new StringBuilder((byteLength - 2)/2);
		for (int i = 0; i < hexString.Length; i++) {
			if (hexString[i] != '-') {
				b.Append(hexString[i]);
			}
		}

		return b.ToString();
	}
	
	/* ## Message digesting ## */

	/* Basic step. Transforms the state based on the input block.
	 */
    private void Transform(ref byte[] input, int offset) {
		int i;
		// Reads 64 bytes from offset as 16 little-endian words, so offset must leave 64 bytes
		// available.
		for (i = 0; i < 16; i++) {
			// | bit wise operator OR 
			block[i] = (uint)(((input[offset++] & 0xFF) |
				((input[offset++] & 0xFF) << 8) |
				((input[offset++] & 0xFF) << 16)) | ((uint)(input[offset++] & 0xFF) << 24));
		}

		uint a, c, d, e;

		// Round 1
		a = state[0];
		c = state[1];
		d = state[2];
		e = state[3];

		// Three rounds of 16 steps; each step updates a, e, d, c in turn, and each round uses
		// every block word once.
		a = Round1(a,c,d,e,block[0]  , 3 );
		e = Round1(e,a,c,d,block[1]  , 7 );
		d = Round1(d,e,a,c,block[2]  , 11);
		c = Round1(c,d,e,a,block[3]  , 19);
		a = Round1(a,c,d,e,block[4]  , 3 );
		e = Round1(e,a,c,d,block[5]  , 7 );
		d = Round1(d,e,a,c,block[6]  , 11);
		c = Round1(c,d,e,a,block[7]  , 19);
		a = Round1(a,c,d,e,block[8]  , 3 );
		e = Round1(e,a,c,d,block[9]  , 7 );
		d = Round1(d,e,a,c,block[10] , 11);
		c = Round1(c,d,e,a,block[11] , 19);
		a = Round1(a,c,d,e,block[12] , 3 );
		e = Round1(e,a,c,d,block[13] , 7 );
		d = Round1(d,e,a,c,block[14] , 11);
		c = Round1(c,d,e,a,block[15] , 19);
		// 
		// Round 2 
		// 
		a = Round2(a, c, d, e, block[0], 3);
		// Round 2 visits block words by column: 0,4,8,12, then 1,5,9,13, and so on.
		e = Round2(e, a, c, d, block[4], 5);
		d = Round2(d, e, a, c, block[8], 9);
		c = Round2(c, d, e, a, block[12], 13);
		a = Round2(a, c, d, e, block[1], 3);
		e = Round2(e, a, c, d, block[5], 5);
		d = Round2(d, e, a, c, block[9], 9);
		c = Round2(c, d, e, a, block[13], 13);
		a = Round2(a, c, d, e, block[2], 3);
		e = Round2(e, a, c, d, block[6], 5);
		d = Round2(d, e, a, c, block[10], 9);
		c = Round2(c, d, e, a, block[14], 13);
		a = Round2(a, c, d, e, block[3], 3);
		e = Round2(e, a, c, d, block[7], 5);
		d = Round2(d, e, a, c, block[11], 9);
		c = Round2(c, d, e, a, block[15], 13);

		// 
		// Round 3 
		// 
		a = Round3(a, c, d, e, block[0], 3);
		// Round 3 order is 0,8,4,12,2,10,6,14,1,9,5,13,3,11,7,15.
		e = Round3(e, a, c, d, block[8], 9);
		d = Round3(d, e, a, c, block[4], 11);
		c = Round3(c, d, e, a, block[12], 15);
		a = Round3(a, c, d, e, block[2], 3);
		e = Round3(e, a, c, d, block[10], 9);
		d = Round3(d, e, a, c, block[6], 11);
		c = Round3(c, d, e, a, block[14], 15);
		a = Round3(a, c, d, e, block[1], 3);
		e = Round3(e, a, c, d, block[9], 9);
		d = Round3(d, e, a, c, block[5], 11);
		c = Round3(c, d, e, a, block[13], 15);
		a = Round3(a, c, d, e, block[3], 3);
		e = Round3(e, a, c, d, block[11], 9);
		d = Round3(d, e, a, c, block[7], 11);
		c = Round3(c, d, e, a, block[15], 15);

		// Results are added to the previous state modulo 2^32, which chains one block to the next.
		state[0] += a;
		state[1] += c;
		state[2] += d;
		state[3] += e;
	}

    private uint Round1(uint a, uint b, uint c, uint d, uint x, int shift) { 
		// Each bit is taken from c where b is 1, else from d; the sum is then rotated left by
		// shift.
		uint h = a + (b & c | ~b & d) + x;
		return (h << shift) | (h >> (32 - shift));
	}
    
    private uint Round2(uint a, uint b, uint c, uint d, uint x, int shift) {
		// Takes the per-bit majority of b, c and d, plus a fixed constant.
		uint h = a + (b & (c | d) | (c & d)) + x + 1518500249;
		return (h << shift) | (h >> (32 - shift));
	}
	
    private uint Round3(uint a, uint b, uint c, uint d, uint x, int shift) {
		// Takes the per-bit parity of b, c and d, plus a fixed constant.
		uint h = a + (b ^ c ^ d) + x + 1859775393;
		return (h << shift) | (h >> (32 - shift));
	}
}
