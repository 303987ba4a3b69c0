/// <summary>
/// A block that goes to the footnote region of a page. Its number is the number of the footnote
/// citation it belongs to.
/// </summary>
internal partial class FootnoteItem : CompositeBlock
{
	public FootnoteItem()
	{
	}

	/// <summary>
	/// The number of the enclosing footnote citation, or 0 when there is none.
	/// </summary>
	public int GetFootnoteNumber()
	{
		for (FlowObject2 node = GetParent(); node != null; node = node.GetParent())
		{
			if (node is ReplacedNode)
			{
				return ((ReplacedNode)node).GetBuilder();
			}
		}
		return 0;
	}

	public override string getBlockDescriptionForErrorMessages()
	{
		return "footnote";
	}
}

/// <summary>
/// fo:footnote-body.
/// </summary>
internal partial class FootnoteBlock : FootnoteItem
{
	public FootnoteBlock()
	{
	}
}
