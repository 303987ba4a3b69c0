/// <summary>
/// Cached extents of a FlowObject2: each flag says whether the value beside it is valid.
/// </summary>
internal partial struct CachedExtents
{
	public bool _1;
	public bool _2;
	public bool _3;
	public bool _4;
	public int cjl;
	public int cjm;
	public int cjn;
	public int cjo;
}
