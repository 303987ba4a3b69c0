using System;

class PageSequence : FlowObject2
{
    /**
    ** the page master referenced by this page sequence.
    **/
	private NamedElement master = null;

    /** the number of flows (main content) in the page-sequence */
    private int flowCount = 0;

    /**
    ** the layout-master which is current when the page sequence is.
    **/
	private NamedElement currentMaster = null;

    /**
    ** the static contents added to this page sequence
    **/
	private ObjectList children = new ObjectList();

    /// <summary>
    /// Set through SetFirstInPage and read through GetPageAncestor. True when this sequence
    /// continues the page the previous sequence left part-filled.
    /// </summary>
    private bool continuesPrevious = false;
    /// <summary>
    /// Set through SetLastInPage and read through InitializeNodeId. While it is true, the handler's
    /// end step does not output static contents.
    /// </summary>
    private bool flowClosed = false;


    /**
     * Sets flag that says that a flow element has finished and has a closing tag, the flow is no longer open.
     */
    public void SetLastInPage(bool a)
    {
        this.flowClosed = a;
    }

    /**
     * Gets flag that says that a flow element has finished and has a closing tag.
     */
    public bool InitializeNodeId()
    {
        return flowClosed;
    }   
     		
    /**
     * Gets if this page-sequence relies on a continuation of the previous page-sequence
     * In other words, the previous page-sequence has left the page half-way: the current
     * page-sequence continues and it is not new page layout.
     */
    public bool GetPageAncestor()
    {
        return this.continuesPrevious;
    }

    /*
     * Sets if this sequence relies on a continuation of the previous page-sequence
     *
     * @param true if there is a continuation that needs to be maintained, false otherwise.
     */
    public void SetFirstInPage(bool a)
    {
        this.continuesPrevious = a;
    }
	
	/**
     ** tells whether any content was added to the page-sequence
     **/
    public bool GetRegionAncestor()
    {
        // True once AddChild has added at least one static content. Flows are counted separately
        // and do not affect this.
        return children.Count > 0;
    }

    /**
     ** tells the number of flows (main content) in a page-sequence
     **/
    public int GetFlowCount()
    {
        return this.flowCount;
    }

    /**
    ** increments the number of flows (main content) in a page-sequence
    **/
    public void IncrementFlowCount()
    {
        this.flowCount++;
    }

    /**
    ** returns the static contents included in this page sequence.
    **/
    public ObjectList GetChildren()
    {
        return this.children;
    }

    public void AddChild(StaticContent a)
    {
        this.children.Add(a);
    }

    /**
    ** sets the layout-master that is current for this page sequence.
    **/
    internal void SetCurrentMaster(NamedElement a)
    {
        this.currentMaster = a;
    }

    /**
    ** returns the current page-master layout-master
    **/
    internal NamedElement GetCurrentMaster()
    {
        return this.currentMaster;
    }

	
    /**
    ** this method sets the page layout master
    **/
    public void SetMaster(NamedElement a)
    {
        this.master = a;
    }
	
	/**
     * returns the current page-master name
     */
	public string GetMasterName(bool f) 
	{

		if (this.master == null) {
			return null;
		}
		// Only a PageMasterDefinition can supply a name. Any other master yields null, and so does
		// having no master.
		if (!( this.master is PageMasterDefinition)) {
			return null;
		}

		PageMasterDefinition ppm = (PageMasterDefinition) this.master;

		return ppm._1(f);
	}
	
	/**
	 * returns the StaticContent that was referenced by the argument string named after the page name submitted as argument
	 *
	 * @param name the name of the StaticContent that is asked for, as referenced by page-name in the page sequence.
	 * @return the StaticContent that uses the page name. Or null if name is null or unobtainable.
	 */
	public StaticContent ReportUnknownAttribute(string name) {
		if (this.children == null || name == null) {
			return null;
		}
		// Linear scan that returns the first child whose property 182 equals the name, so a later
		// duplicate is never found.
		foreach (var t in children) 
		{
			// The cast holds for children added through AddChild. Anything put into the list
			// returned by GetChildren must also be a StaticContent.
			StaticContent ftr = (StaticContent) t;
			if (name.Equals(ftr.@get(182).getString())) 
			{   
				return ftr;
			}
		} 
		return null;
	}

	

    // The name the page driver uses for finding a static content by flow-name.
    public StaticContent _1(string name)
    {
        return ReportUnknownAttribute(name);
    }
}
