using System;
using torbera.exceptions;
using torbera.logging;
using xslfo.properties;

/// <summary>
/// The page driver. Finished top-level blocks of a flow come in through addBlock (from
/// RenderContext.SetLayoutContext) and are put into the region of the current page that the flow
/// names. Once that region holds more than a page (RegionArea.InitializeNodeId), the page is laid
/// out: the body by FootnoteLayouter.LayoutFlow, which splits the blocks that do not fit; then the
/// static contents of the page sequence; then the page goes to the page destination
/// (LogicalPageHandler, then PageTracker) and what did not fit starts the next page. The end of a
/// page sequence lays out what is left, and adds the pages force-page-count asks for.
/// </summary>
internal partial class PageContext
{
	private RenderContext renderContext;

	/// <summary>
	/// the content handler of the parse (FoTreeHandler)
	/// </summary>
	private ContentNode saxImpl;

	/// <summary>
	/// the parse context, used to read static content again for each page
	/// </summary>
	private LayoutContext xmlContext;

	private PageSequence currentPageSequence;

	/// <summary>
	/// the last page sequence started; pages still waiting at its end use it
	/// </summary>
	private PageSequence lastPageSequence;

	/// <summary>
	/// the flow-name of the flow being read
	/// </summary>
	private string currentRegionName;

	/// <summary>
	/// the page being filled, null between pages
	/// </summary>
	private PageLayout currentPage;

	/// <summary>
	/// blocks and block remainders that did not fit on the last page; they start the next one
	/// </summary>
	private ObjectList carriedBlocks = new ObjectList();

	/// <summary>
	/// footnotes moved from the last page to the next
	/// </summary>
	private ObjectList carriedFootnotes = new ObjectList();

	/// <summary>
	/// blocks handed over before their end was read and already placed whole on a page; their
	/// final hand-over is ignored
	/// </summary>
	private ObjectList placedOpenBlocks = new ObjectList();

	private FootnoteLayouter footnoteLayouter = new FootnoteLayouter();

	/// <summary>
	/// the numbers of the last page made
	/// </summary>
	private int logicalPageNumber = 0;
	private int physicalPageNumber = 0;

	/// <summary>
	/// pages made for the current page sequence
	/// </summary>
	private int pagesInSequence = 0;

	public PageContext()
	{
	}

	public void initialise(RenderContext rc)
	{
		renderContext = rc;
	}

	public RenderContext getRC()
	{
		return renderContext;
	}

	public void setSAXImpl(ContentNode handler)
	{
		saxImpl = handler;
	}

	public ContentNode getSAXImpl()
	{
		return saxImpl;
	}

	public LayoutContext getXMLContext()
	{
		return xmlContext;
	}

	public PageLayout GetCurrentPage()
	{
		return currentPage;
	}

	public PageSequence getCurrentPageSequence()
	{
		return currentPageSequence;
	}

	/// <summary>
	/// A page sequence starts (or, with null, has ended). initial-page-number sets the number of its
	/// first page.
	/// </summary>
	public void setCurrentPageSequence(PageSequence sequence)
	{
		currentPageSequence = sequence;
		if (sequence == null)
		{
			return;
		}
		lastPageSequence = sequence;
		pagesInSequence = 0;
		if (sequence.HasSpecifiedProperty(184))
		{
			string initial = sequence.@get(184).getSpecified();
			int number;
			if ("auto-odd".Equals(initial))
			{
				if ((logicalPageNumber + 1) % 2 == 0)
				{
					logicalPageNumber++;
				}
			}
			else if ("auto-even".Equals(initial))
			{
				if ((logicalPageNumber + 1) % 2 != 0)
				{
					logicalPageNumber++;
				}
			}
			else if (initial != null && int.TryParse(initial.Trim(), out number))
			{
				logicalPageNumber = number - 1;
			}
		}
	}

	/// <summary>
	/// the flow-name of the fo:flow being read: its blocks go to the region of that name
	/// </summary>
	public void setCurrentRegionName(string name)
	{
		currentRegionName = name;
	}

	public string getCurrentRegionName()
	{
		return currentRegionName;
	}

	/// <summary>
	/// Receives a top-level block of the flow. A large block may come before its end has been read
	/// (BlockElementHandler renders it early) and then again at its end.
	/// </summary>
	public void addBlock(LayoutContext ctx, Block block)
	{
		if (ctx != null)
		{
			xmlContext = ctx;
		}
		if (block == null)
		{
			return;
		}
		// the block is still open when it is not the object being ended
		bool open = ctx != null && !object.ReferenceEquals(ctx.eay(), block);
		if (placedOpenBlocks.Contains(block))
		{
			if (!open)
			{
				placedOpenBlocks.Remove(block);
			}
			return;
		}
		if (currentPageSequence == null)
		{
			Logger.getLogger().warning(block.GetLocationText() + " block outside of a fo:page-sequence is ignored");
			return;
		}
		// the text read last is still pending in a finished block; committed, it counts in the
		// block's estimated depth
		if (!open && block is CompositeBlock)
		{
			((CompositeBlock)block).FlushPendingText();
		}
		PageLayout page = GetOrStartPage();
		RegionArea region = page.GetRegionOrThrow(GetFlowRegionName(block));
		region.AddBlockIfMissing(block);
		// the region holds more than fits: lay out this page and go on with what is left
		while (region.InitializeNodeId())
		{
			if (!FinishPage(xmlContext))
			{
				break;
			}
			if (carriedBlocks.Count == 0)
			{
				break;
			}
			page = GetOrStartPage();
			region = page.GetRegionOrThrow(GetFlowRegionName(block));
		}
		if (open && !IsWaiting(block))
		{
			// placed whole while its end is still being read: content read after this is not laid
			// out (the estimate of its depth was too high for it to be cut here)
			Logger.getLogger().warning(block.GetLocationText() + " a block was placed on a page before its end was read; content after this point in it may be missing");
			placedOpenBlocks.Add(block);
		}
	}

	/// <summary>
	/// fo:page-sequence ends: the rest of the flow is laid out, then force-page-count is applied.
	/// </summary>
	public void endOfPageSequence(LayoutContext ctx, string forcePageCount)
	{
		if (ctx != null)
		{
			xmlContext = ctx;
		}
		FlushPages(xmlContext);
		PageSequence sequence = currentPageSequence;
		// a flow without blocks still makes one page (with its static content)
		if (pagesInSequence == 0 && sequence != null && sequence.GetFlowCount() > 0)
		{
			GetOrStartPage();
			FinishPage(xmlContext);
		}
		if (pagesInSequence > 0 && NeedsBlankPage(forcePageCount))
		{
			GetOrStartPage();
			FinishPage(xmlContext);
		}
		pagesInSequence = 0;
		placedOpenBlocks.Clear();
	}

	/// <summary>
	/// A page sequence without a flow: one page with its static content.
	/// </summary>
	public void outputStaticsOnPageWithNoFlows(LayoutContext ctx)
	{
		if (ctx != null)
		{
			xmlContext = ctx;
		}
		if (currentPageSequence == null)
		{
			return;
		}
		FlushPages(xmlContext);
		GetOrStartPage();
		FinishPage(xmlContext);
	}

	/// <summary>
	/// End of the document: pages still waiting are laid out and the page tree is completed, before
	/// the render context ends the file.
	/// </summary>
	public void terminate(RenderContext rc)
	{
		if (rc != null)
		{
			renderContext = rc;
		}
		FlushPages(xmlContext);
		PageTracker tracker = renderContext.dtr();
		if (tracker != null)
		{
			tracker.Finish(renderContext);
		}
	}

	/// <summary>
	/// force-page-count: whether one more (blank) page is needed at the end of the page sequence
	/// </summary>
	private bool NeedsBlankPage(string forcePageCount)
	{
		if (forcePageCount == null)
		{
			return false;
		}
		if ("even".Equals(forcePageCount))
		{
			return pagesInSequence % 2 != 0;
		}
		if ("odd".Equals(forcePageCount))
		{
			return pagesInSequence % 2 == 0;
		}
		if ("end-on-even".Equals(forcePageCount))
		{
			return logicalPageNumber % 2 != 0;
		}
		if ("end-on-odd".Equals(forcePageCount))
		{
			return logicalPageNumber % 2 == 0;
		}
		// auto and no-force
		return false;
	}

	/// <summary>
	/// the name of the region the flow of the block goes to
	/// </summary>
	private string GetFlowRegionName(Block block)
	{
		if (currentRegionName != null)
		{
			return currentRegionName;
		}
		return block.@get(182).getString();
	}

	/// <summary>
	/// whether the block is on the current page or waits for the next one
	/// </summary>
	private bool IsWaiting(Block block)
	{
		if (carriedBlocks.Contains(block))
		{
			return true;
		}
		if (currentPage == null)
		{
			return false;
		}
		foreach (RegionArea region in currentPage.GetRegions())
		{
			if (region.ContainsBlock(block))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Lays out pages until no block is waiting. Stops (dropping what is left, with an error) if
	/// pages keep coming out without progress.
	/// </summary>
	private void FlushPages(LayoutContext ctx)
	{
		int emptyPages = 0;
		while (currentPage != null || carriedBlocks.Count > 0)
		{
			GetOrStartPage();
			if (!FinishPage(ctx))
			{
				emptyPages++;
				if (emptyPages > 10)
				{
					Logger.getLogger().severe("unable to place " + carriedBlocks.Count + " block(s) on a page, content is lost");
					carriedBlocks.Clear();
					break;
				}
			}
			else
			{
				emptyPages = 0;
			}
		}
		if (carriedFootnotes.Count > 0)
		{
			Logger.getLogger().warning(carriedFootnotes.Count + " footnote(s) could not be placed");
			carriedFootnotes.Clear();
		}
	}

	private PageLayout GetOrStartPage()
	{
		if (currentPage == null)
		{
			StartPage();
		}
		return currentPage;
	}

	/// <summary>
	/// Makes the next page from the page master the page sequence picks, and puts the carried
	/// blocks and footnotes on it.
	/// </summary>
	private void StartPage()
	{
		PageSequence sequence = currentPageSequence;
		if (sequence == null)
		{
			sequence = lastPageSequence;
		}
		if (sequence == null)
		{
			throw new TORBERAException("a page is needed outside of a fo:page-sequence");
		}
		logicalPageNumber++;
		physicalPageNumber++;
		string masterName = GetMasterName(sequence, logicalPageNumber % 2 != 0);
		PageLayout page = new PageLayout(renderContext, logicalPageNumber, physicalPageNumber, false);
		page.SetPageSequence(sequence);
		page.LoadPageSequence(masterName);
		// the regions hang under the content area, which hangs under the page, which hangs under
		// the page sequence: areas laid out in a region find their page and their region by
		// walking up their parents
		page.setParent(sequence);
		page.GetContentArea().setParent(page);
		currentPage = page;

		if (carriedFootnotes.Count > 0)
		{
			RegionArea body = page.GetBodyRegionOrNull();
			RegionArea footnotes = body != null ? body.getFootnoteRegion() : null;
			if (footnotes != null)
			{
				foreach (Block footnote in carriedFootnotes)
				{
					footnotes.AddBlock(footnote);
				}
				carriedFootnotes = new ObjectList();
			}
		}
		if (carriedBlocks.Count > 0)
		{
			RegionArea region = page.GetRegionOrThrow(GetFlowRegionName((Block)carriedBlocks[0]));
			foreach (Block block in carriedBlocks)
			{
				region.AddBlock(block);
			}
			carriedBlocks = new ObjectList();
		}
	}

	/// <summary>
	/// the simple-page-master of the next page: the master the page sequence names, or the one its
	/// page-sequence-master picks for a page with an odd or even number
	/// </summary>
	private string GetMasterName(PageSequence sequence, bool odd)
	{
		NamedElement master = sequence.GetCurrentMaster();
		string name = null;
		if (master is PageMasterDefinition)
		{
			name = ((PageMasterDefinition)master)._1(odd);
		}
		else if (master != null)
		{
			name = master.GetName();
		}
		if (name == null)
		{
			throw new TORBERAException("fo:page-sequence at " + sequence.GetLocationText() + " has no page master for page " + logicalPageNumber);
		}
		return name;
	}

	/// <summary>
	/// Lays out the current page and hands it to the page destination. The blocks that did not fit
	/// and the deferred footnotes are kept for the next page. Returns false when the flow made no
	/// progress: blocks were waiting and none was placed, or what is left is neither fewer blocks
	/// nor less deep (estimated depth) than what the page started with.
	/// </summary>
	private bool FinishPage(LayoutContext ctx)
	{
		PageLayout page = currentPage;
		if (page == null)
		{
			return true;
		}
		ObjectList overflow = new ObjectList();
		ObjectList deferredFootnotes = new ObjectList();
		RegionArea body = page.GetBodyRegionOrNull();
		bool hadBlocks = body != null && !body.IsEmpty();
		int countBefore = hadBlocks ? body.getTopLevelBlocks().Count : 0;
		int depthBefore = hadBlocks ? GetEstimatedDepth(body.getTopLevelBlocks()) : 0;
		// MultiColumnLayout does not ready the blocks nor collect their footnotes itself
		// (SingleColumnLayout does)
		if (hadBlocks && body is MultiColumnRegion && body.getColumnCount() > 1)
		{
			ObjectList footnotes = new ObjectList();
			foreach (Block block in body.getTopLevelBlocks())
			{
				SingleColumnLayout.PrepareBlock(renderContext, block, body.dk.cuh);
				block.getNestedFootnotes(footnotes);
			}
			// the footnotes of the blocks; FootnoteLayouter keeps those cited on the page
			if (footnotes.Count > 0)
			{
				SingleColumnLayout.AddFootnotes(body.getFootnoteRegion(), footnotes);
			}
		}

		// while the page is laid out and written, the flow hangs under the body region
		Flow flow = null;
		FlowObject2 flowParent = null;
		if (hadBlocks)
		{
			FlowObject2 ancestor = ((FlowObject2)body.getTopLevelBlocks()[0]).GetParent();
			while (ancestor != null && !(ancestor is Flow))
			{
				ancestor = ancestor.GetParent();
			}
			flow = (Flow)ancestor;
			if (flow != null)
			{
				flowParent = flow.GetParent();
				flow.setParent(body);
			}
		}
		try
		{
			LayOutPage(ctx, page, overflow, deferredFootnotes);
		}
		finally
		{
			if (flow != null)
			{
				flow.setParent(flowParent);
			}
		}
		pagesInSequence++;
		currentPage = null;
		carriedBlocks.AddRange(overflow);
		carriedFootnotes.AddRange(deferredFootnotes);

		bool placed = !hadBlocks || !body.IsEmpty();
		if (placed && overflow.Count >= countBefore && GetEstimatedDepth(overflow) >= depthBefore)
		{
			placed = false;
		}
		return placed;
	}

	/// <summary>
	/// Lays out the body (its overflow and deferred footnotes go to the lists), records the
	/// markers of the page, lays out the static content and hands the page on.
	/// </summary>
	private void LayOutPage(LayoutContext ctx, PageLayout page, ObjectList overflow, ObjectList deferredFootnotes)
	{
		footnoteLayouter.LayoutFlow(ctx, page, overflow, deferredFootnotes);

		// markers on this page, for the retrieve-markers of the static content
		MarkerPageRecorder markers = new MarkerPageRecorder(page.GetLogicalPageNumber());
		foreach (RegionArea region in page.GetRegions())
		{
			region.accept(markers);
		}

		LayoutStaticContents(page, ctx);
		footnoteLayouter.LayoutOtherFlows(page);

		LogicalPageHandlerBase destination = renderContext.GetPageDestination();
		if (destination != null)
		{
			destination.addLogicalPageImpl(page);
		}
		renderContext.dtp().IncrementPageCount();
	}

	private static int GetEstimatedDepth(ObjectList blocks)
	{
		int depth = 0;
		foreach (object item in blocks)
		{
			Block block = item as Block;
			if (block != null)
			{
				depth += block.getEstimatedDepth();
			}
		}
		return depth;
	}

	/// <summary>
	/// Reads each fo:static-content of the page sequence again into the region its flow-name
	/// names; static content for regions the page master does not have (among them the footnote
	/// separator, laid out with the footnotes) is skipped.
	/// </summary>
	private void LayoutStaticContents(PageLayout page, LayoutContext ctx)
	{
		PageSequence sequence = page.GetPageSequence();
		if (sequence == null || ctx == null)
		{
			return;
		}
		RegionArea body = page.GetBodyRegionOrNull();
		foreach (StaticContent staticContent in sequence.GetChildren())
		{
			string flowName = staticContent.@get(182).getString();
			if (flowName == null)
			{
				continue;
			}
			RegionArea region = page.FindRegion(flowName, false);
			if (region == null || object.ReferenceEquals(region, body))
			{
				continue;
			}
			// FindRegion also matches a default name (xsl-region-before, ...) to a region that has
			// a region-name of its own; such a region does not take the default name's content
			string declared = region.GetRegionName();
			if (declared != null && declared.Length > 0 && !declared.Equals(flowName))
			{
				continue;
			}
			// the static content takes the current object of ctx as its parent: the region
			ctx.Push(region);
			try
			{
				staticContent.LayoutStaticContent(region, ctx);
			}
			finally
			{
				ctx.Pop();
			}
		}
	}

	/// <summary>
	/// Records the logical page number in the markers of the areas placed on a page.
	/// </summary>
	private class MarkerPageRecorder : AreaVisitor
	{
		private int pageNumber;

		public MarkerPageRecorder(int pageNumber)
		{
			this.pageNumber = pageNumber;
		}

		public void visit(FlowObject2 target)
		{
			target.updateContainedMarkers(pageNumber);
			// a table piece placed on this page keeps the markers of its rows for the
			// retrieve-table-markers of the pieces that follow
			if (target is IFootnoteHolder)
			{
				((IFootnoteHolder)target).finalCommit();
			}
		}
	}
}
