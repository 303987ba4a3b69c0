partial class OverflowState {
    /// <summary>a block of the run has overflowed its column</summary>
    public bool Overflowed = false;
    /// <summary>the overflow has been logged</summary>
    public bool Reported = false;
}
