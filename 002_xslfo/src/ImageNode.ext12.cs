/**
 * the image of the node, for the mask extension element.
 */
partial class ImageNode
{
    public ImageSource GetImage()
    {
        return image;
    }
}
