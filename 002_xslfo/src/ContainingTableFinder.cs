/*
 * Returns the TableArea that is the node itself or its nearest table ancestor. When there is none,
 * it logs a severe message and returns null.
 */
using System;
using torbera.logging;

class ContainingTableFinder
{
    private ContainingTableFinder()
    {
    }

    public static TableArea GetContainingTable(FlowObject2 node)
    {
        TableArea table = node.GetListSelfOrAncestor();
        if (table == null)
        {
            Logger.getLogger().severe("Cannot find containing table for an Object of type " + node.GetType().Name);
        }
        return table;
    }
}
