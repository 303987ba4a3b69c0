/// <summary>
/// The layout side of FlowObject2: the traits and the orientation setters.
/// </summary>
internal partial class FlowObject2
{
	public Traits traits = default(Traits);

	public ref Traits dk { get { return ref traits; } }
	public ref Traits positioning { get { return ref traits; } }
	public ref Traits Position { get { return ref traits; } }
	public ref Traits position { get { return ref traits; } }
	public ref Traits PositionType { get { return ref traits; } }

	/// <summary>
	/// Takes the orientation and works out the other traits from the properties (see
	/// ComputeTraits).
	/// </summary>
	public void ApplyOrientation(Orientation a)
	{
		SetLayoutContext(a);
		ComputeTraits();
	}

	public void SetOrientation(Orientation a)
	{
		ApplyOrientation(a);
	}

	public void _2(Orientation a)
	{
		ApplyOrientation(a);
	}

	/// <summary>
	/// The traits that come from properties: the direction (writing-mode rl-tb) of blocks and
	/// regions; for areas that draw borders, the background colour, the colour, the four borders
	/// (a style of none or hidden gives no width) and the four paddings, then the border set.
	/// </summary>
	protected void ComputeTraits()
	{
		if (this is Block || this is RegionArea)
		{
			traits.cui = "rl-tb".Equals(@get(219).getSpecified());
		}
		if (!(this is IBorderedArea))
		{
			return;
		}
		UpdateBackgroundColor();
		traits.Color = @get(131).getColor(this);
		traits.cuj = ComputeBorder(32, 33, 34);
		traits._2 = ComputeBorder(35, 36, 37);
		traits._3 = ComputeBorder(38, 39, 40);
		traits._4 = ComputeBorder(41, 42, 43);
		traits.cuk._1 = @get(56).getMps(this);
		traits.cuk._2 = @get(57).getMps(this);
		traits.cuk._3 = @get(58).getMps(this);
		traits.cuk._4 = @get(59).getMps(this);
		if (borderSet != null)
		{
			ApplyBorderSet();
		}
		ResetCachedMetrics();
	}

	private BorderCollapseState ComputeBorder(short colorId, short styleId, short widthId)
	{
		BorderCollapseState side = default(BorderCollapseState);
		side.style = BorderStyleParser.Parse(@get(styleId).getSpecified());
		if (side.style != BorderStyle.none && side.style != BorderStyle.hidden)
		{
			side.width = @get(widthId).getMps(this);
			side.color = @get(colorId).getColor(this);
		}
		return side;
	}

	/// <summary>
	/// absolute-position (id 3) is absolute or fixed: the area takes no space in the flow.
	/// </summary>
	public bool isAbsolutelyPositioned()
	{
		string value = @get(3).getSpecified();
		return "absolute".Equals(value) || "fixed".Equals(value);
	}
}
