/// <summary>
/// Places an image on a page, in the box of the block holding it.
/// </summary>
internal partial interface IImageWriter
{
	void write(Page page, ImageSource image, BlockContainer block);
}
