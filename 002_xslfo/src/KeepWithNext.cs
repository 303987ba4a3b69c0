/// <summary>
/// The keep-with-next of a block, as the page breaker sees it.
/// </summary>
internal partial class KeepWithNext
{
	public bool _1;
	public bool _2;
	public bool _3;
	public bool WithinLine;

	public bool WithinPage { get { return _1; } set { _1 = value; } }
	public bool withinPage { get { return _1; } set { _1 = value; } }
	public bool WithinColumn { get { return _2; } set { _2 = value; } }
	public bool withinColumn { get { return _2; } set { _2 = value; } }
	/// <summary>the keep comes from the last child</summary>
	public bool FromChild { get { return _3; } set { _3 = value; } }
	public bool fromChild { get { return _3; } set { _3 = value; } }
}
