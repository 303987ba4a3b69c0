/*
 * Records what PngLoader reads from a PNG's header and palette chunks: palette and alpha flags, a
 * colour channel count and the palette bytes.
 */
using System;

internal class PngHeader  : ImageObject
{

	private bool hasPalette=false;
	private bool hasAlpha=false;
	/// <summary>
	/// PngLoader stores the PLTE chunk's byte length here, not a per-pixel channel count.
	/// </summary>
	private int colourChannels;

	private byte[] palette=null;

	public void SetHasPalette(bool hasPalette)
	{
		this.hasPalette = hasPalette;
	}

	public void SetHasAlpha(bool hasAlpha)
	{
		this.hasAlpha = hasAlpha;
	}

	public bool HasPalette()
	{
		return (this.hasPalette);
	}

	public bool HasAlpha()
	{
		return (this.hasAlpha);
	}

	public int GetColourChannels()
	{
		return (this.colourChannels);
	}

	public void SetColourChannels(int channels)
	{
		this.colourChannels = channels;
	}

	/// <summary>
	/// Copies the bytes, so later changes to the caller's array do not reach the header.
	/// </summary>
	public void SetPalette(byte[] data)
	{
		if (data==null)
			this.palette = null;
		else
		{
			this.palette = new byte[data.Length];
			System.Array.Copy(data,0,this.palette,0,data.Length);
		}
	}

	public byte[] GetPalette()
	{
		return (this.palette);
	}

	public PngHeader()
	{
	}
}
