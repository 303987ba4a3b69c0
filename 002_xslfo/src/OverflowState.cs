// the overflow layout flags of a block sequence
partial class OverflowState {
    /// <summary>
    /// One instance is shared by every block sequence a MultiColumnLayout formats.
    /// </summary>
    public bool IsFirstPass = false;
    public bool IsLastPass = false;
}
