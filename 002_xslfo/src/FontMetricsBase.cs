using System;

/// <summary>
/// Base of every font's metrics: the built-in fonts and the TrueType fonts read from files. The
/// unique name is the resource name the font is written under in a page's /Font dictionary.
/// </summary>
internal abstract partial class FontMetricsBase : FontSource
{
	private string uniqueName;
	protected int fontAscender = 800;
	protected int fontDescender = -200;

	protected FontMetricsBase()
	{
	}

	public abstract string getBaseFont();

	public abstract int getWidthOf(char ch, float size);

	public virtual float getKerningX(char first, char second)
	{
		return 0;
	}

	public virtual int getAscender()
	{
		return fontAscender;
	}

	public virtual int getDescender()
	{
		return fontDescender;
	}

	/// <summary>
	/// The built-in fonts hold single-byte codes; TrueType fonts override this.
	/// </summary>
	public virtual bool isUnicode()
	{
		return false;
	}

	public virtual string getWindowsName()
	{
		return getBaseFont();
	}

	public virtual void setWindowsName(String s)
	{
	}

	/// <summary>
	/// Null for the built-in fonts, which have no file.
	/// </summary>
	public virtual String getSourceFileName()
	{
		return null;
	}

	public void setUniqueName(string s)
	{
		uniqueName = s;
	}

	public string getUniqueName()
	{
		return uniqueName;
	}
}
