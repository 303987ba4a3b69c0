/// <summary>
/// The image block of an inline image.
/// </summary>
partial class ContainerBox
{
	/// <summary>
	/// The block the image is drawn in: at the content position of this box, with the scaled size.
	/// </summary>
	public BlockContainer GetImageBlock()
	{
		if (image == null)
		{
			return null;
		}
		float scaleX = intrinsicWidth != 0 ? (float)scaledWidth / (float)intrinsicWidth : 1f;
		float scaleY = intrinsicHeight != 0 ? (float)scaledHeight / (float)intrinsicHeight : 1f;
		BlockContainer block = new BlockContainer(image, scaledWidth, scaledHeight, scaleX, scaleY);
		block.setParent(this);
		block.area._5 = area._5 + GetBorderStartWidth() + GetPaddingStart();
		block.area._6 = area._6 - GetMaxBorderWidthBefore() - GetPaddingBefore();
		block.area.ao = scaledWidth;
		block.area.aq = scaledHeight;
		block.area.an._1 = block.area._5;
		block.area.an._2 = block.area._6;
		block.area.an._3 = scaledWidth;
		block.area.an._4 = scaledHeight;
		// the writers draw the image with its top-left corner here
		block.area.offsetX = block.area._5;
		block.area.offsetY = block.area._6;
		return block;
	}

	public BlockContainer diw()
	{
		return GetImageBlock();
	}
}
