/*
 * Maps a border-style keyword to a BorderStyle value by exact, case-sensitive string comparison,
 * so "Solid" is not recognised.
 */
using System;

internal class BorderStyleParser
{
	public static BorderStyle Parse(string a)
	{
		// Null, empty and unknown keywords all end as none, so parsing never throws.
		if (a == null || a.Length == 0)
			return BorderStyle.none;
		if ("none".Equals(a))
			return BorderStyle.none;
		if ("solid".Equals(a))
			return BorderStyle.solid;
		if ("hidden".Equals(a))
			return BorderStyle.hidden;
		if ("dotted".Equals(a))
			return BorderStyle.dotted;
		if ("dashed".Equals(a))
			return BorderStyle.dashed;
		if ("groove".Equals(a))
			return BorderStyle.groove;
		if ("ridge".Equals(a))
			return BorderStyle.ridge;
		if ("inset".Equals(a))
			return BorderStyle.inset;
		if ("outset".Equals(a))
			return BorderStyle.outset;
		// The keyword double maps to the member named doubled.
		if ("double".Equals(a))
			return BorderStyle.doubled;

		return BorderStyle.none;

	}

}
