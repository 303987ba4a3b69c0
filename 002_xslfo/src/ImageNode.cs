/*
 * Flow node for an image: it holds an ImageSource, and make wraps it in a new ContainerBox
 * together with rc.dua(). SetMask forwards the mask to the image, and if no image has been set it
 * only logs a warning.
 */
using xslfo.utils;
using xslfo.properties;

class ImageNode : FixedTextNode, FlowableNode
{
    private ImageSource image;
    public ImageNode()
    {
    }
    public void SetImage(ImageSource fp)
    {
     image = fp;
    }
    public override bool isReferenceArea()
    {
        return true;
    }
    public InlineArea make(float fontSize, RenderContext rc)
    {
        ContainerBox g = new ContainerBox(fontSize, image, rc.dua());
        return g;
    }
    public void SetMask(_772 maP)
    {
        if(image!=null) {
         image._1(maP);
        } else {
         torbera.logging.Logger.getLogger().warning("failed to set mask, image is null");
        }
    }

    // the image of the node, for the mask extension element.
    public ImageSource GetImage()
    {
        return image;
    }
}
