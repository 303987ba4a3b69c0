using System;

/// <summary>
/// Plain mutable holder of an enabled flag and four integer positions.
/// </summary>
internal class PositionState
{
	public bool Enabled;
	public int Index;
	public int Low;
	public int High;
	public int Span;

	public PositionState()
	{
	}
}
