using torbera.logging;

internal partial struct BorderCollapseState
{
	/// <summary>
	/// owner is not copied.
	/// </summary>
	public void CopyFrom(BorderCollapseState other)
	{
		width = other.width;
		style = other.style;
		color = other.color;
	}

	public void SetBorder(BorderStyle value)
	{
		owner = value;
	}

	/// <summary>
	/// Under separate borders, a row border is zeroed. The warning is logged once only if the
	/// caller passes back the returned flag.
	/// </summary>
	public bool ApplySeparateRule(TableRow row, bool warned)
	{
		if (width > 0)
		{
			width = 0;
			style = 0;
			if (!warned)
			{
				warned = true;
				Logger.getLogger().warning("fo:table row at " + row.GetLocationText() + " when border-collapse='separate' table row elements cannot have borders");
			}
		}
		return warned;
	}

	// The fields of a border side (width in millipoints, style, colour) and the short names the
	// resolvers use.
	public int width;

	public BorderStyle style;

	public ColorValue color;

	public BorderStyle owner;

	public int cuc { get { return width; } set { width = value; } }

	public bool _1(TableRow row, bool warned)
	{
		return ApplySeparateRule(row, warned);
	}
}
