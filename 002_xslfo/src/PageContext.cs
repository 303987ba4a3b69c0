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

	/// <summary>
	/// the simple-page-master of the current page
	/// </summary>
	private string currentMasterName;

	/// <summary>
	/// the next page is added without content (blank-or-not-blank="blank")
	/// </summary>
	private bool nextPageBlank = false;

	/// <summary>
	/// the page sequence is ending: a page whose flow is all placed is its last page
	/// </summary>
	private bool sequenceEnding = false;

	/// <summary>
	/// force-page-count of the page sequence that is ending
	/// </summary>
	private string endingForcePageCount;

	/// <summary>
	/// OddPage or EvenPage: the next page with content must have an odd or even number (a break
	/// to an odd or even page); a blank page comes first when it would not
	/// </summary>
	private BreakType pageParity = BreakType.Auto;

	/// <summary>
	/// the pages and the force-page-count of the page sequence ended last
	/// </summary>
	private int previousSequencePages = 0;
	private string previousForcePageCount;

	/// <summary>
	/// the blank page before a break to an odd or even page is being made
	/// </summary>
	private bool makingParityPage = false;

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
		PageSequence previous = lastPageSequence;
		lastPageSequence = sequence;
		pagesInSequence = 0;
		if (sequence.HasSpecifiedProperty(184))
		{
			string initial = sequence.@get(184).getSpecified();
			int number;
			int first = 0;
			if ("auto-odd".Equals(initial))
			{
				first = logicalPageNumber + 1;
				if (first % 2 == 0)
				{
					first++;
				}
			}
			else if ("auto-even".Equals(initial))
			{
				first = logicalPageNumber + 1;
				if (first % 2 != 0)
				{
					first++;
				}
			}
			else if (initial != null && int.TryParse(initial.Trim(), out number))
			{
				first = number;
			}
			// force-page-count="auto" of the sequence before: it ends on an even page when this
			// one starts on an odd one and the other way round, with a blank page of its own
			if (first > 0 && previous != null && previousSequencePages > 0 && logicalPageNumber % 2 == first % 2
				&& (previousForcePageCount == null || "auto".Equals(previousForcePageCount)))
			{
				currentPageSequence = previous;
				nextPageBlank = true;
				GetOrStartPage();
				FinishPage(xmlContext);
				currentPageSequence = sequence;
				pagesInSequence = 0;
			}
			if (first > 0)
			{
				logicalPageNumber = first - 1;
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
		sequenceEnding = true;
		endingForcePageCount = forcePageCount;
		try
		{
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
				nextPageBlank = true;
				GetOrStartPage();
				FinishPage(xmlContext);
			}
		}
		finally
		{
			sequenceEnding = false;
			endingForcePageCount = null;
		}
		previousSequencePages = pagesInSequence;
		previousForcePageCount = forcePageCount;
		pagesInSequence = 0;
		pageParity = BreakType.Auto;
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
		return NeedsBlankPage(forcePageCount, pagesInSequence);
	}

	private bool NeedsBlankPage(string forcePageCount, int pagesInSequence)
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
		// a break to an odd (even) page that would come on an even (odd) one: a blank page first
		BreakType parity = pageParity;
		pageParity = BreakType.Auto;
		if ((parity == BreakType.OddPage && (logicalPageNumber + 1) % 2 == 0) || (parity == BreakType.EvenPage && (logicalPageNumber + 1) % 2 != 0))
		{
			ObjectList blocks = carriedBlocks;
			ObjectList footnotes = carriedFootnotes;
			carriedBlocks = new ObjectList();
			carriedFootnotes = new ObjectList();
			nextPageBlank = true;
			makingParityPage = true;
			try
			{
				StartPage();
				FinishPage(xmlContext);
			}
			finally
			{
				makingParityPage = false;
			}
			carriedBlocks = blocks;
			carriedFootnotes = footnotes;
		}
		logicalPageNumber++;
		physicalPageNumber++;
		bool blank = nextPageBlank;
		nextPageBlank = false;
		currentMasterName = GetMasterName(sequence, logicalPageNumber % 2 != 0, blank);
		currentPage = CreatePage(sequence, currentMasterName);
		PageLayout page = currentPage;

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
	private string GetMasterName(PageSequence sequence, bool odd, bool blank)
	{
		NamedElement master = sequence.GetCurrentMaster();
		string name = null;
		if (master is PageMasterDefinition)
		{
			name = ((PageMasterDefinition)master)._1(odd, blank);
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
	/// The flow whose blocks a body region holds: the nearest Flow above its first block.
	/// </summary>
	internal static Flow FlowOf(RegionArea body)
	{
		FlowObject2 ancestor = ((FlowObject2)body.getTopLevelBlocks()[0]).GetParent();
		while (ancestor != null && !(ancestor is Flow))
		{
			ancestor = ancestor.GetParent();
		}
		return (Flow)ancestor;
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
		if (hadBlocks)
		{
			PrepareColumns(body);
		}

		// while the page is laid out and written, the flow hangs under the body region
		Flow flow = hadBlocks ? FlowOf(body) : null;
		FlowObject2 flowParent = null;
		if (flow != null)
		{
			flowParent = flow.GetParent();
			flow.setParent(body);
		}
		try
		{
			LayOutPage(ctx, page, overflow, deferredFootnotes, flow, !hadBlocks);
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
		// a break to an odd or even page: before the first block left, or after the last placed
		if (carriedBlocks.Count > 0 && IsParityBreak(GetBreakBefore((Block)carriedBlocks[0])))
		{
			pageParity = GetBreakBefore((Block)carriedBlocks[0]);
		}
		else if (hadBlocks && !body.IsEmpty() && IsParityBreak(GetPageBreakAfter((Block)body.getTopLevelBlocks().Last())))
		{
			pageParity = GetPageBreakAfter((Block)body.getTopLevelBlocks().Last());
		}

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
	private void LayOutPage(LayoutContext ctx, PageLayout page, ObjectList overflow, ObjectList deferredFootnotes, Flow flow, bool blank)
	{
		footnoteLayouter.LayoutFlow(ctx, page, overflow, deferredFootnotes);

		// the last page of the page sequence: its blocks are laid out again on the master a
		// page-position="last" alternative names for it
		NamedElement sequenceMaster = page.GetPageSequence() != null ? page.GetPageSequence().GetCurrentMaster() : null;
		if (sequenceEnding && !makingParityPage && overflow.Count == 0 && deferredFootnotes.Count == 0 && carriedBlocks.Count == 0
			&& sequenceMaster is PageMasterDefinition && !NeedsBlankPage(endingForcePageCount, pagesInSequence + 1))
		{
			string lastName = ((PageMasterDefinition)sequenceMaster).GetLastPageMaster(page.GetLogicalPageNumber() % 2 != 0, blank);
			if (lastName != null && !lastName.Equals(currentMasterName))
			{
				PageLayout last = CreatePage(page.GetPageSequence(), lastName);
				RegionArea oldBody = page.GetBodyRegionOrNull();
				RegionArea newBody = last.GetBodyRegionOrNull();
				if (oldBody != null && newBody != null && !oldBody.IsEmpty())
				{
					foreach (Block block in new ObjectList(oldBody.getTopLevelBlocks()))
					{
						newBody.AddBlock(block);
					}
					// the footnotes carried to this page from the one before
					if (oldBody.getFootnoteRegion() != null && newBody.getFootnoteRegion() != null)
					{
						SingleColumnLayout.AddFootnotes(newBody.getFootnoteRegion(), oldBody.getFootnoteRegion().getTopLevelBlocks());
					}
					PrepareColumns(newBody);
					if (flow != null)
					{
						flow.setParent(newBody);
					}
				}
				currentMasterName = lastName;
				page = last;
				currentPage = last;
				footnoteLayouter.LayoutFlow(ctx, page, overflow, deferredFootnotes);
			}
		}

		// markers on this page, for the retrieve-markers of the static content
		MarkerPageRecorder markers = new MarkerPageRecorder(page.GetLogicalPageNumber(), page.GetPageSequence().get(174).getString(), renderContext);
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

	/// <summary>
	/// A page for the next page numbers, from the named master.
	/// </summary>
	private PageLayout CreatePage(PageSequence sequence, string masterName)
	{
		PageLayout page = new PageLayout(renderContext, logicalPageNumber, physicalPageNumber, false);
		page.SetPageSequence(sequence);
		page.LoadPageSequence(masterName);
		// the regions hang under the content area, which hangs under the page, which hangs under
		// the page sequence: areas laid out in a region find their page and their region by
		// walking up their parents
		page.setParent(sequence);
		page.GetContentArea().setParent(page);
		return page;
	}

	/// <summary>
	/// MultiColumnLayout does not ready the blocks nor collect their footnotes itself
	/// (SingleColumnLayout does)
	/// </summary>
	private void PrepareColumns(RegionArea body)
	{
		if (body is MultiColumnRegion && body.getColumnCount() > 1)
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
	}

	private static bool IsParityBreak(BreakType type)
	{
		return type == BreakType.OddPage || type == BreakType.EvenPage;
	}

	/// <summary>
	/// the forced page break before a block or before the child it begins with
	/// (GetBreakAfterType reads break-before, 138)
	/// </summary>
	private static BreakType GetBreakBefore(Block block)
	{
		while (block != null)
		{
			BreakType type = block.GetBreakAfterType();
			if (type != BreakType.Auto)
			{
				return type;
			}
			CompositeBlock composite = block as CompositeBlock;
			if (composite == null || composite.GetChildren() == null || composite.GetChildren().Count == 0)
			{
				return BreakType.Auto;
			}
			block = composite.GetChildren()[0] as Block;
		}
		return BreakType.Auto;
	}

	/// <summary>
	/// break-after (137) as a page break: page, odd-page or even-page, on the block or on the
	/// child it ends with. Like IsPageBreakBefore, only the last part of a split block has one of
	/// its own; an earlier part cut at a break-after ends with the child that has it.
	/// </summary>
	internal static BreakType GetPageBreakAfter(Block block)
	{
		string value = block.HasPageState() && !block.IsLastInPage() ? "auto" : block.@get(137).getString();
		if ("page".Equals(value))
		{
			return BreakType.Page;
		}
		if ("odd-page".Equals(value))
		{
			return BreakType.OddPage;
		}
		if ("even-page".Equals(value))
		{
			return BreakType.EvenPage;
		}
		CompositeBlock composite = block as CompositeBlock;
		if (composite == null || composite.GetChildren() == null || composite.GetChildren().Count == 0)
		{
			return BreakType.Auto;
		}
		Block last = composite.GetChildren()[composite.GetChildren().Count - 1] as Block;
		return last != null ? GetPageBreakAfter(last) : BreakType.Auto;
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
	private class MarkerPageRecorder : ChildrenVisitor
	{
		private int pageNumber;
		private string format;
		private RenderContext renderContext;

		public MarkerPageRecorder(int pageNumber, string format, RenderContext rc)
		{
			this.pageNumber = pageNumber;
			this.format = format;
			this.renderContext = rc;
		}

		public void visit(FlowObject2 target)
		{
			target.updateContainedMarkers(pageNumber);
			// the page of an id is known once its page is laid out: page-number-citations laid
			// out after this (forward ones when their pages are written) find it
			if (target.HasSpecifiedProperty(221))
			{
				renderContext._1(target.@get(221).getString(), pageNumber, format);
			}
			// a table piece placed on this page keeps the markers of its rows for the
			// retrieve-table-markers of the pieces that follow
			if (target is IFootnoteHolder)
			{
				((IFootnoteHolder)target).finalCommit();
			}
		}
	}
}
