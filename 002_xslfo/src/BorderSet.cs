using System;
using torbera.logging;

/// <summary>
/// The four border sides of an area (before, after, start, end).
/// </summary>
internal partial class BorderSet : ICloneable
{
	protected BorderCollapseState[] sides = new BorderCollapseState[4];
	protected int[] precedences = new int[4];
	/// <summary>the borders are drawn once per row covered (table cells)</summary>
	private bool perRow;

	public BorderSet()
	{
	}

	public void setBorder(BorderSide side, BorderCollapseState state)
	{
		sides[(int)side] = state;
	}

	public void setBorder(BorderSide side, BorderStyle style, int width, ColorValue color, int precedence)
	{
		sides[(int)side].style = style;
		sides[(int)side].width = width;
		sides[(int)side].color = color;
		precedences[(int)side] = precedence;
	}

	public BorderCollapseState getBorder(BorderSide side)
	{
		return sides[(int)side];
	}

	public int getPrecedence(BorderSide side)
	{
		return precedences[(int)side];
	}

	/// <summary>
	/// True when a side has a visible border: a width and a style other than none or hidden.
	/// </summary>
	public bool hasAny()
	{
		for (int i = 0; i < sides.Length; i++)
		{
			if (IsVisible(sides[i]))
			{
				return true;
			}
		}
		return false;
	}

	private static bool IsVisible(BorderCollapseState side)
	{
		return side.width > 0 && side.style != BorderStyle.none && side.style != BorderStyle.hidden;
	}

	public int getMaxBorderWidthBefore()
	{
		return IsVisible(sides[(int)BorderSide.Before]) ? sides[(int)BorderSide.Before].width : 0;
	}

	public int getMaxBorderWidthAfter()
	{
		return IsVisible(sides[(int)BorderSide.After]) ? sides[(int)BorderSide.After].width : 0;
	}

	public bool _1()
	{
		return perRow;
	}

	public void _1(bool value)
	{
		perRow = value;
	}

	public virtual object Clone()
	{
		BorderSet copy = (BorderSet)MemberwiseClone();
		copy.sides = (BorderCollapseState[])sides.Clone();
		copy.precedences = (int[])precedences.Clone();
		return copy;
	}

	public void dump()
	{
		for (int i = 0; i < sides.Length; i++)
		{
			Logger.getLogger().debug(((BorderSide)i) + ": width=" + sides[i].width + " style=" + sides[i].style);
		}
	}
}
