/// <summary>
/// An inline area whose height comes from the block dimension; recalculating its block-progression
/// dimension always reports it unchanged.
/// </summary>
internal class BlockDimensionBox : InlineArea, ReversibleArea {
    public BlockDimensionBox(float fontSize, PageLayout page) : base(fontSize, page) {
    }
    public override HeightSource getHeightSource() {
        return HeightSource.BlockDimension;
    }
    public override int recalculateBlockProgressionDimension() {
        return DimensionCodes.Unchanged;
    }
}
