/// <summary>
/// NEW-LINE CHARACTER
/// This is a special (new-line) character used to represent a new-line (\n) inside a paragraph.
/// Each instance of a SpaceBox class occupies its own little memory.
/// </summary>
class SpaceBox : InlineArea
{
	/// <summary>
	/// NEW-LINE CHARACTER CONSTRUCTOR
	/// </summary>
	/// <param name="fontSize">Font size of this character</param>
	/// <param name="page">A reference back to the page this is placed on</param>
	public SpaceBox(float fontSize, PageLayout page) : base(fontSize, page)
	{
	}
	/// <summary>
	/// Getter for whether the character is a new-line character
	/// </summary>
	/// <returns>TRUE</returns>
	public override bool isLineBreak()
	{
		// Every instance reports a break whatever its font size or page, so the layout engine
		// starts a new line here.
		return true;
	}
}
