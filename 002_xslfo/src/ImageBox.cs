using System;
using System.Drawing.Imaging;
using torbera.collections;
using xslfo.properties;

/// <summary>
/// Holds raw PNG chunks and data, plus width and height as unit strings.
/// </summary>
internal class ImageBox : ImageObject
{
	private GenericList pngChunks=null;
	private byte[] pngData=null;
	private string height;
	private string width;

	/// <summary>
	/// A null list leaves the previous chunks as they are. Otherwise the chunks are copied into a
	/// new list.
	/// </summary>
	public void SetChildren( System.Collections.ArrayList chunks )
	{
		if (chunks != null)
		{
			pngChunks = new GenericList();
			pngChunks.AddRange(chunks);
		}
	}

	public void SetData( System.IO.MemoryStream data )
	{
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
		// Stored as pixel strings. Example: 200 by 100 gives "200px" and "100px".
		this.height = Convert.ToString(height)+"px";
		this.width = Convert.ToString(width)+"px";
	}

	/// <summary>
	/// A missing size becomes "100%". "px" is appended when UnitHelper._2 accepts the last
	/// character.
	/// </summary>
	public override void computeDimensions(WordBox word )
	{
		if (width==null || width.Length==0)
			width="100%";

		if (height==null || height.Length==0)
			height="100%";


		var pc = width[width.Length-1];

		if (UnitHelper._2(pc))
			width = width+"px";


		pc = height[height.Length-1];

		if (UnitHelper._2(pc))
			height = height+"px";


		// Without a word box the strings are normalised but no size is set.
		if (word!=null)
		{
			Property _ph = new WidthSpecifier();
			_ph.setReadOnly(false);
			_ph.setSpecified(width);
			int pw = _ph.getMps(word);

			_ph = new HeightSpecifier();
			_ph.setReadOnly(false);
			_ph.setSpecified(height);
			int ph = _ph.getMps(word);
			base._1(ph);
			_2(pw);
		}

	}

    public  ImageBox()
    {
    }


}
