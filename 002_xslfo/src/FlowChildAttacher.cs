/// <summary>
/// Sets a block's parent to its nearest flow base, marks it first in page, and returns false.
/// </summary>
class FlowChildAttacher : ChildAttacher
{
    public override bool attachChildObjectToParent(LayoutContext context, AttachableBlock block)
    {
        FlowBase ln = block.FindParentFlowBase();
        block.setParent(ln);
        ((Block)block).SetFirstInPage(true);
        return false;
    }
}
