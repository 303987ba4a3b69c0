internal partial class InlineArea
{
	/// <summary>
	/// The inter-word spaces this inline offers for justification. A leader sets it to 0.
	/// </summary>
	protected int spaceCount;
}
