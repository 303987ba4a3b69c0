using System;

/**
 * Page tree node: collects pages as kids and groups them into child nodes.
 *
 */
class ContentBlock : IPdfDocumentObject 
{
    /** set once pages go to the secondary child node
    **/
	private bool closed = false;
	
    /** the child node that currently receives pages
    **/
	private ContentBlock primaryBlock = null;

    /** the child node that receives pages once this node is closed
    **/
	private ContentBlock secondaryBlock = null;
	/// <summary>
	/// Objects produced while rendering pages and child nodes. They are handed out by
	/// TakeRenderedObjects or CompleteRendering.
	/// </summary>
	private ObjectList renderedObjects = new ObjectList();

    /**
    ** the kids of this node.
    **/
	private ChildList kids = new ChildList();

    /** the number of kids after which a child node is flushed
    **/
	private static int maxKids = 33; 
    private int renderCount = 0; 
			
	/// <summary>
	/// Every node, parent or child, is written with Type /Pages.
	/// </summary>
	public ContentBlock(int _number) : base(_number) {
		this.addEntry(PdfNames.Type, (IPdfEntry) PdfNames.Pages);
	}

    /**
    ** closes the primary child node, further pages go to the secondary one
    **/
	public void CloseBlock(RenderContext rc) {
		this.closed = true;

		this.FlushPrimaryBlock(rc);
	}

    /**
    ** adds a page to the current child node and renders it.
    **/
	public void RenderInto (RenderContext rc, Page par) {
			
		// Until CloseBlock, pages go into the primary child, which holds at most maxKids (33)
		// pages. The 34th page flushes it and starts a new child.
		if (!this.closed) {
            if (primaryBlock == null) this.primaryBlock = new ContentBlock(rc.dtq());
            if (primaryBlock.kids._1() >= maxKids) this.FlushPrimaryBlock(rc);

            // Re-created here because the flush above sets the primary child to null.
            if (primaryBlock == null) this.primaryBlock = new ContentBlock(rc.dtq());
            primaryBlock.kids._1(new ObjectReference(par));

            par._1(rc, renderedObjects, primaryBlock );
		}
		else {
            // After CloseBlock, EnsureSecondaryBlock must have created the secondary child before
            // pages arrive. The secondary child has no size limit.
            secondaryBlock.kids._1(new ObjectReference(par));
			par._1(rc, renderedObjects, secondaryBlock);
		}
        renderCount++;

        PdfPageWriter pageRC = ((PdfPageWriter)rc);
        xslfo.collections.GenericMap mp = (pageRC)._1();

        ObjectList vec = rc.dtr().dgc();
        // Resources already written to the file are skipped, so a shared resource is output only
        // once. After writing, a resource is marked and its space freed.
        foreach (System.Collections.DictionaryEntry d in mp)
        {
            PdfObjectBase obj = (PdfObjectBase)d.Value;
            if (obj != null)
            {
                IPdfResource ower = null;
                if (obj is IPdfResource)
                {
                    ower = (IPdfResource)obj;
                    if (ower.hasBeenWrittenToFile())
                    {
                        continue;
                    }
                }
                vec.AddRange(obj.getRenderedObjects(rc));
                if (ower != null)
                {
                    ower.setWrittenToFile(true);
                    ower.freeSpace();
                }

            }
        }
	}
	
    /**
    ** returns the rendered objects and starts a new list.
    **/
	public ObjectList TakeRenderedObjects() {
		// The caller takes ownership of the returned list. Starting a fresh list keeps the same
		// objects from being handed out twice.
		ObjectList v = this.renderedObjects;
		
		this.renderedObjects = new ObjectList();
		
		return v;	
	}

    /**
    ** flushes the child nodes and returns the last objects.
    **/
    public ObjectList CompleteRendering(RenderContext rc) {
        // Children are completed first so that Kids is full before it is written. Count is
        // renderCount, the total number of pages, not the number of kids.
        FlushPrimaryBlock(rc);
        FlushSecondaryBlock(rc);
	
		this.addEntry(PdfNames.Count, (IPdfEntry) new PdfNumber(renderCount));

		this.addEntry(PdfNames.Kids, (IPdfEntry) this.kids );
		
		this.renderedObjects.Add(new RenderedObjectEntry(rc, this));
		
		return this.renderedObjects;
	}

    /**
    ** returns the number of rendered pages.
    **/
	public int GetRenderCount() {
		return this.renderCount;
	}
	
    /**
    ** returns the number of rendered pages plus one.
    **/
	public int GetNextNumber () {
		// For example, after 5 pages this returns 6.
		return this.GetRenderCount() + 1;
	}
	
    /**
    ** if the primary child node is open, complete it and remove it
    **/
    private void FlushPrimaryBlock(RenderContext rc) {
		if (this.primaryBlock != null) {
			this.primaryBlock.addEntry(PdfNames.Count, (IPdfEntry) new PdfNumber (primaryBlock.kids._1()));

			this.primaryBlock.addEntry(PdfNames.Kids, (IPdfEntry) this.primaryBlock.kids );
			// Each child points back to this node as its parent. The primary child is added to
			// Kids only here, when it is flushed.
			this.primaryBlock.addEntry(PdfNames.Parent, new StreamResource(this));
			this.renderedObjects.Add( new RenderedObjectEntry (rc, this.primaryBlock));

			this.kids._1(new ObjectReference(this.primaryBlock));

			this.primaryBlock = null;
		}
	}
	
    /**
    ** if there is a secondary child node, complete it.
    **/
	private void FlushSecondaryBlock(RenderContext rc) {
		// The secondary child is already in Kids from EnsureSecondaryBlock, so here it is only
		// completed, not added again.
		if (this.secondaryBlock != null) {
			this.secondaryBlock.addEntry(PdfNames.Count, (IPdfEntry) new PdfNumber(this.secondaryBlock.kids._1()));

			this.secondaryBlock.addEntry(PdfNames.Kids, (IPdfEntry) this.secondaryBlock.kids );
			this.secondaryBlock.addEntry(PdfNames.Parent, new StreamResource(this));
			this.renderedObjects.Add(new RenderedObjectEntry(rc, this.secondaryBlock));
		}
	}
	
    /**
    ** creates the secondary child node if there is none
    **/
	public void EnsureSecondaryBlock(RenderContext rc) {
		// The primary child is flushed first, so it comes before the secondary child in Kids.
		this.FlushPrimaryBlock(rc);
	
		if (this.secondaryBlock == null) {
            this.secondaryBlock = new ContentBlock(rc.dtq());
			
            kids._1(new ObjectReference(secondaryBlock));
		}
	}

}
