/// <summary>
/// Writes the finished pages of a document: each PageLayout is drawn onto a PDF Page, the page is
/// added to the /Pages tree and its objects are written to the file at once. Also keeps the line
/// destinations (BoxLayout) registered while pages are drawn.
/// </summary>
internal partial class PageTracker
{
	private RenderContext renderContext;

	/// <summary>
	/// the root of the /Pages tree, made on first use
	/// </summary>
	private ContentBlock pageRoot;

	/// <summary>
	/// objects rendered and not yet written (the resources of the current page)
	/// </summary>
	private ObjectList pendingObjects = new ObjectList();

	/// <summary>
	/// the line destinations written on the pages
	/// </summary>
	private ObjectList lineDestinations = new ObjectList();

	private int pageCount = 0;
	private bool finished = false;

	public PageTracker(RenderContext rc)
	{
		renderContext = rc;
	}

	/// <summary>
	/// Draws one page and writes it: the regions of the page (and the footnotes and footnote
	/// separator of the body) are rendered onto a new Page, which goes into the /Pages tree.
	/// </summary>
	public void AddLogicalPage(RenderContext rc, PageLayout logicalPage)
	{
		if (rc == null)
		{
			rc = renderContext;
		}
		// a custom-counter-max on this page or before waits for the final value of its counter
		if (rc.HoldPage(logicalPage))
		{
			return;
		}
		Page page = new Page(rc, logicalPage);
		foreach (RegionArea region in logicalPage.GetRegions())
		{
			region.Render(page);
			if (region.hasFootnotes())
			{
				region.getFootnoteSeparatorRegion().Render(page);
				region.getFootnoteRegion().Render(page);
			}
		}
		ContentBlock root = GetPageRoot(rc);
		root.RenderInto(rc, page);
		pageCount++;
		ObjectList objects = root.TakeRenderedObjects();
		objects.AddRange(pendingObjects);
		pendingObjects.Clear();
		WriteObjects(rc, objects);
	}

	/// <summary>
	/// Completes the /Pages tree after the last page and writes its nodes. Called once, before the
	/// file is ended.
	/// </summary>
	public void Finish(RenderContext rc)
	{
		if (finished)
		{
			return;
		}
		finished = true;
		if (rc == null)
		{
			rc = renderContext;
		}
		foreach (PageLayout held in rc.TakeHeldPages())
		{
			rc.UpdateDeferredAreas();
			// as when it was laid out, the flow hangs under the body region while the page is written
			RegionArea body = held.GetBodyRegionOrNull();
			Flow flow = body != null && !body.IsEmpty() ? PageContext.FlowOf(body) : null;
			FlowObject2 flowParent = flow != null ? flow.GetParent() : null;
			if (flow != null)
			{
				flow.setParent(body);
			}
			try
			{
				AddLogicalPage(rc, held);
			}
			finally
			{
				if (flow != null)
				{
					flow.setParent(flowParent);
				}
			}
		}
		ObjectList objects = GetPageRoot(rc).CompleteRendering(rc);
		objects.AddRange(pendingObjects);
		pendingObjects.Clear();
		WriteObjects(rc, objects);
	}

	private void WriteObjects(RenderContext rc, ObjectList objects)
	{
		if (objects.Count == 0)
		{
			return;
		}
		PdfFile file = ((PdfDocument)rc.dtp()).GetPdfFile();
		file.WriteObjects(rc, objects);
	}

	/// <summary>
	/// the root node of the /Pages tree
	/// </summary>
	public ContentBlock GetPageRoot(RenderContext rc)
	{
		if (pageRoot == null)
		{
			pageRoot = new ContentBlock((rc != null ? rc : renderContext).dtq());
		}
		return pageRoot;
	}

	/// <summary>
	/// the objects rendered for the current page and not yet written
	/// </summary>
	public ObjectList dgc()
	{
		return pendingObjects;
	}

	/// <summary>
	/// records a line destination written on a page
	/// </summary>
	public void _1(BoxLayout destination)
	{
		lineDestinations.Add(destination);
	}

	public ObjectList GetLineDestinations()
	{
		return lineDestinations;
	}

	/// <summary>
	/// the number of pages written
	/// </summary>
	public int GetPageCount()
	{
		return pageCount;
	}
}
