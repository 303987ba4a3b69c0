/// <summary>
/// Writes a region: its borders and background, then its blocks.
/// </summary>
internal partial class _876 : AreaWriter
{
	public void write(Page page, object obj)
	{
		RegionArea region = obj as RegionArea;
		if (region == null)
		{
			return;
		}
		PropertyWriter.WriteProperties(page, region, false);
		WriterRegistry.WriteChildren(page, region.getTopLevelBlocks());
	}
}
