// the overflow layout flags of a block sequence
class OverflowState {
    /// <summary>
    /// One instance is shared by every block sequence a MultiColumnLayout formats.
    /// </summary>
    public bool IsFirstPass = false;
    public bool IsLastPass = false;

    /// <summary>a block of the run has overflowed its column</summary>
    public bool Overflowed = false;
    /// <summary>the overflow has been logged</summary>
    public bool Reported = false;
}
