using xslfo.collections;

/**
 * the services of the render context that the parse pipeline uses: the page driver, the page
 * destination, the hand-off of finished top-level blocks, markers and index citations.
 */
internal partial class RenderContext {

    /** the page driver, made on first use **/
    private PageContext pageContext;

    /** where finished pages go (see ResourceManager.getDestination) **/
    private LogicalPageHandlerBase pageDestination;

    /** the last top-level block handed to layout, and the parse context it came with **/
    private Block currentBlock;
    private LayoutContext layoutContext;

    /** fo:marker elements by class name **/
    private LayoutContext.MarkerTable markerTable = new LayoutContext.MarkerTable();

    /** page-number citations by index key (ObjectList of TextNode2) **/
    private GenericMap indexCitations = new GenericMap();

    public PageContext dtt() {
        if (this.pageContext == null) {
            this.pageContext = new PageContext();
        }
        return this.pageContext;
    }

    public PageContext GetPageContext() {
        return dtt();
    }

    /**
     * sets the destination of finished pages
     */
    public void _1(LogicalPageHandlerBase destination) {
        this.pageDestination = destination;
    }

    public LogicalPageHandlerBase GetPageDestination() {
        return this.pageDestination;
    }

    /**
     * a top-level block is complete; SetLayoutContext follows and hands it to the page driver
     */
    public void SetCurrentBlock(Block block) {
        this.currentBlock = block;
    }

    public Block GetCurrentBlock() {
        return this.currentBlock;
    }

    /**
     * records the parse context of the current block and hands the block to the page driver
     */
    public void SetLayoutContext(LayoutContext context) {
        this.layoutContext = context;
        if (this.currentBlock != null) {
            Block block = this.currentBlock;
            this.currentBlock = null;
            dtt().addBlock(context, block);
        }
    }

    public LayoutContext GetLayoutContext() {
        return this.layoutContext;
    }

    public LayoutContext.MarkerTable GetMarkers() {
        return this.markerTable;
    }

    /**
     * Finds the marker that a fo:retrieve-marker on the given logical page shows. A marker's page
     * range is recorded by ExtentTracker.Include when it is laid out; pageSequenceId is the node id
     * of the current page sequence (ExtentTracker.GetStamp). Returns null when none qualifies.
     */
    public ExtentTracker _1(string className, string position, int page, string boundary, long pageSequenceId) {
        if (className == null) {
            return null;
        }
        ObjectList markers = this.markerTable.Get(className);
        if (markers == null || markers.Count == 0) {
            return null;
        }
        bool samePageSequence = "page-sequence".Equals(boundary);
        bool samePage = "page".Equals(boundary);
        bool last = "last-starting-within-page".Equals(position) || "last-ending-within-page".Equals(position);

        ExtentTracker found = null;
        // markers on this page
        foreach (ExtentTracker marker in markers) {
            if (samePageSequence && marker.GetStamp() != pageSequenceId) {
                continue;
            }
            bool matches;
            if ("first-starting-within-page".Equals(position) || "last-starting-within-page".Equals(position)) {
                matches = marker.IsMinimum(page);
            }
            else if ("last-ending-within-page".Equals(position)) {
                matches = marker.IsMaximum(page);
            }
            else {
                // first-including-carryover
                matches = marker.IsWithin(page);
            }
            if (matches) {
                found = marker;
                if (!last) {
                    return found;
                }
            }
        }
        if (found != null || samePage) {
            return found;
        }
        // otherwise the last marker that started on an earlier page
        foreach (ExtentTracker marker in markers) {
            if (samePageSequence && marker.GetStamp() != pageSequenceId) {
                continue;
            }
            if (marker.StartsAtOrBefore(page - 1)) {
                found = marker;
            }
        }
        return found;
    }

    /**
     * the page-number citations recorded for an index key (ObjectList of TextNode2), or null
     */
    public ObjectList dut(string key) {
        if (key == null) {
            return null;
        }
        return (ObjectList)this.indexCitations[key];
    }

    /**
     * records a page-number citation for an index key (the layout calls this when an element with
     * that index-key is placed)
     */
    public void AddIndexCitation(string key, TextNode2 citation) {
        if (key == null || citation == null) {
            return;
        }
        ObjectList list = (ObjectList)this.indexCitations[key];
        if (list == null) {
            list = new ObjectList();
            this.indexCitations[key] = list;
        }
        list.Add(citation);
    }
}
