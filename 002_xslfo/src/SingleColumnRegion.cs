/// <summary>
/// Keeps a footnote sub-region and a footnote-separator sub-region for this region, each created on
/// first request with a copy of this region's area. layoutFootnotes and layoutSeparator stack each
/// sub-region's blocks and store the resulting heights. The position methods set each sub-region's
/// area._6 from this region's area._6 and area.aq plus those heights, then run SingleColumnLayout
/// on it. The stored heights stay 0 until the layout methods have run, and the position methods
/// need the sub-regions to exist already.
/// </summary>
class SingleColumnRegion : RegionArea {

    private FootnoteRegion footnoteRegion = null;
    private FootnoteSeparatorRegion separatorRegion = null;
    /// <summary>
    /// Set by layoutFootnotes and layoutSeparator; footnoteHeight is also set by positionFootnotes.
    /// </summary>
    private int footnoteHeight = 0;
    private int separatorHeight = 0;

    public SingleColumnRegion(RenderContext rc, PageLayout page, string name, AreaType type) : base(rc, page, name, type) {
    }
    
    public override FootnoteRegion getFootnoteRegion() {
        if (footnoteRegion == null) {
            footnoteRegion = new FootnoteRegion(RenderContext, GetParentPage(), "xsl-footnote", 5);
            footnoteRegion.area = AreaCopier.Identity(area);
        }

        return footnoteRegion;
    }

    public override FootnoteSeparatorRegion getFootnoteSeparatorRegion() {
        if (separatorRegion == null) {
            separatorRegion = new FootnoteSeparatorRegion(RenderContext, GetParentPage(), "xsl-footnote-separator", 6);
            separatorRegion.area = AreaCopier.Identity(area);
        }

        return separatorRegion;
    }
    
    /// <summary>
    /// A footnote region that was never requested counts as having no footnotes, and asking does
    /// not create it.
    /// </summary>
    public override bool hasFootnotes() {
        if (footnoteRegion == null) {
            return false;
        } 
        else 
        {
            return !footnoteRegion.IsEmpty();
        }
    }
    
    public override int getCountOfFootnotes() {
        if (footnoteRegion == null) {
            return 0;
        }
        else 
        {
            return footnoteRegion.getTopLevelBlocks().dmj();
        }
    }

    /// <summary>
    /// Stacks the blocks from top to bottom. Each block gets the space resolved against the block
    /// before it in area._10, is placed at the running height and laid out, then adds area.aq, _10
    /// and _11 to the height. Two blocks with aq 30, _10 5 and _11 2 give 37 each, so the total is
    /// 74. A null region gives 0.
    /// </summary>
    private int LayoutRegionBlocks(RegionArea reg) {
        // reg will be either null, footnote body or footnote separator region
        if (reg == null) {
            return 0;
        }
        PageContext2 lm = new PageContext2(RenderContext);
        int yOffset = 0;
        SpaceResolver flags = new SpaceResolver();
        flags.Collapsible = true;
        flags.Depth = 1;
        Block prev = null;
        int height = 0;
        foreach(Block bl in reg.getTopLevelBlocks()) {
            flags.Resolve(prev, bl);
            bl.area._10 = flags.Resolved;
            RegionLayoutCalculator._1(lm, reg.dk.cuh, reg, reg, bl, yOffset, 1);
            SpaceResolver adjusted = flags.Fork(bl);
            bl.positionChildBlocks(lm, reg, int.MaxValue, false, adjusted);
            flags.ApplySpaceAfter(RenderContext, adjusted, bl);
            prev = bl;
            height += bl.area.aq + bl.area._10 + bl.area._11;
            yOffset = height;
        }
        
        return height;
    }
    
    public override int getHeightOfFootnotes() {
        return footnoteHeight;
    }
    
    public override int getHeightOfFootnoteSeparator() {
        return separatorHeight;
    }
        
    public override void layoutFootnotes() {
        footnoteHeight = LayoutRegionBlocks(footnoteRegion);
    }

    public override void layoutSeparator() {
        separatorHeight = LayoutRegionBlocks(separatorRegion);
    }
    
    /// <summary>
    /// The height is summed again from the footnote items. With area._6 800, area.aq 700 and a
    /// height of 74, the footnote region's _6 becomes 174.
    /// </summary>
    public override void positionFootnotes() {
        footnoteHeight = 0;
        ObjectList els = footnoteRegion.getTopLevelBlocks();
        foreach(FootnoteItem el in els) {
            footnoteHeight += el.area.aq + el.area._10 + el.area._11;
        }

        footnoteRegion.area._6 = area._6 - area.aq + footnoteHeight;
        footnoteRegion.area.an._2 = footnoteRegion.area._6;

        ILayoutable lma = new SingleColumnLayout(footnoteRegion, RenderContext);
        lma.layout(null, null);
        footnoteRegion.PerformPostLayoutAlignment();
    }
    
    public override void positionFootnoteSeparatorRegion() {
        // Reminder: this includes the top & bottom margin of the footnotes
        int heightOfFootnotes = getHeightOfFootnotes();
        int sepHeight = getHeightOfFootnoteSeparator();
        // This works like positionFootnotes but also adds the separator's own height.
        separatorRegion.area._6 = area._6 - area.aq + heightOfFootnotes + sepHeight;
        separatorRegion.area.an._2 = separatorRegion.area._6;

        ILayoutable lma = new SingleColumnLayout(separatorRegion, RenderContext);
        lma.layout(null, null);
        separatorRegion.PerformPostLayoutAlignment();
    }
        
    public override void removeFootnote(FootnoteItem fn) {
        // call method on footnote region
        footnoteRegion.removeFootnote(fn);
    }
    
    /// <summary>
    /// Anchor ids are gathered from every top-level block of this region and passed to the footnote
    /// region's ApplyAncestorList.
    /// </summary>
    public override void limitFootnotesToWhatIsOnPage() {
        ObjectList ids = new ObjectList();
        ObjectList all = this.getTopLevelBlocks();
        foreach(Block bl in all) {
            bl.getNestedFootnoteAnchorIds(ids);
        }
        footnoteRegion.ApplyAncestorList(ids);
    }
}
