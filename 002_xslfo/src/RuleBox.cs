/*
 * Rule layout object; placement adds the x offset to the area and subtracts the y offset.
 */
using System;

internal class RuleBox : LayoutObject
{

  private int lineWidth;

  public RuleBox( int x, int y, int widthMps, int heightMps, int lineWidthMps ) {
    area.ao = widthMps;
    area.aq = heightMps;
    lineWidth = lineWidthMps;
    OffsetX = x;
    OffsetY = y;
  }

  public override int recalculateBlockProgressionDimension() {
    // Height becomes |max(OffsetY, height)|; for example, OffsetY -5 and height -8 give 5.
    area.aq = Math.Abs( Math.Max( OffsetY, area.aq ) );
    return area.aq;
  }

  public override void positionObjectsOnPage( PageLayout page ) {
    area._5+=OffsetX;
    area._6-=OffsetY;
  }

  public int GetLineWidth() {
    return lineWidth;
  }
}
