internal partial struct BorderSides
{
	/// <summary>
	/// Puts one side value in the cmw member of all four sides.
	/// </summary>
	public void SetAllSides(BorderSide side)
	{
		top.cmw = side;
		right.cmw = side;
		bottom.cmw = side;
		left.cmw = side;
	}
}
