/// <summary>
/// The state of a number sequence: the current value, the value last displayed, and whether the
/// value is incremented before or after it is shown.
/// </summary>
internal partial class SequenceState
{
	public int CurrentValue;
	public bool IsPreIncrement;
	public bool IsPostIncrement;
	/// <summary>the value last displayed</summary>
	public int cdv;

	public int DisplayedValue { get { return cdv; } set { cdv = value; } }
}
