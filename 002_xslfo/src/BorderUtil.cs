using System;
using xslfo;
using xslfo.properties;

class BorderUtil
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

    // The border-model tests under the names the table code uses, and the border height a row adds
    // under collapsed borders.
    public static bool _1(FlowObject2 node)
    {
        return IsCollapsedBorders(node);
    }

    public static bool IsCollapsed(FlowObject2 node)
    {
        return IsCollapsedBorders(node);
    }

    public static bool Resolve(FlowObject2 node)
    {
        return IsCollapsedBorders(node);
    }

    public static bool _2(FlowObject2 node)
    {
        return IsSeparateBorders(node);
    }

    /// <summary>
    /// Under collapsed borders a row adds its own before and after border widths to its height
    /// in place of its whole block extent. The collapsed resolver moves row borders into the
    /// cells, so after resolution this is 0.
    /// </summary>
    public static int GetCollapsedBorderHeight(FlowObject2 row)
    {
        return row.dk.cuj.width + row.dk._2.width;
    }

    /// <summary>
    /// Under separate borders, the block-progression border-separation of the table that holds
    /// node: a row keeps it before its cells, the table once more after its last row. 0 under
    /// collapsed borders or outside a table.
    /// </summary>
    public static int GetRowSeparation(FlowObject2 node)
    {
        TableArea table = node.GetListSelfOrAncestor();
        if (table == null || !IsSeparateBorders(table))
        {
            return 0;
        }
        return GetBlockBorderSpacing(table);
    }

    public static int dwt(FlowObject2 row)
    {
        return GetCollapsedBorderHeight(row);
    }

    public static int GetBorderAllowance(FlowObject2 row)
    {
        return GetCollapsedBorderHeight(row);
    }
}
