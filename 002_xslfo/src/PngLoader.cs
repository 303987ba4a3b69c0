/*
 * Reads a PNG file held in memory and turns it into an image object, either as its own PNG data or
 * re-encoded as JPEG. Load skips the signature, then ReadChunks walks the chunks and hands each
 * known one to a handler that reads from the shared position field; the loop then moves position
 * to the next chunk. The handlers fill the png header and the idat stream and set the dpi fields,
 * and Load copies size, resolution, bit depth and the joined IDAT bytes into the header. LoadSized
 * skips parsing and uses the whole buffer as the data.
 */
using torbera.logging;
using torbera.collections;
using xslfo;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System;


/// <summary>
/// Parses PNG chunks from data, with position as the read position.
/// </summary>
internal class PngLoader : ImageLoader
{
    /// <summary>
    /// Pixels per inch from a pHYs chunk given in metres; stays 0 when the file has no such chunk.
    /// </summary>
    private int dpiX;

    private int dpiY;

    private RenderContext renderContext;

    public PngLoader(byte[] memory, string fileName) : base(memory, fileName)
    {
    }

    /// \brief Checks whether the specified header matches the PNG signature
    /// (i.e. the PNG is valid).
    /// \param h Header to check for the correct signature
    /// \return true if the PNG has a valid header.
    public static bool IsPng(byte[] h)
    {
        // Compares the start of h with the eight signature bytes below.
        return PrefixMatches(signature, h);
    }

    /// <summary>
    /// Each chunk is a 4-byte length, a 4-byte type, the data and a 4-byte CRC; the loop ends at
    /// IEND or when the read position nears the buffer end, and the CRC is never checked.
    /// </summary>
    private void ReadChunks()
    {
        int lenBytes = 4;
        int typeBytes = 4;
        int crcBytes = 4;
        bool iend = false;
        while (!iend)
        {
            int startPos = position;
            int len = ReadInt32();
            // After the length is read, a position at or past the last byte leaves no room for a
            // type, so parsing stops quietly instead of throwing.
            if (position >= data.Length - 1)
            {
                return;
            }
            // The data must fit between the type field and the end of the buffer. Example: a
            // 100-byte buffer with position 40 allows at most 56.
            if (len < 0 || len > data.Length - position - typeBytes)
            {
                throw new torbera.exceptions.PNGFormatException(GetFileName(), "PNG file has a chunk length which exceeds the file size");
            }
            // Computed from the chunk start, so a handler may read any amount of the data.
            // Example: a chunk at 8 with length 13 gives 8 + 4 + 4 + 13 + 4 = 33.
            int endPos = startPos + lenBytes + typeBytes + len + crcBytes;

            var ch = new[]
                         {
                             (char) data[position++],
                             (char) data[position++],
                             (char) data[position++],
                             (char) data[position++]
                         };
            String type = new String(ch);
            // position now points at the chunk data for each handler.
            if ("IHDR".Equals(type))
            {
                ReadHeader();
            }
            else if ("IEND".Equals(type))
            {
                iend = true;
            }
            else if ("IDAT".Equals(type))
            {
                ReadImageData(len);
            }
            else if ("PLTE".Equals(type))
            {
                ReadPalette(len);
            }
            else if ("pHYs".Equals(type))
            {
                ReadPhysicalDimensions(len);
            }
            // Chunk types with no handler reach here and are skipped whole.
            position = endPos;
        }
    }

    private void ReadPalette(int length)
    {
        // The palette's byte length is stored as the channel count, so 256 RGB entries give 768.
        png.SetColourChannels(length);
        var paletteBytes = new byte[length];
        Array.Copy(data, position, paletteBytes, 0, length);
        png.SetPalette(paletteBytes);
    }

    /// <summary>
    /// A pHYs chunk holds two 4-byte pixels-per-unit values and a unit byte, where 1 means metres;
    /// any other unit leaves dpiX and dpiY as they were.
    /// </summary>
    private void ReadPhysicalDimensions(int length)
    {
        double pixelsPerUnitX = (int)ReadUInt32();
        double pixelsPerUnitY = (int)ReadUInt32();
        int unit = ReadByte();
        if (unit == 1)
        {
            //its in meters
            dpiX = (int)Math.Round(pixelsPerUnitX * 0.0254); //convert to pixels per inch
            dpiY = (int)Math.Round(pixelsPerUnitY * 0.0254); //convert to pixels per inch
        }
        else
        {
            Logger.getLogger().info("png file '" + GetFileName() + "' does not contain a dpi value");
        }
    }

    private void ReadImageData(int length)
    {
        // Each IDAT chunk's data is appended, so several chunks join in file order into one
        // compressed stream.
        this.idat.Write(data, position, length);
    }

    /// <summary>
    /// IHDR holds width and height as 4-byte values, then single bytes for bit depth, colour type,
    /// compression, filter and interlace; each field is checked as it is read, so the first bad one
    /// throws.
    /// </summary>
    private void ReadHeader()
    {
        png._4(ReadInt32());
        if (png.cyq() == 0)
        {
            throw new torbera.exceptions.PNGFormatException(GetFileName(), "PNG file cannot have zero width in IHDR section");
        }
        png._5(ReadInt32());
        if (png._6() == 0)
        {
            throw new torbera.exceptions.PNGFormatException(GetFileName(), "PNG file cannot have zero height in IHDR section");
        }
        // The depth is stored first and then read back through getBitsPerComponent for the check.
        png._3((int)ReadByte());
        int bitDepth = png.getBitsPerComponent();
        if (bitDepth != 1 && bitDepth != 2 && bitDepth != 4 && bitDepth != 8 && bitDepth != 16)
        {
            throw new torbera.exceptions.PNGFormatException(GetFileName(), "PNG file cannot have bit depth not one of( 1,2,4,8,16) in IHDR section");
        }
        int colourType = ReadByte();
        // Colour type bits: 1 sets the palette flag, 2 goes to png._1 and 4 sets the alpha flag;
        // for example, type 6 gives no palette, _1 true and alpha.
        png.SetHasPalette((colourType & 1) != 0);
        png._1((colourType & 2) != 0);
        png.SetHasAlpha((colourType & 4) != 0);
        int compressionMethod = ReadByte();
        if (compressionMethod != 0)
        {
            throw new torbera.exceptions.PNGFormatException(GetFileName(), "PNG file cannot compression method which is not 0");
        }
        int filterMethod = ReadByte();
        if (filterMethod != 0)
        {
            throw new torbera.exceptions.PNGFormatException(GetFileName(), "PNG file cannot filter method which is not 0");
        }
        int interlaceMethod = ReadByte();
        if (interlaceMethod != 0)
        {
            throw new torbera.exceptions.PNGFormatException(GetFileName(), "PNG files which are interlaced are not supported");
        }
    }

    /// <summary>
    /// Every later step uses the values ReadChunks stored, so it must run first. The result is the
    /// header itself, a JpegLoader result, or null when conversion fails.
    /// </summary>
    public override ImageSource Load(RenderContext rc, bool convertPNGToJPEG)
    {
        this.renderContext = rc;
        position = 0;
        // Position jumps past the signature bytes without comparing them.
        position = signature.Length;
        ReadChunks();
        // The dpi values are 0 here if no pHYs chunk in metres was found.
        png._1(png._6(), (float)dpiY);
        png._2(png.cyq(), (float)dpiX);
        png._3(png.getBitsPerComponent());
        png._1(idat.ToArray());
        png.SetImageType(2);
        // The whole original file is decoded with System.Drawing and saved as JPEG at quality 75.
        // Only a Bitmap result is converted; any other image type falls through to return null.
        if (convertPNGToJPEG)
        {

            int oldBufSize = data.Length;
            // if the png is transparent we should log a message first
            if (png.HasAlpha())
            {
                Logger.getLogger().warning("Attempting to convert transparent PNG image to JPEG format");

            }


            Logger.getLogger().info("converting PNG '" + GetFileName() + "' to JPEG to reduce image size");
            try
            {
                var is1 = new MemoryStream(data, 0, data.Length);
                var img = Image.FromStream(is1, true);
                var pf = img.PixelFormat;
                if (img is Bitmap)
                {
                    var bitmap = img as Bitmap;
                    // With PNGStripAlphaBits set, a 32-bit ARGB image is copied pixel by pixel
                    // into a 24-bit RGB bitmap, which drops the alpha channel; the old image is
                    // then disposed and pf refreshed.
                    if (pf == PixelFormat.Format32bppArgb && UserAgent.PNGStripAlphaBits)
                    {
                        // 32-bit ARGB bitmap, convert to 24-bit RGB bitmap.
                        var newBitmap = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format24bppRgb);
                        var height = newBitmap.Height;
                        var width = newBitmap.Width;
                        for (int y = 0; y < height; y++)
                        {
                            for (int x = 0; x < width; x++)
                            {
                                newBitmap.SetPixel(x, y, bitmap.GetPixel(x, y));
                            }
                        }
                        img.Dispose();
                        bitmap = newBitmap;
                        img = newBitmap;
                        pf = img.PixelFormat;
                    }

                    var eps = new EncoderParameters(1);
                    eps.Param[0] = new EncoderParameter(Encoder.Quality, 75L);

                    // The value SetFileName returns for the JPEG MIME type is used as the encoder
                    // for Save.
                    var ice = SetFileName("image/jpeg");
                    // From here data holds the JPEG bytes. If Save throws, data stays null.
                    data = null;
                    var ms = new MemoryStream();
                    bitmap.Save(ms, ice, eps);
                    img.Dispose();
                    this.data = ms.ToArray();

                    //Determine colour components..
                    var jpeg = new JpegLoader(data, "");

                    // JpegLoader parses the new JPEG bytes and builds the image object that is
                    // returned.
                    var retVal = jpeg.Load(rc, UserAgent.ConvertPNGToJPEG);
                    // the JPEG encoder may not carry the PNG's resolution over
                    if (retVal != null && dpiX > 0 && dpiY > 0)
                    {
                        retVal._2(png.cyq(), (float)dpiX);
                        retVal._1(png._6(), (float)dpiY);
                    }
                    Logger.getLogger().info("PNG was " + oldBufSize + " bytes, JPEG is " + this.data.Length + " bytes");
                    return retVal;
                }
            }
            catch (System.Exception e)
            {
                Logger.getLogger().warning("Failed to convert image, error is " +
                                           e.GetType().Name + " " + e.Message);
            }
            return null;
        }
        else
        {
            // Palette images set _4 and _5, images with the _1 colour bit set only _4, and all
            // others _3.
            if (png.HasPalette())
            {
                png._4(true);
                png._5(true);
            }
            else if (png._1())
            {
                png._4(true);
            }
            else if (!png.HasPalette() && !png._1())
            {
                png._3(true);
            }

            return png;
        }
    }

    /// <summary>
    /// Does not parse chunks. The whole of data becomes the data, with dpi values left from an
    /// earlier Load or 0.
    /// </summary>
    public ImageObject LoadSized(RenderContext rc, int width, int height)
    {
        this.renderContext = rc;
        png._1(height, (float)dpiY);
        png._2(width, (float)dpiX);
        // Unlike Load, bits per component is fixed at 1 and image type 3 is used.
        png._3(1);
        png._1(data);
        png.SetImageType(3);
        png._4(false);
        png._5(false);
        png._3(true);
        return png;
    }

    private static readonly byte[] signature = new byte[]{
							  (byte)137,
							  (byte)80,
							  (byte)78,
							  (byte)71,
							  (byte)13,
							  (byte)10,
							  (byte)26,
							  (byte)10
						  };

    /// <summary>
    /// One header per loader, filled by ReadChunks and returned by Load or LoadSized.
    /// </summary>
    private PngHeader png = new PngHeader();

    private MemoryStream idat = new MemoryStream();
}
