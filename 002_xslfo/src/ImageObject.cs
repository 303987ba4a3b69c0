/*
 * Holds an image's data, source and width and height specs, and resolves the specs into sizes
 * against a container box. setPixelSize turns pixel counts into specs, e.g. 640 by 480 gives
 * "640px" and "480px". computeDimensions fills missing specs with "100%", and when given a box it
 * evaluates them as WidthProperty and HeightProperty values and passes the results to the
 * inherited members.
 */
using System;
using System.IO;


class ImageObject : ImageSource
{
    private ResourceSet imageSizeInfo = new ResourceSet();
    private FontSet imageSource;
    private byte[] imageData;
    private String widthSpec, heightSpec;
    public void setImageSource(FontSet imgF)
    {
        imageSource = imgF;
    }
    public FontSet getImageSource()
    {
        return imageSource;
    }
    public void setImageDataFromStream(MemoryStream stream)
    {
        // ToArray copies the whole stream regardless of its current position.
        imageData = stream.ToArray();
    }
    public byte[] getImageData()
    {
        return imageData;
    }
    public override void computeDimensions(ContainerBox word)
    {
        // Defaults are written back to the fields, so later calls keep "100%" until setPixelSize
        // replaces it.
        if (widthSpec == null || widthSpec.Length == 0)
        {
            widthSpec = "100%";
        }
        if (heightSpec == null || heightSpec.Length == 0)
        {
            heightSpec = "100%";
        }
        char c = widthSpec[widthSpec.Length - 1];
        if (WhitespaceHelper._2(c))
        {
            widthSpec += "px";
        }
        c = heightSpec[heightSpec.Length - 1];
        if (WhitespaceHelper._2(c))
        {
            heightSpec += "px";
        }
        // With no box only the specs are normalized.
        if (word != null)
        {
            xslfo.properties.Property pWidth = new WidthProperty();
            pWidth.setReadOnly(false);
            pWidth.setSpecified(widthSpec);
            int width = pWidth.getMps(word);
            xslfo.properties.Property pHeight = new HeightProperty();
            pHeight.setReadOnly(false);
            pHeight.setSpecified(heightSpec);
            int height = pHeight.getMps(word);
            base._1(height);
            _2(width);
        }
    }
    public void setImageSizeInfo(ResourceSet borderF)
    {
        imageSizeInfo = borderF;
    }
    public ResourceSet getImageSize()
    {
        return imageSizeInfo;
    }
    public void setPixelSize(int w, int h)
    {
        heightSpec = Convert.ToString(h) + "px";
        widthSpec = Convert.ToString(w) + "px";
    }
}
