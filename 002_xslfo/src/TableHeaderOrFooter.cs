/// <summary>
/// Extends TableBody with rows filled in from retrieved table markers. AddMarker collects retrieve
/// elements. RecalcIfUnlocked first removes the marker rows added last time. Then, for each
/// retrieve element, it picks a marker from the containing table, cuts off the rows after the
/// insert point, and parses the marker's content while addingMarkerRows is set, so any row that
/// arrives through AddRow in that time is recorded as a marker row. The cut rows are then put back.
/// If marker rows were added and positionChildBlocks has run before, the body is positioned again
/// with the saved layoutContext.
/// </summary>
internal abstract class TableHeaderOrFooter : TableBody, System.ICloneable {
    /// <summary>
    /// Set only around the marker parse and cleared in its finally block, so an exception does not
    /// leave later AddRow calls classed as marker rows.
    /// </summary>
    private bool addingMarkerRows;

    /// <summary>
    /// Retrieve elements from AddMarker; null until the first is added.
    /// </summary>
    private ObjectList markers;

    /// <summary>
    /// Rows added while addingMarkerRows is false.
    /// </summary>
    private ObjectList ownRows = new ObjectList();

    /// <summary>
    /// Rows added during a marker parse; RemoveMarkerRows takes them out of the row list before the
    /// next retrieval.
    /// </summary>
    private ObjectList markerRows = new ObjectList();

    protected TableHeaderOrFooter()
    {
    }

    /// <summary>
    /// Records the row in one of the two lists, then appends it as TableBody does; null is ignored.
    /// </summary>
    public override void AddRow(TableRow row)
    {
        if (row != null)
        {
            if (addingMarkerRows)
            {
                markerRows._1(row);
            }
            else
            {
                ownRows._1(row);
            }
            base.AddRow(row);
        }
    }

    /// <summary>
    /// TableBody.positionChildBlocks also exempts these bodies from its overflow stop.
    /// </summary>
    public override bool permitRenderOfPartialTable()
    {
        return false;
    }

    public override object Clone()
    {
        TableHeaderOrFooter copy = (TableHeaderOrFooter)base.Clone();
        // The copy's rows are copies too: it takes out its own marker rows, those at the places
        // of this one's.
        copy.markerRows = new ObjectList();
        // The loop stops at the end of the shorter of the two row lists.
        for (int i = 0; i < GetRowGroup().GetRowCount() && i < copy.GetRowGroup().GetRowCount(); i++)
        {
            if (markerRows.Contains(GetRowGroup().GetRow(i)))
            {
                copy.markerRows._1(copy.GetRowGroup().GetRow(i));
            }
        }
        return copy;
    }

    /// <summary>
    /// True once at least one retrieve element has been added.
    /// </summary>
    public bool IsPlacedInFlow()
    {
        if (markers != null && markers.dmj() > 0)
        {
            return true;
        }
        return false;
    }

    public void AddMarker(MarkerArea row)
    {
        if (markers == null)
        {
            markers = new ObjectList();
        }
        markers._1(row);
    }

    /// <summary>
    /// Removes each recorded marker row through InsertRow, which removes rows, then clears
    /// markerRows so rows from an earlier retrieval do not remain.
    /// </summary>
    private void RemoveMarkerRows()
    {
        if (markerRows.dmj() == 0)
        {
            return;
        }
        for (int counter = 0; counter < markerRows.dmj(); ++counter)
        {
            TableRow row = (TableRow)markerRows[counter];
            {
                InsertRow(row);
            }
        }
        markerRows.Clear();
    }

    /// <summary>
    /// Hides TableBody's protected method of the same name rather than overriding it.
    /// </summary>
    public void RecalcIfUnlocked(RenderContext rc)
    {
        // Runs even when there are no markers, so old marker rows are always removed.
        RemoveMarkerRows();
        if (markers == null || markers.dmj() == 0)
        {
            return;
        }
        // Without a containing table it logs and returns, with the old marker rows already gone.
        TableArea table = GetListSelfOrAncestor();
        if (table == null)
        {
            torbera.logging.Logger.getLogger().severe("FOTableHeaderOrFooter::beforePositioningChildBlocks cannot find containing table");
            return;
        }
        // Candidates are the table's markers, its footnotes and every item the visitor collects
        // from the whole table, in that order.
        ObjectList tgbClone = new ObjectList();
        tgbClone._1(table.GetMarkers());
        ObjectList dtcl = table.GetFootnotes();
        tgbClone._1(dtcl);
        ObjectList allMarkersInHeader = new ObjectList();
        TypedChildCollectingVisitor mv = new TypedChildCollectingVisitor(allMarkersInHeader);
        table.accept(mv);
        tgbClone._1(allMarkersInHeader);
        for (int counter = 0; counter < markers.Count; ++counter)
        {
            MarkerArea marker = (MarkerArea)markers[counter];
            string nro = marker.@get(169).getSpecified();
            string spos = marker.@get(173).getSpecified();
            string pb = marker.@get(172).getSpecified();
            // A missing class name, or one that ConfigFlags._1 accepts, skips this retrieve
            // element.
            if (! marker.HasSpecifiedProperty((short)169))
            {
                torbera.logging.Logger.getLogger().warning("fo:retrieve-table-marker has no retrieve-class-name attribute");
                continue;
            }
            else if (ConfigFlags._1(nro))
            {
                torbera.logging.Logger.getLogger().warning("fo:retrieve-table-marker has empty retrieve-class-name attribute");
                continue;
            }
            // get value x from the fo:retrieve-table-marker element
            int x = marker.IsPlacedInFlow();
            // check if x is higher as all rows in this table
            if (x > GetRowCount())
            {
                torbera.logging.Logger.getLogger().severe("FOTableHeaderOrFooter::beforePositioningChildBlocks, insertAfter=" + x + " row count is " + GetRowCount());
                continue;
            }
            // Marker rows inserted by earlier retrieve elements shift the insert point: x of 2
            // after an earlier insert of 3 rows becomes 5.
            x += markerRows.dmj();
            ExtentTracker foundMarker = null;
            ObjectList possibleMarkers = null;
            // For the "page" scope, only candidates within rc.dua().dqk() or collected by the
            // table visit are kept; any other scope keeps all candidates.
            if ("page".Equals(spos))
            {
                possibleMarkers = new ObjectList();
                foreach (ExtentTracker tmp in tgbClone)
                {
                    if (tmp.IsWithin(rc.dua().dqk()))
                    {
                        possibleMarkers._1(tmp);
                    }
                    else if (allMarkersInHeader.Contains(tmp))
                    {
                        possibleMarkers._1(tmp);
                    }
                }
            }
            else
            {
                possibleMarkers = tgbClone;
            }
            // Only markers of the retrieved class count, for the first and last positions too.
            ObjectList namedMarkers = new ObjectList();
            foreach (ExtentTracker tmp in possibleMarkers)
            {
                if (nro.Equals(tmp.@get(168).getSpecified()))
                {
                    namedMarkers._1(tmp);
                }
            }
            possibleMarkers = namedMarkers;
            if (possibleMarkers != null && possibleMarkers.dmj() > 0)
            {
                if ("last-starting-within-table".Equals(pb))
                {
                    foundMarker = (ExtentTracker)possibleMarkers._2();
                }
                else if ("first-starting-within-table".Equals(pb))
                {
                    foundMarker = (ExtentTracker)possibleMarkers._1();
                }
                else
                {
                    // For any other position value the last match in list order wins.
                    foreach (ExtentTracker tmp in possibleMarkers)
                    {
                        string fname = tmp.@get(168).getSpecified();
                        // A header takes, beyond the page scope, only markers already placed on a
                        // page: the rows that follow it have not ended yet.
                        if (nro.Equals(fname) && (!(this is TableHeader) || "page".Equals(spos) || tmp.StartsAtOrBefore(rc.dua().dqk())))
                        {
                            foundMarker = tmp;
                        }
                    }
                }
            }
            // Without a match, this retrieve element adds nothing and the rows stay as they are.
            if (foundMarker == null)
            {
                torbera.logging.Logger.getLogger().warning("fo:retrieve-table-marker has retrieve-class-name \"" + nro + "\" but no such marker found in table");
                continue;
            }
            ObjectList removed = new ObjectList();
            // remove rows from x to body row length
            RowList olg = GetRowGroup();
            // Rows past x are cut and kept, so rows appended during the parse land right after row
            // x.
            while (olg.GetRowCount() > x)
            {
                // keep the removed ones
                removed._2(olg.RemoveLast());
            }
            // get all fobjs of this marker
            string markerContent = foundMarker.IsPlacedInFlow();
            LayoutContext cloneBuilder = new LayoutContext();
            PdfDocument anotherNode = (PdfDocument)rc.dtp();
            ContentBuilder newCtx = new ContentBuilder(anotherNode, null);
            cloneBuilder.cyu = new FoTreeHandler(anotherNode, newCtx);
            cloneBuilder._1(this);
            cloneBuilder.cyw = rc;
            cloneBuilder.cyn = area.at;
            cloneBuilder.cyx = newCtx;
            if (markerContent != null && newCtx != null)
            {
                // m makes the builder's _3 run in finally only if parsing began; r stays true
                // until the first element, and if that element is not a table-row, reading stops.
                bool m = false;
                bool r = true;
                addingMarkerRows = true;
                try
                {
                    cloneBuilder._1(markerContent);
                    m = true;
                    cloneBuilder.eay();
                    // While cyy is set, the current node is handled once more without a Read, and
                    // the flag is then cleared.
                    while (cloneBuilder.cyy || cloneBuilder.cyt.Read())
                    {
                        if (cloneBuilder.cyy)
                        {
                            cloneBuilder.cyy = false;
                        }
                        // Declarations, comments, whitespace and marker elements are skipped;
                        // every other node goes to newCtx._1.
                        if (cloneBuilder.cyt.NodeType != System.Xml.XmlNodeType.XmlDeclaration && cloneBuilder.cyt.NodeType != System.Xml.XmlNodeType.Comment && cloneBuilder.cyt.NodeType != System.Xml.XmlNodeType.Whitespace && !"marker".Equals(cloneBuilder.cyt.LocalName))
                        {
                            if (r && cloneBuilder.cyt.NodeType == System.Xml.XmlNodeType.Element)
                            {
                                if (cloneBuilder.cyt.LocalName != "fo:table-row" && cloneBuilder.cyt.LocalName != "table-row")
                                {
                                    torbera.logging.Logger.getLogger().severe("fo:marker elements contained in tables must be fo:table-row elements");
                                    break;
                                }
                                r = false;
                            }
                            newCtx._1(cloneBuilder, (ContentNode)cloneBuilder.cyu);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // Rows added before the exception stay in the body and in markerRows.
                    torbera.logging.Logger.getLogger().warning("Exception creating content from fo:retrieve-marker at " + foundMarker.GetLocationText()).warning(e.Message);
                }
                finally
                {
                    // Runs whether or not parsing succeeded, so the cut rows come back after the
                    // new ones.
                    addingMarkerRows = false;
                    if (m)
                    {
                        cloneBuilder._3();
                    }
                    // add the removed ones
                    if (removed.dmj() > 0)
                    {
                        foreach (TableRow tokta in removed)
                        {
                            olg.AddLast(tokta);
                        }
                    }
                }
            }
        }
        // The body is positioned again only when marker rows were added, and only if a saved
        // layoutContext exists.
        if (markerRows.dmj() > 0)
        {
            if (layoutContext == null)
            {
                layoutContext = null;
                return;
            }
            // Passes the table as the controlling reference area, the limit and discard flag
            // stored in layoutContext, and a new SpaceResolver.
            positionChildBlocks(layoutContext, table, layoutContext._15, layoutContext.cax, new SpaceResolver());
        }
    }
}
