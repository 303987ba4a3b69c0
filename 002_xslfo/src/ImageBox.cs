/*
 * Holds a PNG image's chunk list, raw byte data and pixel size, with the size kept as strings.
 */
using System;
using System.Drawing.Imaging;
using torbera.collections;
using xslfo.properties;

internal partial class PngImage : ImageObject
{
	private GenericList pngChunks=null;
	private byte[] pngData=null;
	private string height;
	private string width;

	public void SetChildren( System.Collections.ArrayList chunks )
	{
		// A null list leaves any earlier chunks in place.
		if (chunks != null)
		{
			pngChunks = new GenericList();
			pngChunks.AddRange(chunks);
		}
	}

	public void SetData( System.IO.MemoryStream data )
	{
		// ToArray copies the stream's entire contents whatever its Position.
		pngData = data.ToArray();
	}

	public byte[] GetData()
	{
		return (pngData);
	}

	public GenericList GetChildren()
	{
		return (pngChunks);
	}

	public void SetDimensions( int width, int height )
	{
		// For example, 300 becomes "300px".
		this.height = Convert.ToString(height)+"px";
		this.width = Convert.ToString(width)+"px";
	}

    public  PngImage()
    {
    }


}
