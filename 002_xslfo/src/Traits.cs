/// <summary>
/// The traits of an area that are not geometry: its orientation, direction, borders, padding and
/// colours. A value type, copied with AreaCopier. FlowObject2 holds it as `traits` (also reached as
/// dk, positioning, Position and position).
/// </summary>
internal partial struct Traits
{
	/// <summary>the orientation of the area</summary>
	public Orientation cuh;
	/// <summary>the inline direction is reversed (right-to-left)</summary>
	public bool cui;
	/// <summary>borders: before, after, start, end</summary>
	public BorderCollapseState cuj;
	public BorderCollapseState _2;
	public BorderCollapseState _3;
	public BorderCollapseState _4;
	/// <summary>padding: before, after, start, end</summary>
	public Sides cuk;
	/// <summary>the background colour</summary>
	public ColorValue cul;
	/// <summary>the colour trait (rules of a leader)</summary>
	public ColorValue Color;
	/// <summary>the area takes its inline extent from its content</summary>
	public bool NeedsInlineExtent;
	/// <summary>relative-position offsets</summary>
	public Offset HorizontalOffset;
	public Offset VerticalOffset;

	public Orientation orientation { get { return cuh; } set { cuh = value; } }
	public Orientation Orientation { get { return cuh; } set { cuh = value; } }
	public Orientation Static { get { return cuh; } set { cuh = value; } }
	public Orientation BlockProgression { get { return cuh; } set { cuh = value; } }

	internal struct Sides
	{
		public int _1;
		public int _2;
		public int _3;
		public int _4;
	}

	internal struct Offset
	{
		public int value;

		public void Set(int v)
		{
			value = v;
		}

		public int Get()
		{
			return value;
		}
	}
}
