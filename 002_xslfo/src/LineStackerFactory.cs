/// <summary>
/// Cannot be instantiated; only the static createStacker is used.
/// </summary>
internal class LineStackerFactory
{
	private LineStackerFactory()
	{
	}

	// Picks the stacker for a line set from its line-stacking-strategy and the orientation.
	/// <summary>
	/// line-height gives the justified stackers (every line the line-height), font-height the end
	/// stackers (at least the font size plus leading), and max-height, the default, the aligned
	/// stackers (the tallest content plus leading).
	/// </summary>
	public static LineStackerBase createStacker(RenderContext rc, LineBlockArea lineSet, Orientation orientation)
	{
		FlowObject2 owner = lineSet.GetParent();
		if (owner == null)
		{
			owner = lineSet;
		}
		string strategy = owner.@get(113).getSpecified();
		if ("line-height".Equals(strategy))
		{
			switch (orientation)
			{
				case Orientation.Rotate90:
					return new JustifiedStackerRot90(rc);
				case Orientation.Rotate180:
					return new JustifiedStackerRot180(rc);
				case Orientation.Rotate270:
					return new JustifiedStackerRot270(rc);
				default:
					return new JustifiedStackerRot0(rc);
			}
		}
		if ("font-height".Equals(strategy))
		{
			switch (orientation)
			{
				case Orientation.Rotate90:
					return new EndStackerRot90(rc);
				case Orientation.Rotate180:
					return new EndStackerRot180(rc);
				case Orientation.Rotate270:
					return new EndStackerRot270(rc);
				default:
					return new EndStackerRot0(rc);
			}
		}
		switch (orientation)
		{
			case Orientation.Rotate90:
				return new AlignedStackerRot90(rc);
			case Orientation.Rotate180:
				return new AlignedStackerRot180(rc);
			case Orientation.Rotate270:
				return new AlignedStackerRot270(rc);
			default:
				return new AlignedStackerRot0(rc);
		}
	}
}
