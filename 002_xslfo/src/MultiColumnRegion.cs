/// <summary>
/// Splits area.ao into columnCount columns separated by columnGap and gives each column's left
/// offset and a grid unit of gap plus width. The column width is computed on first need and cached,
/// so the gap must be set before that. GetSpilloverRegion builds, once, a sub-region one column
/// wide at the region's left edge.
/// </summary>
class MultiColumnRegion : SingleColumnRegion {
    
    private SubRegionArea shadowArea;
    private int columnCount;
    private int columnGap;
    private int totalHeight;
    private int columnWidth;
    private xslfo.collections.GenericMap map;

    public MultiColumnRegion(RenderContext rc, PageLayout page, string name, int colCount, AreaType type) : base(rc, page, name, type) {
        map = new xslfo.collections.GenericMap();
        columnCount = colCount;
    }
    
    public void ShouldKeepTogether(int colGap) {
        this.columnGap = colGap;
    }

    /// <summary>
    /// Uses columnWidth as stored. With area._5 50, gap 10 and width 100, column 2 starts at 270.
    /// </summary>
    public int GetColumnOffset(int colNumber) {
        int colNodeLeftOffset = area._5 + (colNumber * (columnGap + columnWidth));
        return colNodeLeftOffset;
    }

    // (col-gap + col-width) aka the grid unit
    public int InitializeNodeId() {
        if (columnWidth == 0) {
            ComputeColumnWidth();
        }
        return columnGap + columnWidth;
    }

    /// <summary>
    /// With area.ao 320, three columns and gap 10, the width left is 320 - 20 = 300, so each column
    /// is 100. With no columns, a warning is logged and columnWidth stays 0, so later callers try
    /// again.
    /// </summary>
    private void ComputeColumnWidth() {
        totalHeight = columnCount * getBlockProgressionDimension();
        int tmp = area.ao;
        tmp -= (columnCount - 1) * columnGap;
        if (columnCount == 0) {
            torbera.logging.Logger.getLogger().warning("FORegion has no columns");
            return;
        }
        columnWidth = tmp / columnCount;
    }

    public override int getColumnCount() {
        return columnCount;
    }
    public override int getColumnWidth(bool allColumns) {
        if (allColumns) {
            return area.ao;
        }
        if (columnWidth == 0) {
            ComputeColumnWidth();
        }
        return columnWidth;
    }
    
    /// <summary>
    /// Built on the first call and cached; later calls return it without using parent.
    /// </summary>
    public RegionArea GetSpilloverRegion(RegionArea parent) {
        if (shadowArea == null) {

            if (columnWidth == 0) {
                ComputeColumnWidth();
            }

            shadowArea = new SubRegionArea();
            shadowArea.area._5 = area._5;
            shadowArea.area.ao = columnWidth;
            if (!dk.cui) {
                shadowArea.area.an._1 = shadowArea.area._5 + GetTotalBeforeSpace();
            } else {
                shadowArea.area.an._1 = shadowArea.area._5 + GetTotalEndSpace();
            }
            shadowArea.area.an._3 = columnWidth - GetTotalInlineSpace();
            shadowArea.area.aq = area.aq;

            shadowArea.setParent(parent);
            shadowArea._2(0);
        }
        return shadowArea;
    }

	/// <summary>
	/// sets the column gap (ShouldKeepTogether)
	/// </summary>
	public void _1(int colGap)
	{
		ShouldKeepTogether(colGap);
	}
}
