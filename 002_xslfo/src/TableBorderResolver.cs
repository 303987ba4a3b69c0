/*
 * Resolves the borders of a table's rows. The header, then the footer, then each body is
 * processed, with rows visited in list order. For each row, _1 is called on four border entries of
 * row.dk in order, threading borderFlag through. Each section's cached metrics are reset
 * afterwards.
 */
using System;
using xslfo.properties;

class TableBorderResolver : BorderResolver
{
    /// <summary>
    /// Carries the result from one border call to the next, across rows and sections, and is never
    /// reset between them.
    /// </summary>
    private Boolean borderFlag;

    public override void init(RenderContext rc, TableArea table)
    {
        fa = rc;
        fb = table;
    }

    public override void resolve()
    {
        // No table from init means nothing is resolved.
        if (fb == null)
        {
            return;
        }
        TableHeader header = fb.GetHeader();
        if (header != null)
        {
            ResolveBody(header);
            header.ResetCachedMetrics();
        }
        TableFooter footer = fb.GetFooter();
        if (footer != null)
        {
            ResolveBody(footer);
            footer.ResetCachedMetrics();
        }
        foreach (TableBody body in fb.GetBodies())
        {
            ResolveBody(body);
            body.ResetCachedMetrics();
        }
    }

    private void ResolveBody(TableBody body)
    {
        for (RowNode node = body.GetRowGroup().GetHeadNode(); node != null; node = node.Next)
        {
            TableRow row = node.Row;
            borderFlag = row.dk._2._1(row, borderFlag);
            borderFlag = row.dk.cuj._1(row, borderFlag);
            borderFlag = row.dk._3._1(row, borderFlag);
            borderFlag = row.dk._4._1(row, borderFlag);
        }
    }

}
