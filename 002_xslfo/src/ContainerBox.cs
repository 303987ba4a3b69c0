/*
 * Lays out an image as an inline area. calculateWidth asks the image source for its intrinsic
 * size, derives a scaled size from properties 99 and 98, sets area.ao from property 101 or the
 * scaled size, and limits it to the page ancestor. It then calls
 * recalculateBlockProgressionDimension, which sets area.aq from property 97 and limits it to the
 * region ancestor. reduceWidthTo, willAnyContentFitIn, GetAspectRatio and GetImageBlock read the
 * scaled size that calculateWidth stores, so calculateWidth must run first.
 */
using System;
using xslfo.properties;
using xslfo.utils;

class ContainerBox : InlineArea, ReducibleBox, System.ICloneable, IPositionable
{
    private ImageSource image;
    private System.Int32 scaledWidth;
    /// <summary>
    /// The intrinsic sizes come from the image source; the scaled sizes are what layout and
    /// GetImageBlock use.
    /// </summary>
    private System.Int32 scaledHeight, intrinsicWidth, intrinsicHeight;

    public ContainerBox(float fontSize, ImageSource image, PageLayout page)
     : base(fontSize, page)
    {
        this.image = image;
    }

    public override System.Object Clone()
    {
        return base.Clone();
    }

    public override bool isWhiteSpace()
    {
        return false;
    }

    public override HeightSource getHeightSource()
    {
        return HeightSource.image;
    }

    public override bool isReferenceArea()
    {
        return true;
    }

    public ImageSource IsHidden()
    {
        return image;
    }

    public override void calculateWidth(RenderContext rc, InlineArea previousOnLine)
    {
        xslfo.properties.Property w = @get(99);
        xslfo.properties.Property hp = @get(98);

        image.computeDimensions(this);

        intrinsicWidth = image.dgx();
        intrinsicHeight = image.dhe();

        // When only one of the two properties is set, the other dimension keeps the intrinsic
        // aspect ratio. Example: an intrinsic 200 by 100 with a width resolving to 400 gives r = 2
        // and a height of 200. A zero intrinsic dimension leaves the derived dimension at its
        // previous value.
        if (w.isAuto() && hp.isAuto())
        {
            scaledWidth = intrinsicWidth;
            scaledHeight = intrinsicHeight;
        }
        else if (hp.isAuto())
        {
            scaledWidth = w.getMps(this, intrinsicWidth);
            if (intrinsicWidth != 0)
            {
                double r = (double)scaledWidth / (double)intrinsicWidth;
                scaledHeight = (int)(intrinsicHeight * r);
            }
        }
        else if (w.isAuto())
        {
            scaledHeight = hp.getMps(this, intrinsicHeight);
            if (intrinsicHeight != 0)
            {
                double r = (double)scaledHeight / (double)intrinsicHeight;
                scaledWidth = (int)(intrinsicWidth * r);
            }
        }
        else
        {
            scaledWidth = w.getMps(this, intrinsicWidth);
            scaledHeight = hp.getMps(this, intrinsicHeight);
        }

        // A ConditionalLength is narrowed to its component 281; an auto value falls back to the
        // scaled width or height, as AreaUtils.dvy(dk.cuh) decides.
        xslfo.properties.Property f = @get(101);
        if(f is ConditionalLength) {
         f = f.@get(281);
        }
        if(!f.isAuto()) {
         area.ao = f.getMps(this);
        } else {
         if ( AreaUtils.dvy(dk.cuh))
  {
   area.ao = scaledWidth;
  }
  else
  {
   area.ao = scaledHeight;
  }
        }
        FlowObject2 pI = ((FlowObject2)this).GetPageAncestor();
        area.ao += GetTotalInlineSpace();
        // When area.ao plus inline space exceeds the page ancestor's area.ao, both area.ao and
        // scaledWidth take that limit and scaledHeight shrinks by the same ratio. Example: 600
        // against a limit of 400 gives a ratio of about 0.667, so a height of 300 becomes 200.
        if(area.ao>pI.area.ao) {
         int dimX = area.ao;
         area.ao = pI.area.ao;
         scaledWidth = pI.area.ao;
         float ratio = (float)area.ao / (float)dimX;
         scaledHeight = (int)(ratio*scaledHeight);
        }
        // the line stacker reads the image's height from area.aq
        recalculateBlockProgressionDimension();
    }

    public override int recalculateWidth()
    {
        return area.ao;
    }

    public override int recalculateBlockProgressionDimension()
    {
        xslfo.properties.Property h = @get(97);
        if(h is ConditionalLength) {
         h = h.@get(281);
        }
        if(!h.isAuto()) {
         area.aq = h.getMps(this);
        } else {
         if ( AreaUtils.dvy(dk.cuh))
  {
   area.aq = scaledHeight;
  }
  else
  {
   area.aq = scaledWidth;
  }
        }
        // The ErrorHandler value is added to area.aq and is also subtracted from the region's
        // an._4 to form the limit hK.
        int b = ErrorHandler();
        area.aq += b;
        FlowObject2 eO = ((FlowObject2)this).GetRegionAncestor();
        int hK = eO.area.an._4 - b;
        // A SubRegionArea with no room left defers to its own region ancestor, whose an._4 is used
        // without that subtraction. A limit of 0 leaves area.aq unclamped.
        if((eO is SubRegionArea) && hK==0) {
         eO = eO.GetRegionAncestor();
         hK = eO.area.an._4;
        }
        if (hK != 0)
        {
         area.aq = System.Math.Min(area.aq, hK);
        }
        return area.aq;
    }

    private float GetAspectRatio()
    {
        float ratio = 0;
        if (scaledHeight > 0)
        {
            ratio = (float)scaledWidth / (float)scaledHeight;
        }
        return ratio;
    }

    /// <summary>
    /// Sets the width to mps and recomputes the height from the current aspect ratio, falling back
    /// first to image.dhi() and then to the intrinsic ratio. Example: 300 by 150 has a ratio of 2,
    /// so reducing to 200 gives a height of 100. If no ratio is found, the height stays as it was.
    /// The force flag is not read.
    /// </summary>
    public void reduceWidthTo(int mps, bool force)
    {
        double ratio = GetAspectRatio();
        area.ao = mps;
        scaledWidth = mps;
        if (ratio == 0)
        {
            ratio = image.dhi();
        }
        if (ratio == 0 && intrinsicHeight != 0)
        {
            ratio = (double)intrinsicWidth / (double)intrinsicHeight;
        }
        if (ratio != 0)
        {
            scaledHeight = (int)(scaledWidth / ratio);
        }
    }

    /// <summary>
    /// Only the scaled width is compared; shrinkAndReturnOverflow returns null, so the box is not
    /// split.
    /// </summary>
    public override bool willAnyContentFitIn(int mps)
    {
        return (scaledWidth <= mps);
    }

    public override InlineArea shrinkAndReturnOverflow(RenderContext rc, int mps, bool forced)
    {
        return null;
    }

    public override bool isAWordWhichIsNotText()
    {
        return true;
    }

    /// <summary>
    /// A null annotation does nothing. The image block's _5, _6 and aq are passed divided by 1000,
    /// while ao and aq are passed unchanged.
    /// </summary>
    public override void appendTextObjectsToAnnotation(_19 anno)
    {
        if (anno == null)
        {
            return;
        }
        BlockContainer ja = diw();
        _12 qV = new _12(
         ja.area._5 / 1000,
         ja.area._6 / 1000,
         ja.area.aq / 1000,
         ja.area.ao,
         ja.area.aq);


        anno._1(qV);
    }

    public override AreaWriter getWriter()
    {
        return new LeaderWriter();
    }

    public override int getImpliedIPD()
    {
        return area.ao;
    }


	// The image block of an inline image.
	/// <summary>
	/// The block the image is drawn in: at the content position of this box, with the scaled size.
	/// </summary>
	public BlockContainer GetImageBlock()
	{
		if (image == null)
		{
			return null;
		}
		// A zero intrinsic dimension gives a scale of 1. Example: intrinsic 200 and scaled 100
		// give 0.5.
		float scaleX = intrinsicWidth != 0 ? (float)scaledWidth / (float)intrinsicWidth : 1f;
		float scaleY = intrinsicHeight != 0 ? (float)scaledHeight / (float)intrinsicHeight : 1f;
		BlockContainer block = new BlockContainer(image, scaledWidth, scaledHeight, scaleX, scaleY);
		block.setParent(this);
		// Moves past the start border and padding along _5, and subtracts the before border and
		// padding from _6.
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
