/*
 * Scans a JPEG byte array marker by marker, from just after the start-of-image bytes up to the
 * start of scan data. It collects the resolution from a JFIF APP0 segment, an Adobe flag from
 * APP14, and the precision, size and component count from a frame header. Load then fills an
 * ImageOptions with these values and the unchanged bytes, or returns null when no frame header was
 * found.
 */
using System;
using torbera.logging;

/// <summary>
/// Reads the size, resolution and colour model of a JPEG file from its markers (APP0 JFIF for the
/// resolution, APP14 Adobe for inverted CMYK, SOFn for size and components). The file itself is
/// embedded unchanged with DCTDecode.
/// </summary>
internal partial class JpegLoader : ImageLoader
{
	public JpegLoader(byte[] data, string fileName)
		: base(data, fileName)
	{
	}

	public override ImageSource Load(RenderContext rc, bool convertPNGToJPEG)
	{
		ImageOptions jpeg = new ImageOptions();
		float dpiX = 0;
		float dpiY = 0;
		bool adobe = false;
		int components = 0;
		int width = 0;
		int height = 0;
		int bits = 8;
		position = 2;
		// The four bytes leave room for a marker and its length; bytes other than 0xFF are skipped
		// one at a time, and a repeated 0xFF is fill before a marker.
		while (position + 4 <= data.Length)
		{
			if (data[position] != 0xFF)
			{
				position++;
				continue;
			}
			int marker = data[position + 1];
			if (marker == 0xFF)
			{
				position++;
				continue;
			}
			position += 2;
			// markers without a length
			if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7))
			{
				continue;
			}
			// Stops at end of image or start of scan, so a frame header placed after the scan is
			// never read.
			if (marker == 0xD9 || marker == 0xDA)
			{
				break;
			}
			int start = position;
			// The segment length counts its own two bytes, so the next marker sits at start +
			// length.
			int length = ReadUInt16();
			if (marker == 0xE0 && length >= 14 && PrefixMatches(jfif, Slice(start + 2, 5)))
			{
				// After the five-byte identifier come two version bytes, then units at +9. Units 2
				// are per centimetre: 118 gives 118 * 2.54 = 299.72 dpi. Units 0 leave dpi at 0,
				// which the intrinsic size turns into 72 dpi.
				int units = data[start + 9];
				int x = (data[start + 10] << 8) | data[start + 11];
				int y = (data[start + 12] << 8) | data[start + 13];
				if (units == 1)
				{
					dpiX = x;
					dpiY = y;
				}
				else if (units == 2)
				{
					dpiX = x * 2.54f;
					dpiY = y * 2.54f;
				}
			}
			else if (marker == 0xEE && length >= 12 && PrefixMatches(adobeTag, Slice(start + 2, 5)))
			{
				adobe = true;
			}
			else if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
			{
				// 0xC4, 0xC8 and 0xCC lie in the SOFn range without being frame headers; a later
				// frame header overwrites an earlier one.
				bits = data[start + 2];
				height = (data[start + 3] << 8) | data[start + 4];
				width = (data[start + 5] << 8) | data[start + 6];
				components = data[start + 7];
			}
			position = start + length;
		}
		if (width == 0 || height == 0 || components == 0)
		{
			Logger.getLogger().warning("jpeg file '" + GetFileName() + "' has no frame header");
			return null;
		}
		jpeg._4(width);
		jpeg._5(height);
		jpeg._2(width, dpiX);
		jpeg._1(height, dpiY);
		jpeg._3(bits);
		jpeg.setIntensity(bits);
		jpeg.SetImageType(ImageSource.TypeJpeg);
		// One component is set gray, four take the CMYK flags, and any other count is set rgb.
		jpeg._1(components >= 3);
		if (components == 1)
		{
			jpeg._3(true);
		}
		else if (components == 4)
		{
			// CMYK; Adobe's writers store the components inverted
			jpeg.setPrimaryFlag(true);
			jpeg.setSecondaryFlag(adobe);
		}
		else
		{
			jpeg._4(true);
		}
		jpeg.setPayload(data);
		jpeg._1(data);
		return jpeg;
	}

	private byte[] Slice(int start, int length)
	{
		// A range past the end yields an empty array instead of throwing.
		if (start + length > data.Length)
		{
			return new byte[0];
		}
		byte[] b = new byte[length];
		Array.Copy(data, start, b, 0, length);
		return b;
	}

	private static readonly byte[] jfif = new byte[] { (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0 };
	private static readonly byte[] adobeTag = new byte[] { (byte)'A', (byte)'d', (byte)'o', (byte)'b', (byte)'e' };
}
