using System;

class RuleBlock : LayoutObject {
    
    private int lineWidth;

    public RuleBlock(int x, int y, int widthMps, int heightMps, int lineWidthMps) {
        this.area.ao = widthMps;
        this.area.aq = heightMps;
        this.lineWidth = lineWidthMps;

        this.OffsetX = x;
        this.OffsetY = y;
    }

    public override void recalcOwnBPDAfterLockCheck(RenderContext rc) {
        // Height becomes the larger of OffsetY and the current height, made positive. OffsetY 10
        // with height 3 gives 10; OffsetY -5 with height 3 gives 3.
        this.area.aq = System.Math.Abs(System.Math.Max(this.OffsetY, this.area.aq));
    }

    public override void positionObjectsOnPage(PageLayout page) {
        // set inline coordinates to relative coordinates of page.
        this.area._5 += this.OffsetX;
        // Not idempotent: each call shifts the area again. x grows by the offset while y is
        // reduced by it.
        this.area._6 -= this.OffsetY;
    }
	
	/**
    ** determines the line width if this is a line
    **/
	public int GetLineWidth() 
	{	
		return this.lineWidth;
	}
}
