/// <summary>
/// The metrics layout measures text with. Widths come back in millipoints for the given size in
/// points; kerning, ascender and descender are per 1000 units of the em, the descender negative
/// (below the baseline).
/// </summary>
internal partial interface FontInfo
{
	int getWidthOf(char ch, float size);

	float getKerningX(char first, char second);

	int getAscender();

	int getDescender();

	string getBaseFont();

	bool isUnicode();
}
