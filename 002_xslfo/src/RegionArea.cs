/*
 * A page region that holds its top-level blocks in insertion order, together with its owning
 * PageLayout, name, AreaType and a used flag. AddBlock keeps estimatedDepth as a running sum,
 * which InitializeNodeId and GetColumnHeight divide by the column count. ComputeRegionBounds
 * derives the area.an values from the outer area, spacing, border and padding, and those methods
 * read area.an._4. PerformPostLayoutAlignment shifts the blocks for "after" or "center" alignment
 * and then runs each block's own post-layout pass. Footnote and column members are virtual
 * defaults, and the short underscore-named methods forward to the descriptive ones.
 */
using System;
using System.Collections.Generic;
using System.Text;
using xslfo.properties;
using xslfo.collections;
using xslfo.utils;
using torbera;
using torbera.env.extensions.graphics;


internal class RegionArea : FlowObject2, IBorderedArea, IBlockArea, IDisposable, IPositionable, IAreaSource
{
    protected RenderContext RenderContext;

    /// <summary>
    /// Blocks added through AddBlocks or ApplyAncestorList skip the depth accounting and the
    /// SetFinished call that AddBlock makes.
    /// </summary>
    private ObjectList topLevelBlocks = new ObjectList();


    /// <summary>
    /// estimatedDepth is the sum of getEstimatedDepth over every counted block added through
    /// AddBlock. RemoveBlock subtracts lastBlockDepth from it.
    /// </summary>
    private int estimatedDepth;
    /// <summary>
    /// lastBlockDepth holds the depth of the most recent counted block whose NeedsPostLayout
    /// returned true.
    /// </summary>
    private int lastBlockDepth;



    private string regionName;
    

    private PageLayout parentPage;

    /// <summary>
    /// Set through SetLastInPage or _1(bool), and read by InheritPageSequenceValue, _4 and
    /// ToString.
    /// </summary>
    private bool used = false;



    public RegionArea()
    {

    }

    /// <summary>
    /// page must not be null. Its content area becomes this region's parent.
    /// </summary>
    public RegionArea(RenderContext rc, PageLayout page, string name, AreaType type)
    {
        topLevelBlocks = new ObjectList();
        used = false;
        this.RenderContext = rc;
        regionName = name;
        parentPage = page;
        bni = type;
        this.setParent(page.GetContentArea());
    }

    public void SetParentPage(PageLayout page)
    {
        parentPage = page;
    }

        /// <summary>
        /// Returns true when one column's share of estimatedDepth exceeds 1.4 times area.an._4.
        /// Example: depth 3000 over 2 columns gives 1500, and with an._4 of 1000 the limit is 1400,
        /// so the result is true. Limited regions and zero columns give false.
        /// </summary>
        public bool InitializeNodeId()
        {
            if (this.isLimited())
            {
                return false;
            }
            int columns = this.getColumnCount();
            if (columns == 0)
            {
                return false;
            }
            float factor = 1.4f;
            int perColumn = this.estimatedDepth / columns;
            if (perColumn > ((int)(this.area.an._4 * factor)))
            {
                return true;
            }
            return false;
        }

        public int GetColumnHeight()
        {
            if (this.isLimited())
            {
                return 0;
            }
            int columns = this.getColumnCount();
            if (columns == 0)
            {
                return 0;
            }
            int height = this.estimatedDepth / columns;
            return height;
        }


            public string GetRegionName()
            {
                return regionName;
            }

            public AreaType GetRegionType()
            {
                return bni;
            }

    public override string ToString()
    {
        StringBuilder r = new StringBuilder();
        r.Append("region: " + regionName + " used:" + this.used + " x:" + this.area._5 + " y:" + this.area._6 + " width:" + this.area.ao + " height:" + this.area.aq);
        return r.ToString();
    }

    



    public virtual bool isLimited()
    {
        return false;
    }


    public DocumentBase GetPageFlow()
    {
        return parentPage.GetPageMasterInfo();
    }

    public int GetPageAncestor()
    {
        return parentPage.GetLogicalPageNumber();
    }

    /// <summary>
    /// Appends without a duplicate check and without changing estimatedDepth.
    /// </summary>
    public void ApplyAncestorList(ObjectList blocks)
    {
        this.topLevelBlocks.AddRange(blocks);
    }

    /// <summary>
    /// The Contains check keeps a block already present from being counted into estimatedDepth a
    /// second time.
    /// </summary>
    public void AddBlockIfMissing(Block block)
    {
        if (this.topLevelBlocks.Contains(block))
        {
            return;
        }
        this.AddBlock(block);
    }

    public void AddBlock(Block block)
    {
        // Every add marks the parent page finished and stamps the region name into property 194 of
        // the block.
        this.parentPage.SetFinished(true);
        this.topLevelBlocks.Add(block);
        block.SetSpecifiedValue(194, regionName);
        bool counted = false;
        // Blocks in normal flow count toward the depth. Absolutely positioned blocks count only if
        // they contain children with page breaks.
        if (!block.isAbsolutelyPositioned())
        {
            counted = true;
        }
        else if (block.containsChildrenWithPageBreaks(false))
        {
            counted = true;
        }
        if (counted)
        {
            
            int depth = block.getEstimatedDepth();
            this.estimatedDepth = this.estimatedDepth + depth;
            if (block.NeedsPostLayout())
            {
                this.lastBlockDepth = depth;
            }

        }

    }

    public void ReportUnknownAttribute(string name)
    {
        regionName = name;
    }

    public void SetLastInPage(bool value)
    {
        used = value;
    }

        public bool HasNoBlocks()
        {
            return topLevelBlocks.Count == 0;
        }

        public virtual ObjectList getTopLevelBlocks()
        {
            return topLevelBlocks;
        }
        public override bool isReferenceArea()
        {
            return true;
        }

        public override void dumpPosition()
        {
            foreach (Block block in this.topLevelBlocks)
            {
                block.dumpPosition();
            }
        }

        public virtual void rearrangeForSpanAll()
        {
        }

        public virtual void positionFootnotes()
        {
        }

        public virtual void positionFootnoteSeparatorRegion()
        {
        }

        public virtual void limitFootnotesToWhatIsOnPage()
        {
        }

        public virtual void removeFootnote(FootnoteItem fn)
        {
        }

        public int GetRegionAncestor()
        {
            return this.area.an._4;
        }

        public bool IsEmpty()
        {
            return this.topLevelBlocks.Count == 0;
        }

        public bool InheritPageSequenceValue()
        {
            return this.used;
        }

        public void getBorders(RenderContext rc, ContentAppender append, ObjectList putBackgroundImagesHere, bool backgroundOnly)
        {
            BorderRenderer borders;
            if (this.borderSet.hasAny())
            {
                // The renderers come from this.RenderContext, not from the rc parameter. Borders
                // are drawn only when borderSet has any, but the background is always drawn.
                borders = this.RenderContext._1(this, this.area, this.dk, append);
                borders._1(this.area, backgroundOnly);
            }
            BackgroundRenderer background = this.RenderContext._1(this, this.area, this.dk, append, putBackgroundImagesHere);
            background._1(this.area, backgroundOnly);
        }

    public void ComputeRegionBounds()
    {
        // The start offset adds the before-space unless dk.cui holds, in which case it adds the
        // end-space. Example: _5 = 100 with a before-space of 20 gives an._1 = 120.
        if (!this.dk.cui)
        {
            this.area.an._1 = this.area._5 + this.GetTotalBeforeSpace();
        }
        else
        {
            this.area.an._1 = this.area._5 + this.GetTotalEndSpace();
        }
        this.area.an._3 = this.area.ao - this.GetTotalInlineSpace();
        int borderBefore = this.GetMaxBorderWidthBefore();
        int paddingBefore = this.GetPaddingBefore();
        int paddingAfter = this.GetPaddingAfter();
        int borderAfter = this.GetMaxBorderWidthAfter();
        this.area.an._2 = this.area._6 - borderBefore - paddingBefore;
        // Example: aq 500, borders 2 and 2, paddings 10 and 10 give an._4 = 476. This must run
        // before InitializeNodeId, GetColumnHeight or PerformPostLayoutAlignment read an._4.
        this.area.an._4 = this.area.aq - borderBefore - borderAfter - paddingBefore - paddingAfter;
    }


    public virtual int getColumnWidth(bool allColumns)
    {
        return area.an._3;
    }

            public virtual int getColumnCount()
            {
                return 1;
            }

            public PageLayout GetParentPage() {
                return parentPage;
            }

    public void Dispose()
    {
        // Afterwards parentPage is null, so GetPageFlow, GetPageAncestor, AddBlock and
        // GetParentPage's callers can no longer use the page.
        this.ClearParent();
        this.parentPage = null;
        this.topLevelBlocks.Clear();
    }

    public void PerformPostLayoutAlignment()
    {
        string alignment = this.@get(94).getString();
        // When this check fails, or an after/center region has no blocks, the method returns
        // before the per-block pass below.
        if (!global::_31._1(94, alignment))
        {
            return;
        }
        if ("after".Equals(alignment) || "center".Equals(alignment))
        {
            ObjectList blocks = this.getTopLevelBlocks();
            if (blocks.Count == 0)
            {
                return;
            }
            Block lastBlock = (Block)blocks._2();
            int lastBottom = lastBlock.area._6 - lastBlock.area.aq;
            int contentBottom = this.area.an._2 - this.area.an._4;
            // The gap is between the bottom of the blocks (_6 - aq) and the bottom of the content
            // (an._2 - an._4). Example: 300 - 100 gives shift 200, which is halved to 100 for
            // "center". Each block and its children then move by -shift on the second axis.
            int shift = lastBottom - contentBottom;
            if (shift > 0)
            {
                if ("center".Equals(alignment))
                {
                    shift /= 2;
                }
                ObjectList children = this.getTopLevelBlocks();
                foreach (Block child in children)
                {
                    //these are children of the region body, this is used when centering or bottom aligning
                    child.ShiftArea(0, -shift);
                    child.offsetChildren(0, -shift);
                }
            }
        }
        // This pass runs for every alignment value that passes the check at the top, including
        // ones that need no shift.
        foreach (Block block in this.topLevelBlocks)
        {
            block.performPostLayoutExpansionAndAlignment(this.RenderContext);
        }
    }

    public bool ContainsBlock(Block block)
    {
        return this.topLevelBlocks != null && this.topLevelBlocks.Contains(block);
    }

    public void RemoveBlock(Block block)
    {
        if (this.topLevelBlocks != null)
        {
            this.topLevelBlocks.Remove(block);
            // lastBlockDepth is subtracted even when block was not in the list.
            this.estimatedDepth = this.estimatedDepth - this.lastBlockDepth;
        }
    }



    public virtual bool hasFootnotes()
    {
        return false;
    }

    public virtual int getHeightOfFootnotes()
    {
        return 0;
    }

    public virtual int getHeightOfFootnoteSeparator()
    {
        return 0;
    }

    public virtual int getCountOfFootnotes()
    {
        return 0;
    }

    public virtual FootnoteRegion getFootnoteRegion()
    {
        return null;
    }

    public virtual FootnoteSeparatorRegion getFootnoteSeparatorRegion()
    {
        return null;
    }

    
    public int GetLowestBlockEdge() {
        int edge = this.area._6;
        // Without blocks the edge is area._6. Otherwise it is _6 - aq of the block returned by
        // topLevelBlocks._2().
        if (this.topLevelBlocks != null && this.topLevelBlocks.dmj() > 0)
        {
            Block lastBlock = (Block)this.topLevelBlocks._2();
            edge = lastBlock.area._6 - lastBlock.area.aq;
        }
        return edge;
    }

    public virtual void layoutFootnotes()
    {
    }

    public virtual void layoutSeparator()
    {
    }
    public AreaWriter getWriter()
    {
        // Each call returns a new _876 instance.
        return new _876();
    }


    public void accept(AreaVisitor visitor)
    {
        if (this.topLevelBlocks != null)
        {
            // The visitor is handed to the block list as a whole.
            this.topLevelBlocks.accept(visitor);
        }
    }


	// The names PageLayout, StaticContent and the footnote strategies use for RegionArea members.
	/// <summary>
	/// the kind of region (start, end, before, after, body, footnote, separator)
	/// </summary>
	private AreaType bni;

	/// <summary>
	/// marks the region as used by the page master (SetLastInPage)
	/// </summary>
	public void _1(bool value)
	{
		SetLastInPage(value);
	}

	/// <summary>
	/// sets the region name (ReportUnknownAttribute)
	/// </summary>
	public void _1(string name)
	{
		ReportUnknownAttribute(name);
	}

	/// <summary>
	/// true when the page master defines this region (InheritPageSequenceValue)
	/// </summary>
	public bool _4()
	{
		return InheritPageSequenceValue();
	}

	/// <summary>
	/// Both doo and GetName return regionName.
	/// </summary>
	public string doo()
	{
		return GetRegionName();
	}

	public string GetName()
	{
		return GetRegionName();
	}

	public void dor()
	{
		// dor is another entry point to ComputeRegionBounds.
		ComputeRegionBounds();
	}

	/// <summary>
	/// appends the blocks of a static content (ApplyAncestorList)
	/// </summary>
	public void AddBlocks(ObjectList blocks)
	{
		ApplyAncestorList(blocks);
	}

	/// <summary>
	/// The y of the lowest block edge laid out so far (the region top when it holds no block).
	/// Less the region bottom (area._6 - area.aq) it gives the room still free below the blocks.
	/// </summary>
	public int GetAvailableHeight()
	{
		return GetLowestBlockEdge();
	}
}
