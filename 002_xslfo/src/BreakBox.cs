/// <summary>
/// An inline area counted as white space that reports no content fits for any mps value, ignores
/// non-space expansion, and supplies the registry's NullWriter as its writer.
/// </summary>
internal class BreakBox : InlineArea, IPositionable {
    public BreakBox(float fontSize, PageLayout page) : base(fontSize, page) {
    }
    public override bool willAnyContentFitIn(int mps) {
        return false;
    }
    public override bool isWhiteSpace() {
        return true;
    }
    public override void expandNonSpacesBy(float increase) {
    }
    public override AreaWriter getWriter() {
        return WriterRegistry.NullWriter;
    }
}
