using System;
using xslfo;
using xslfo.properties;

partial class BorderUtil
{
    private BorderUtil()
    {
    }

    /// <summary>
    /// Any value other than "separate" counts as collapsed.
    /// </summary>
    public static Boolean IsSeparateBorders(FlowObject2 node)
    {
        Boolean separate = false;
        String value = node.get(197).getString();
        if ("separate".Equals(value))
        {
            separate = true;
        }
        return separate;
    }

    public static Boolean IsCollapsedBorders(FlowObject2 node)
    {
        return !IsSeparateBorders(node);
    }

    /// <summary>
    /// Both spacings come from the BorderSeparation property. The cast throws if that property
    /// holds another type.
    /// </summary>
    public static int GetInlineBorderSpacing(FlowObject2 node)
    {
        BorderSeparation separation = (BorderSeparation)node.get(199);
        return separation.get(259).getMps(node);
    }

    public static int GetBlockBorderSpacing(FlowObject2 node)
    {
        BorderSeparation separation = (BorderSeparation) node.get(199);
        xslfo.properties.Property spacing = separation.get(260);
        return spacing.getMps(node);
    }

}
