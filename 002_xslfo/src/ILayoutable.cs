/// <summary>
/// Lays out the top-level blocks of one region (SingleColumnLayout, MultiColumnLayout).
/// overflow receives the blocks and block remainders that do not fit, followed by the blocks not
/// laid out; a null overflow means the region takes all its blocks.
/// </summary>
internal partial interface ILayoutable
{
	void layout(LayoutContext context, ObjectList overflow);
}
