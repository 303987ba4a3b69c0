using System;
using System.Text;
using System.Drawing.Imaging;

/// <summary>
/// Buffer of binary data read and written in big endian order
/// </summary>
internal abstract class BinaryDataBuffer
{
    /// <summary>
    /// Only stored here; GetFileName and SetFileName do not check or use it.
    /// </summary>
    private string _fileName;
    protected byte[] data;
    public string GetFileName()
    {
        return this._fileName;
    }
    public int position = 0;
    public BinaryDataBuffer()
    {
    }
    /// <summary>
    /// A null stream leaves data unset, so GetLength returns 0 and every read or write throws until
    /// Allocate is called.
    /// </summary>
    public BinaryDataBuffer(byte[] stream, string fileName)
    {
        this._fileName = fileName;
        if (stream != null)
        {
            data = stream;
        }
    }
    public uint ReadUInt32()
    {
        // Bytes are reversed into a little-endian temporary before BitConverter reads them, so the
        // result assumes a little-endian host. Example: bytes 00 00 01 02 give 258.
        byte[] tmp = new byte[] { this.data[this.position + 3], this.data[this.position + 2], this.data[this.position + 1], this.data[this.position] };
        uint ret = BitConverter.ToUInt32(tmp, 0);
        this.position += 4;
        return ret;
    }
    public int ReadInt32()
    {
        byte[] tmp = new byte[] { this.data[this.position + 3], this.data[this.position + 2], this.data[this.position + 1], this.data[this.position] };
        int ret = BitConverter.ToInt32(tmp, 0);
        this.position += 4;
        return ret;
    }
    public void SetFileName(string val)
    {
        this._fileName = val;
    }
    public byte ReadByte()
    {
        return this.data[this.position++];
    }
    public byte ReadNextByte()
    {
        return this.data[this.position++];
    }
    public ushort ReadUInt16()
    {
        byte[] tmp = new byte[] { this.data[this.position + 1], this.data[this.position] };
        ushort ret = BitConverter.ToUInt16(tmp, 0);
        this.position += 2;
        return ret;
    }
    /// <summary>
    /// Reads at an absolute offset and, like ReadShortAt, leaves position alone.
    /// </summary>
    public ushort ReadUInt16At(int x)
    {
        byte[] tmp = new byte[] { this.data[x + 1], this.data[x] };
        ushort ret = BitConverter.ToUInt16(tmp, 0);
        return ret;
    }
    public short ReadInt16()
    {
        byte b1 = this.data[this.position + 1];
        byte b2 = this.data[this.position];
        short ret = BitConverter.ToInt16(new byte[] { b1, b2 }, 0);
        this.position += 2;
        return ret;
    }
    public short ReadShortAt(int x)
    {
        byte[] tmp = new byte[] { this.data[x + 1], this.data[x] };
        short ret = BitConverter.ToInt16(tmp, 0);
        return ret;
    }
    public byte[] GetData()
    {
        return this.data;
    }
    /// <summary>
    /// Throws if fewer than length bytes remain after position. Position is only advanced after the
    /// copy succeeds.
    /// </summary>
    public byte[] ReadBytes(int length)
    {
        byte[] ret = new byte[length];
        Array.Copy(this.data, this.position, ret, 0, length);
        this.position += length;
        return ret;
    }
    public int GetLength()
    {
        if (this.data == null)
        {
            return 0;
        }
        else
        {
            return this.data.Length;
        }
    }
    /// <summary>
    /// pos may equal the data length, which is the end-of-buffer position. Any read or write from
    /// there throws.
    /// </summary>
    public void SetPosition(int pos)
    {
        if (pos < 0 || pos > this.data.Length)
        {
            throw new torbera.exceptions.TORBERAException("attempted to set _data position to invalid value");
        }
        this.position = pos;
    }
    public int GetPosition()
    {
        return this.position;
    }
    /// <summary>
    /// Replaces any existing data, so earlier content is lost. Position is not reset.
    /// </summary>
    public void Allocate(int size)
    {
        try
        {
            this.data = new byte[size];
        }
        catch (OutOfMemoryException oe)
        {
            Console.WriteLine("OutOfMemory allocating " + size + " bytes");
            throw oe;
        }
    }
    public void WriteByte(byte val)
    {
        this.data[this.position] = val;
        this.position++;
    }
    /// <summary>
    /// Position is restored only if the write succeeds; an out-of-range pos throws with position
    /// still moved.
    /// </summary>
    public void WriteByteAt(int pos, byte val)
    {
        int old = this.position;
        this.position = pos;
        this.WriteByte(val);
        this.position = old;
    }
    /// <summary>
    /// Large Endian
    /// </summary>
    /// <param name="val"></param>
    public void WriteUInt16(int val)
    {
        byte high = (byte)((val >> 8) & 255);
        byte low = (byte)((val) & 255);
        this.WriteByte(high);
        this.WriteByte(low);
    }
    /// <summary>
    /// Large Endian
    /// </summary>
    /// <param name="val"></param>
    public void WriteUInt16At(int pos, int val)
    {
        int oldPos = this.position;
        this.position = pos;
        byte high = (byte)((val >> 8) & 255);
        byte low = (byte)((val) & 255);
        this.WriteByte(high);
        this.WriteByte(low);
        this.position = oldPos;
    }
    /// <summary>
    /// Large Endian
    /// </summary>
    /// <param name="val"></param>
    public void WriteInt32(int val)
    {
        byte byte1 = (byte)((val >> 24) & 255);
        byte byte2 = (byte)((val >> 16) & 255);
        byte byte3 = (byte)((val >> 8) & 255);
        byte byte4 = (byte)((val) & 255);
        this.WriteByte(byte1);
        this.WriteByte(byte2);
        this.WriteByte(byte3);
        this.WriteByte(byte4);
    }
    /// <summary>
    /// Large Endian
    /// </summary>
    /// <param name="val"></param>
    public void WriteInt32At(int pos, int val)
    {
        int oldPos = this.position;
        this.position = pos;
        this.WriteInt32(val);
        this.position = oldPos;
    }
    /// <summary>
    /// Write to the data object the given string as ASCII. No length bytes are written.
    /// </summary>
    public void WriteAscii(string aString)
    {
        Encoding.ASCII.GetBytes(aString, 0, aString.Length, data, position);
        this.position += aString.Length;
    }
    /// <summary>
    /// Write to the data object the given string as ASCII. At pos.
    /// </summary>
    public void WriteAsciiAt(int pos, string aString)
    {
        int oldpos = this.position;
        this.position = pos;
        this.WriteAscii(aString);
        this.position = oldpos;
    }
    /// <summary>
    /// Pads the data with zero bytes up to the next 4 byte boundary.
    /// </summary>
    public void PadToAlignment()
    {
        // Example: position 5 gives (4 - 1) % 4 = 3 zero bytes, ending at 8. A position already on
        // a boundary gives 0 bytes.
        int req = (4 - this.position % 4) % 4;
        for (int i = 0; i < req; i++)
        {
            this.WriteByte((byte)0x00);
        }
    }
}
/// <summary>
/// Base class for images loaded from binary data.
/// </summary>
internal abstract class ImageLoader : BinaryDataBuffer
{
    /// <summary>
    /// Loads the image from the data and returns it
    /// </summary>
    /// <param name="rc"></param>
    /// <param name="convertPNGToJPEG"></param>
    /// <returns></returns>
    public abstract ImageSource Load(RenderContext rc, bool convertPNGToJPEG);

    public ImageLoader(byte[] data, string fileName)
        : base(data, fileName)
    {

    }
    /// <summary>
    /// Checks if the specified byte array matches the given second byte array
    /// </summary>
    /// <param name="b1"></param>
    /// <param name="b2"></param>
    /// <returns></returns>
    protected static bool PrefixMatches(byte[] b1, byte[] b2)
    {
        // Only the shorter length is compared, so an empty array matches anything and a truncated
        // header still matches.
        int maxI = Math.Min(b1.Length, b2.Length);
        for (int i = 0; i < maxI; i++)
        {
            if (b1[i] != b2[i])
            {
                return (false);
            }
        }
        return (true);
    }
    /// <summary>
    /// Returns the ImageCodecInfo object for the specified MIME type.
    /// </summary>
    /// <param name="mimeType"></param>
    /// <returns></returns>
    protected new ImageCodecInfo SetFileName(String mimeType)
    {
        ImageCodecInfo[] imgCodecs = ImageCodecInfo.GetImageEncoders();
        int codecCount = imgCodecs.GetLength(0);
        if (codecCount == 0)
        {
            torbera.logging.Logger.getLogger().severe("No image codecs found");
            return null;
        }
        foreach (ImageCodecInfo codec in imgCodecs)
        {
            if (codec.MimeType == mimeType)
                return codec;
        }
        return null;
    }
}
