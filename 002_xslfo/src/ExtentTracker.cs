/// <summary>
/// Tracks a range of integer values fed through Include: the first value sets both bounds, later
/// values can only raise the upper bound, and the latest call decides whether the range counts as
/// ended. The range queries all return false until a value has been included, and IsMaximum also
/// needs the ended flag. Alongside the range it stores a label, a depth and a long stamp, which are
/// only set and read back.
/// </summary>
internal class ExtentTracker : CompositeBlock, IPositionable {
    private bool isSet;
    private bool ended;
    private int minimum;
    private int maximum;
    private long stamp;
    private int depth;
    private string label;

    public override AreaWriter getWriter() {
        return WriterProvider.GetWriter();
    }

    public void SetLabel(string value) {
        label = value;
    }

    public string IsPlacedInFlow() {
        return label;
    }

    public string RecalcIfUnlocked(RenderContext context) {
        return label;
    }

    public void ShouldKeepTogether(int value) {
        depth = value;
    }

    public int GetDepth() {
        return depth;
    }

    public bool IsSet() {
        return isSet;
    }

    /// <summary>
    /// ends is false for a split-off head (a copy of the block, which goes on after this value).
    /// </summary>
    public void Include(int value, bool ends) {
        // The flag is overwritten on every call, so a later Include with ends false makes
        // IsMaximum false again.
        ended = ends;
        if (!isSet) {
            // Only the first value sets the minimum; for example, Include(50) then Include(30)
            // leaves the range at 50..50.
            maximum = value;
            minimum = value;
            isSet = true;
            return;
        }
        maximum = System.Math.Max(maximum, value);
    }

    public bool IsMinimum(int value) {
        var result = isSet && minimum == value;
        return result;
    }

    public bool IsWithin(int value) {
        var result = isSet && minimum <= value && maximum >= value;
        return result;
    }

    public bool IsMaximum(int value) {
        var result = isSet && ended && maximum == value;
        return result;
    }

    public bool StartsAtOrBefore(int value) {
        var result = isSet && minimum <= value;
        return result;
    }

    public void SetStamp(long value) {
        stamp = value;
    }

    public long GetStamp() {
        return stamp;
    }
}
