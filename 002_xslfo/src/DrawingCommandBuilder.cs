using System;
using torbera.logging;
using System.Diagnostics;

/// <summary>
/// Records drawing operations in call order; each setter only appends, so the list order is the
/// paint order.
/// </summary>
internal class DrawingCommandBuilder : LayoutObject, IPositionable {
  private int pendingX;
  private int pendingY;
  private bool hasPendingPosition;
  private int currentX;
  private int currentY;
  private bool hasCurrentPoint;
  private int lineWidth;
  private ColorValue strokeColor;
  private ColorValue fillColor;
  private ObjectList operations = new ObjectList();
  private int minY = 0;
  private int maxY = 0;

  public DrawingCommandBuilder( int prior ) {
    area.at = prior;
  }



    public int GetLineWidth() {
    return lineWidth;
  }

    public DrawingCommandBuilder SetStrokeColor( ColorValue a ) {
    // A repeated colour adds nothing, so only real changes reach the operation list.
    if ( strokeColor == null || ! strokeColor.Equals( a ) ) {
      // A second colour change first strokes the path so far in the old colour (the operator named
      // SaveStateOperator writes S), then re-emits the last line end as a point so the path
      // resumes where it stopped.
      if ( strokeColor != null ) {
        operations.Add( PaintOperators.SaveStateOperator );
        int b = operations.Count - 1;
        LineToOperation c = null;
        // Scans backward for the most recent line operation; with none, no point is re-emitted.
        while ( b >= 0 ) {
          if ( operations[ b ] is LineToOperation ) {
            c = (LineToOperation)operations[ b ];
            break;
          }
          b--;
        }
        if ( c != null ) {
          operations.Add( new PointOperation( c.GetX(), c.GetY() ) );
        }
      }
      operations.Add( new StrokeColorOperation( a ) );
      strokeColor = a;
    }
    return this;
  }

    public DrawingCommandBuilder SetFillColor( ColorValue a ) {
    if ( fillColor == null || ! fillColor.Equals( a ) ) {
      // Same pattern as the stroke colour: the path so far is filled in the old colour (the
      // operator named RestoreStateOperator writes f) before the new colour is set.
      if ( fillColor != null ) {
        operations.Add( PaintOperators.RestoreStateOperator );
        int b = operations.Count - 1;
        LineToOperation c = null;
        while ( b >= 0 ) {
          if ( operations[ b ] is LineToOperation ) {
            c = (LineToOperation)operations[ b ];
            break;
          }
          b--;
        }
        if ( c != null ) {
          operations.Add( new PointOperation( c.GetX(), c.GetY() ) );
        }
      }
      operations.Add( new FillColorOperation( a ) );
      fillColor = a;
    }
    return this;
  }

    /// <summary>
    /// The position is stored, not drawn, until FlushPendingPosition is called.
    /// </summary>
    public void SetPendingPosition( int a, int b ) {
    pendingX = a;
    pendingY = b;
    hasPendingPosition = true;
  }

    public void FlushPendingPosition() {
    if ( hasPendingPosition ) {
      // Cleared before drawing so a second flush adds nothing.
      hasPendingPosition = false;
      ShiftArea( pendingX, pendingY );
    }
  }

    public DrawingCommandBuilder ClosePath() {
    operations.Add( PaintOperators.ClosePathOperator );
    // Closing the path leaves no current point until the next line.
    hasCurrentPoint = false;
    return this;
  }

    public DrawingCommandBuilder ShouldKeepTogether( int a ) {
    // Appends a width operation only when the width changes; an equal width adds nothing.
    if ( a != lineWidth ) {
      lineWidth = a;
      operations.Add( new LineWidthOperation( a ) );
    }
    return this;
  }

    public DrawingCommandBuilder MoveToPoint( int a, int b ) {
    // A move updates the current coordinates but does not set the current-point flag; only line
    // operations do.
    operations.Add( new PointOperation( a, b ) );
    currentX = a;
    currentY = b;
    TrackY( b );
    return this;
  }

    public DrawingCommandBuilder CurveTo( int a, int b, int c, int d ) {
    // The operation takes (top, left, width, height) and draws the rectangle left, top, width,
    // -height, so x = a and y = b are handed over as (b, a); it spans y from b down to b - d.
    operations.Add( new CurveOperation( b, a, c, d ) );
    TrackY( b );
    TrackY( b - d );
    return this;
  }

    public DrawingCommandBuilder MoveTo( Point a ) {
    operations.Add( new PointOperation( a._1, a._2 ) );
    currentX = a._1;
    currentY = a._2;
    TrackY( a._2 );
    return this;
  }

    public DrawingCommandBuilder ShiftArea( int a, int b ) {
    operations.Add( new LineToOperation( a, b ) );
    currentX = a;
    currentY = b;
    hasCurrentPoint = true;
    TrackY( b );
    return this;
  }

    public DrawingCommandBuilder GetPageAncestor() {
    operations.Add( PaintOperators.StrokeOperator );
    return this;
  }

    public DrawingCommandBuilder GetRegionAncestor() {
    operations.Add( PaintOperators.FillOperator );
    return this;
  }

    public DrawingCommandBuilder InheritPageSequenceValue() {
    operations.Add( PaintOperators.ClipOperator );
    return this;
  }

    public DrawingCommandBuilder LineToPoint( Point a ) {
    operations.Add( new LineToOperation( a._1, a._2 ) );
    currentX = a._1;
    currentY = a._2;
    hasCurrentPoint = true;
    TrackY( a._2 );
    return this;
  }


    public bool IsAtPoint( int a,  int b ) {
    // Compares against the last move or line end, even after ClosePath cleared the flag.
    return ( currentX == a && currentY == b );
  }

    public bool HasCurrentPoint() {
    return hasCurrentPoint;
  }

    public ObjectList GetOperations() {
    return operations;
  }

    public int GetOperationCount() {
    return operations.Count;
  }

    public DrawingCommandBuilder ResetCachedMetrics() {
    operations.Add( PaintOperators.SaveStateOperator );
    return this;
  }

    public DrawingCommandBuilder ComputeRegionBefore() {
    operations.Add( PaintOperators.RestoreStateOperator );
    return this;
  }

    public DrawingCommandBuilder ComputeRegionAfter() {
    operations.Add( PaintOperators.ApplyClipOperator );
    return this;
  }

  /// <summary>
  /// Widens the recorded y span (which starts at the origin, 0) to take in y.
  /// </summary>
  private void TrackY( int y ) {
    minY = Math.Min( minY, y );
    maxY = Math.Max( maxY, y );
  }

  public override void recalcOwnBPDAfterLockCheck( RenderContext rc ) {
    // Height is the y span recorded by the moves, lines and rectangles drawn.
    area.aq = maxY-minY;
  }

  public override void positionObjectsOnPage( PageLayout page ) {
    // Adds the stored offset; y is subtracted because page y runs opposite to the offset.
    area._5+=OffsetX;
    area._6-=OffsetY;

  }

  public override void dumpPosition() {
    System.Diagnostics.Trace.IndentLevel++;
    System.Diagnostics.Trace.IndentLevel--;
  }

    public DrawingCommandBuilder BeginGroup() {
    operations.Add( PaintOperators.BeginGroupOperator );
    return this;
  }

    public DrawingCommandBuilder EndGroup() {
    operations.Add( PaintOperators.EndGroupOperator );
    return this;
  }

  public AreaWriter getWriter() {
    return WriterFactory._1();
  }
}
