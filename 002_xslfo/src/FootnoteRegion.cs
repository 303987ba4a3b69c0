/// <summary>
/// The footnote area at the bottom of a body region. Its top-level blocks are the footnotes.
/// </summary>
internal partial class FootnoteRegion : RegionArea
{
	public FootnoteRegion(RenderContext rc, PageLayout page, string name, int type) : base(rc, page, name, (AreaType)type)
	{
	}

	/// <summary>
	/// Keeps only the footnotes whose citation numbers are in the list.
	/// </summary>
	public new void ApplyAncestorList(ObjectList ids)
	{
		ObjectList blocks = getTopLevelBlocks();
		for (int i = blocks.Count - 1; i >= 0; i--)
		{
			FootnoteItem item = blocks[i] as FootnoteItem;
			if (item != null && !ids.Contains(item.GetFootnoteNumber()))
			{
				blocks.RemoveAt(i);
			}
		}
	}

	public override void removeFootnote(FootnoteItem fn)
	{
		getTopLevelBlocks().Remove(fn);
	}
}

/// <summary>
/// The area of the footnote separator (the static content "xsl-footnote-separator").
/// </summary>
internal partial class FootnoteSeparatorRegion : RegionArea
{
	public FootnoteSeparatorRegion(RenderContext rc, PageLayout page, string name, int type) : base(rc, page, name, (AreaType)type)
	{
	}
}
