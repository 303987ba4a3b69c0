/// <summary>
/// The basic-link state stamped onto text nodes while a link is open.
/// </summary>
internal partial class TextState
{
	/// <summary>
	/// true while a link is open
	/// </summary>
	public bool cef;

	/// <summary>
	/// the number of the current state
	/// </summary>
	public int cee;

	/// <summary>
	/// the link whose destination properties are copied onto the text
	/// </summary>
	public EmptyFlowBox _1;
}
