/*
 * Builds and holds the region geometry of one page from a page master. LoadPageSequence finds the
 * master by name, adopts its properties, then calls InitializePage, ApplyRegionLayouts and
 * RecordSnapshot in that order. InitializePage reads the page size, margins and side-region
 * extents into fields, creates five regions, and places each side region through PositionRegion,
 * which picks one of four layout methods per region. Those layout methods share the margin, extent
 * and occupies-all fields, so every extent is read before any region is placed. The body region is
 * sized inline and checked last, and FindRegion later resolves flow region names to these regions.
 */
using System;
using xslfo.properties;
using xslfo.collections;
using torbera;
using torbera.exceptions;

internal partial class PageLayout : FlowObject2, IDisposable, IAreaSource
{
	/// <summary>
	/// Read from properties 82, 83, 80 and 81 of the page master in InitializePage and used by
	/// every layout method.
	/// </summary>
	private int marginLeft;
	private int marginRight;
	private int marginTop;
	private int marginBottom;
	/// <summary>
	/// Each is read from property 181 of its region node. None is reset when that node is null, so
	/// a repeated InitializePage keeps the earlier value (0 on a new page).
	/// </summary>
	private int startExtent;
	private int endExtent;
	private int beforeExtent;
	private int afterExtent;
	/// <summary>
	/// Reset to true in InitializePage and set false only when property 193 of the start or end
	/// node is false. When false, the start or end region shrinks to leave room for the before and
	/// after regions; when true, the before and after regions shrink instead.
	/// </summary>
	private bool startOccupiesAll = true;
	private bool endOccupiesAll = true;
	private bool incomplete = false;
	private PageSequence pageSequence;
	private bool readerDoesPageLayout;
	private bool finished;
	private PageDimensions pageDimensions = new PageDimensions();
	private ContentAreaBox contentArea = new ContentAreaBox();
	private RegionArea beforeRegion, afterRegion, startRegion, endRegion, bodyRegion;
	private ObjectList regionList = new ObjectList();
	private String masterName;
	private RenderContext renderContext;
	private int logicalPageNumber, physicalPageNumber;
	private GenericMap namedAreas = new GenericMap();
	/// <summary>
	/// Holds the area.aq value seen at the last RecordSnapshot; IsSnapshotCurrent compares against
	/// it.
	/// </summary>
	private int snapshotStamp = 0;

	/// <summary>
	/// Builds no regions; the region fields stay null until InitializePage or LoadPageSequence
	/// runs.
	/// </summary>
	public PageLayout(RenderContext rc, int logicalPageNumber, int physicalPageNumber, bool readerDoesPageLayout)
	{
		this.readerDoesPageLayout = readerDoesPageLayout;
		this.logicalPageNumber = logicalPageNumber;
		this.physicalPageNumber = physicalPageNumber;
		renderContext = rc;
	}

	public void RecordSnapshot()
	{
		snapshotStamp = area.aq;
	}

	public static bool IsEnabled()
	{
		return enabled;
	}

	public bool IsSnapshotCurrent()
	{
		return snapshotStamp == area.aq;
	}

	public int GetLogicalPageNumber()
	{
		return logicalPageNumber;
	}

	public void SetLogicalPageNumber(int _p1)
	{
		logicalPageNumber = _p1;
	}

	public int GetPhysicalPageNumber()
	{
		return physicalPageNumber;
	}

	/// <summary>
	/// Needs the render context, so call it before ReleaseContext or Dispose clear that field.
	/// </summary>
	public DocumentBase GetPageMasterInfo() { return renderContext.dtp(); }

	public void ReleaseContext() { renderContext = null; }


	/// <summary>
	/// Shares the namedAreas map with GetOrCreateNamedArea, so keys are not kept apart by kind. A
	/// missing key gets a new LayoutRegion(0) stored under it.
	/// </summary>
	public LayoutRegion GetOrCreateRegion(String name)
	{
		LayoutRegion map = (LayoutRegion) namedAreas[name];

		if (map == null)
		{
			map = new LayoutRegion(0);
			namedAreas[name] = map;
		}

		return map;
	}

	public NamedArea GetOrCreateNamedArea(String key)
	{
		NamedArea entry = (NamedArea) namedAreas[key];
		if (entry == null)
		{
			// Uses the render context, so this path needs it to be set when the key is missing.
			entry = new NamedArea(renderContext.dtp(), 0);
			namedAreas[key] = entry;
		}
		return entry;
	}

	public ObjectList GetRegions()
	{
		return regionList;
	}

	public GenericMap GetNamedAreas()
	{
		return namedAreas;
	}

	/// <summary>
	/// Based on the logical page number: page 4 is even, page 3 is odd, and page 0 counts as even.
	/// </summary>
	public bool IsEvenPage()
	{
		return ((GetLogicalPageNumber() % 2) == 0);
	}

	public bool IsOddPage()
	{
		return !IsEvenPage();
	}

	public void SetFinished(bool _p0)
	{
		finished = _p0;
	}

	public bool IsFinished()
	{
		return finished;
	}

	public FlowObject2 GetContentArea()
	{
		return contentArea;
	}

	/// <summary>
	/// The first argument chooses a StaticRegion. Otherwise property 179 of the node picks the
	/// kind: 1 gives a single column region, and any other value gives a multi-column region of
	/// that count.
	/// </summary>
	private RegionArea CreateRegion(bool _p0, String region_name, PropertyNode _p2, AreaType _p3)
	{
		int priority = 1;
		// With no node the value stays 1, so a missing body node still yields a SingleColumnRegion
		// and CreateRegion never returns null.
		if (_p2 != null)
		{
			priority = _p2.get(179).getInteger();
		}

		RegionArea r = null;
		
		if (_p0)
		{
			r = new StaticRegion(renderContext, this, region_name, _p3);
		}
		else if (priority == 1)
		{
			r = new SingleColumnRegion(renderContext, this, region_name, _p3); 
		}
		else
		{
			// Reached only with a non-null node, because the value can differ from 1 only after
			// being read from the node.
			int position = _p2.get(180).getMps(this);
			MultiColumnRegion regionx = new MultiColumnRegion(renderContext, this, region_name, priority, _p3);
			regionx._1(position);
			r = regionx;
		}


		return r;
	}

	/// <summary>
	/// Rebuilds all region geometry from the page master. Both page dimensions must be above zero
	/// and the body region must end up with positive extents in both directions, or an
	/// TORBERAException is thrown after a severe log entry.
	/// </summary>
	public void InitializePage(PageMaster layout)
	{
		// Cleared first so that a repeated call does not add the same regions twice.
		regionList.Clear();
		masterName = layout.get(185).getString();

		int pageHeight = layout.get(190).getMps(this);
		int pageWidth = layout.get(192).getMps(this);


		// Both sizes are stored before they are checked, so a failing call leaves the new values
		// in place.
		this._1._2 = pageHeight;
		this._1._1 = pageWidth;
		if (this._1._2 <= 0)
		{
			torbera.logging.Logger.getLogger().severe("page height is zero");
			throw new TORBERAException("page height is zero");
		}
		if (this._1._1 <= 0)
		{
			torbera.logging.Logger.getLogger().severe("page width is zero");
			throw new TORBERAException("page width is zero");
		}
		// pageDimensions mirrors the two sizes, and area._6 starts at the page height, which the
		// margin math below counts down from.
		pageDimensions._1._1 = this._1._1;
		pageDimensions._1._2 = this._1._2;
		pageDimensions.area._5 = 0;
		pageDimensions.area._6 = this._1._2;

		marginLeft = layout.get(82).getMps(this);
		marginRight = layout.get(83).getMps(this);
		marginTop = layout.get(80).getMps(this);
		marginBottom = layout.get(81).getMps(this);
	
		// The content area starts at the left margin and at the page height less the top margin,
		// e.g. 50 and 750 on an 800-high page with 50 margins.
		contentArea.area._5 = pageDimensions.area._5 + marginLeft;
		contentArea.area._6 = pageDimensions.area._6 - marginTop;


		contentArea.AdoptProperties(layout);
		contentArea._2(0);

		// When dvy holds, ao gets the width less the left and right margins and aq the height less
		// the top and bottom margins; otherwise the two page sizes swap. For 600 by 800 with 50
		// margins that is 500 and 700, or 700 and 500.
		if (AreaUtils.dvy(contentArea.dk.cuh))
		{
			contentArea.area.ao = pageDimensions._1._1 - marginLeft - marginRight;
		    contentArea.area.aq = pageDimensions._1._2 - marginTop - marginBottom;
		}
		else
		{
		    contentArea.area.ao = pageDimensions._1._2 - marginLeft - marginRight;
		    contentArea.area.aq = pageDimensions._1._1 - marginTop - marginBottom;					
		}

		// Slots 0 to 3 hold the start, end, before and after region nodes, and slot 4 the body
		// node; any slot may be null.
		PropertyNode[] regions = layout._1();

		PropertyNode reg = regions[4];

		PropertyNode fo_region_start = regions[0];
		PropertyNode fo_region_end = regions[1];
		PropertyNode fo_region_before = regions[2];
		PropertyNode fo_region_after = regions[3];

		// These name pairings (RegionStart for beforeRegion, RegionEnd for afterRegion,
		// RegionBefore for startRegion, RegionAfter for endRegion) match the fallback in
		// FindRegion, so changing one needs the same change there.
		beforeRegion = CreateRegion(true, RegionNames.RegionStart, fo_region_before, AreaType.Before);
		afterRegion = CreateRegion(true, RegionNames.RegionEnd, fo_region_after, AreaType.After);

		startRegion = CreateRegion(true, RegionNames.RegionBefore, fo_region_start, AreaType.Start);
		endRegion = CreateRegion(true, RegionNames.RegionAfter, fo_region_end, AreaType.End);
		bodyRegion = CreateRegion(false, RegionNames.RegionBody, reg, AreaType.Body);

		// Reset before each build so that flags from an earlier master do not carry over.
		startOccupiesAll = true;
		endOccupiesAll = true;

		if (fo_region_start != null && fo_region_start.get(193).getBool() == false)
		{
			startOccupiesAll = false;
		}

		if (fo_region_end != null && fo_region_end.get(193).getBool() == false)
		{
			endOccupiesAll = false;
		}


		// Holds the value returned by setRefersTo so it can be put back after the extent is read.
		RefersToValue refersTo = RefersToValue.RES_NONE;

		/*
		 * The following Properties should always have an absolute length, so
		 * we can calculate this relatively early in the Page layout process.
		 */
		if (fo_region_start != null)
		{
			Property prop = fo_region_start.get(181);


		    // The refers-to setting is switched only while getMps runs and is restored after, so
		    // the node keeps its own setting. A read-only property is read as is.
		    if (!prop.isReadOnly())
		    {
				refersTo = prop.setRefersTo(RefersToValue.RES_STRUT);
		    }

			   
			// Like the other three extents, this must be read before the positioning block below,
			// because each layout method reads the other regions' extents.
			startExtent = prop.getMps(this);

		    if (!prop.isReadOnly())
		    {
				prop.setRefersTo(refersTo);
		    }

			startRegion._1(true);
		}

		if (fo_region_end != null)
		{
			Property prop = fo_region_end.get(181);

		    if (!prop.isReadOnly())
		    {
				refersTo = prop.setRefersTo(RefersToValue.RES_STRUT);
		    }

			   
			endExtent = prop.getMps(this);
		    if (!prop.isReadOnly())
		    {
				prop.setRefersTo(refersTo);
		    }
		    endRegion._1(true);						
		}

		if (fo_region_before != null)
		{
		    Property prop = fo_region_before.get(181);

		    if (!prop.isReadOnly())
		    {						
		        refersTo = prop.setRefersTo(RefersToValue.RES_BEFORE_TOP);
		    }
		
		    beforeExtent = prop.getMps(this);
		    if (!prop.isReadOnly())
		    {				        
		        prop.setRefersTo(refersTo);
		    }
		    beforeRegion._1(true);				    				    
		}

		if (fo_region_after != null)
		{
		    Property prop = fo_region_after.get(181);

		    if (!prop.isReadOnly())
		    {
		        refersTo = prop.setRefersTo(RefersToValue.RES_BEFORE_TOP);
		    }
		    
		    afterExtent = prop.getMps(this);

		    if (!prop.isReadOnly())
		    {
		        prop.setRefersTo(refersTo);
		    }
		    
		    afterRegion._1(true);				    
		}


		// Placement runs in the order start, end, before, after. By then every extent and flag is
		// set, and each layout method reads only those values, not the other regions' positions.
		if (fo_region_start != null)
		{
		    ((FlowObject2) startRegion).AdoptProperties(fo_region_start);
		    ((FlowObject2)startRegion)._2(contentArea.dk.cuh);
		    startRegion._1(fo_region_start.get(194).getString());
		    regionList.Add(startRegion);
		    PositionRegion(startRegion);
		}

		if (fo_region_end != null)
		{
		    ((FlowObject2) endRegion).AdoptProperties(fo_region_end);
		    ((FlowObject2)endRegion)._2(contentArea.dk.cuh);				
		    regionList.Add(endRegion);
		    fo_region_end.get(194).getString();
		    endRegion._1(fo_region_end.get(194).getString());
		    PositionRegion(endRegion);
		}

		if (fo_region_before != null)
		{
		    ((FlowObject2)beforeRegion).AdoptProperties(fo_region_before);
		    ((FlowObject2)beforeRegion)._2(contentArea.dk.cuh);				
		    regionList.Add(beforeRegion);
		    beforeRegion._1(fo_region_before.get(194).getString());
		    PositionRegion(beforeRegion);			
		}

		if (fo_region_after != null)
		{
		    ((FlowObject2)afterRegion).AdoptProperties(fo_region_after);
		    ((FlowObject2)afterRegion)._2(contentArea.dk.cuh);				
		    regionList.Add(afterRegion);
		    afterRegion._1(fo_region_after.get(194).getString());
		    PositionRegion(afterRegion);
		    
        }

		if (reg != null)
		{
			// These four values come from the same property numbers as the page margins, but from
			// the body node, and offset the body inside the content area.
			int regionStrut = reg.get(82).getMps(this);
			int regionLeftGap = reg.get(83).getMps(this);
			int regionBottomGap = reg.get(80).getMps(this);
			int regionTopGap = reg.get(81).getMps(this);

		    bodyRegion._1(true);
		    ((FlowObject2)bodyRegion).AdoptProperties(reg);
		    ((FlowObject2)bodyRegion)._2(contentArea.dk.cuh);				
		    regionList.Add(bodyRegion);
		    bodyRegion._1(reg.get(194).getString());
		    // Example: content _6 750 and _5 50, with 20 from property 80 and 10 from property 82,
		    // gives a body _6 of 730 and _5 of 60.
		    bodyRegion.area._6 = contentArea.area._6 - regionBottomGap;
		    bodyRegion.area._5 = contentArea.area._5 + regionStrut;

		    // When AreaUtils._2 holds for the content and body values, the extents carry over
		    // directly; otherwise ao and aq swap, with the gap reductions following their source.
		    if (AreaUtils._2(contentArea.dk.cuh, bodyRegion.dk.cuh))
		    {    
		        bodyRegion.area.aq = contentArea.area.aq - regionBottomGap - regionTopGap;
		        bodyRegion.area.ao = contentArea.area.ao - regionStrut - regionLeftGap;
		    }
		    else
		    {
		        bodyRegion.area.ao = contentArea.area.aq - regionBottomGap - regionTopGap;
		        bodyRegion.area.aq = contentArea.area.ao - regionStrut - regionLeftGap;				        
		    }
		}

		// Runs on every region only after all of them are sized and placed.
		foreach (RegionArea region in regionList)
		{
		    region.dor();
		}


		// The body is checked only after dor, and an exception is thrown even though the regions
		// are already built and listed.
		if (bodyRegion.area.an._4 <= 0)
		{
		    String msg = "body region has block progression dimension <= 0";
			torbera.logging.Logger.getLogger().severe(msg);
			throw new TORBERAException(msg);
		}

		if (bodyRegion.area.an._3 <= 0)
		{
		    String msg = "body region has inline progression dimension <= 0";
			torbera.logging.Logger.getLogger().severe(msg);
			throw new TORBERAException(msg);
		}
        

	}

	/// <summary>
	/// Applies the content area's cuh value to every listed region again; LoadPageSequence calls it
	/// after InitializePage.
	/// </summary>
	public void ApplyRegionLayouts()
	{
		foreach (RegionArea region in regionList)
		{
		    ((FlowObject2)region)._2(contentArea.dk.cuh);				    
		}
	}

	public RegionArea GetRegionOrThrow(String regionname)
	{
		return FindRegion(regionname, true);
	}
	
	/// <summary>
	/// Tries each region's own name first, in the order start, end, before, after, body, and then
	/// the RegionNames constants. The second argument chooses between throwing and returning null
	/// when nothing matches.
	/// </summary>
	public RegionArea FindRegion(String regionname, bool _p1)
	{
		if (startRegion._4() && startRegion.doo().Equals(regionname))
		{
			return startRegion;
		}

		if (endRegion._4() && endRegion.doo().Equals(regionname))
		{
			return endRegion;
		}
		if (beforeRegion._4() && beforeRegion.doo().Equals(regionname))
		{
			return beforeRegion;
		}
		if (afterRegion._4() && afterRegion.doo().Equals(regionname))
		{
			return afterRegion;
		}
		if (bodyRegion._4() && bodyRegion.doo().Equals(regionname))
		{
			return bodyRegion;
		}
        
		// Lets a flow use a standard region name even when the region carries another name from
		// property 194.
		if ((RegionNames.RegionBody.Equals(regionname)) && bodyRegion._4())
		{
			return bodyRegion;
		}
		if ((RegionNames.RegionAfter.Equals(regionname)) && endRegion._4())
		{
			return endRegion;
		}
		if ((RegionNames.RegionBefore.Equals(regionname)) && startRegion._4())
		{
			return startRegion;
		}
		if ((RegionNames.RegionEnd.Equals(regionname)) && afterRegion._4())
		{
			return afterRegion;
		}
		if ((RegionNames.RegionStart.Equals(regionname)) && beforeRegion._4())
		{
			return beforeRegion;
		}
		if (_p1)
		{
			throw new TORBERAException(
				"an fo:flow references a page-master '"
					+ masterName
					+ "' which does not have a region with region-name='"
					+ regionname
					+ "'");
		}
		return null;
	}

	public override void dumpPosition()
	{
		foreach (RegionArea region in regionList)
		{
			region.dumpPosition();
		}
	}

	/// <summary>
	/// These three return null when _4 is false for the region, so callers must check for null.
	/// </summary>
	public RegionArea GetBodyRegionOrNull()
	{
		if (bodyRegion._4())
			return bodyRegion;
		return null;
	}

	public RegionArea GetStartRegionOrNull()
	{
		if (startRegion._4())
			return startRegion;
		return null;
	}

	public RegionArea GetEndRegionOrNull()
	{
		if (endRegion._4())
			return endRegion;
		return null;
	}

	public int GetContentWidth()
	{
		return contentArea.area.ao;
	}

	/*
	 * dispose of any resources allocated by this class
	 */
	public void Dispose()
	{
		// Named areas and the context are released before the regions are disposed; the region
		// list is cleared last.
		namedAreas.Clear();
		renderContext = null;
		startRegion.Dispose();
		endRegion.Dispose();
		beforeRegion.Dispose();
		afterRegion.Dispose();
		bodyRegion.Dispose();
		regionList.Clear();
	}

	public RenderContext GetPageSequenceContext()
	{
		return renderContext;
	}

	public bool ReaderDoesLayoutFlag()
	{
		return readerDoesPageLayout;
	}

	/**
	* Returns the number of columns in the body region.
	*/
	public int GetBodyColumnCount()
	{
		// Before InitializePage the body region is null, and the method reports one column.
		if (bodyRegion == null)
		{
			return 1;
		}
		else
		{
			return bodyRegion.getColumnCount();
		}
	}

	public void SetPageSequence(PageSequence p)
	{
		pageSequence = p;
	}

	public PageSequence GetPageSequence()
	{
		return pageSequence;
	}

	/// <summary>
	/// Example: width 600, margins 50 and 50 give a = 500. If start does not occupy all, a before
	/// region with extent 40 moves _5 to 90 and a to 460, and an after region with extent 30 brings
	/// a to 430.
	/// </summary>
	private void LayoutStartRegion1()
	{

	    startRegion.area._6 = pageDimensions._1._2 - marginTop;
	    
	    int a = 0;
		int b = startExtent;
		
		startRegion.area._5 = marginLeft;
		a = pageDimensions._1._1 - marginLeft - marginRight;
		
		if (!startOccupiesAll)
		{
			if (beforeRegion._4())
			{
				startRegion.area._5 = startRegion.area._5 + beforeExtent;
				a = a - beforeExtent;
			}
			if (afterRegion._4())
			{
				a = a - afterExtent;
			}
		}
		if (AreaUtils.dvy(startRegion.dk.cuh))
		{
		    startRegion.area.ao = a;
		    startRegion.area.aq = b;
		}
		else
		{
		    startRegion.area.ao = b;
		    startRegion.area.aq = a;
		}
	}

	/// <summary>
	/// Here the height less the top and bottom margins is the span that shrinks, and an after
	/// region also lowers _6 by the after extent.
	/// </summary>
	private void LayoutStartRegion2()
	{
		startRegion.area._6 = pageDimensions._1._2 - marginTop;
		startRegion.area._5 = marginLeft;

		int a = startExtent;

		int b = pageDimensions._1._2 - marginTop - marginBottom;
		
		if (!startOccupiesAll)
		{
			if (beforeRegion._4())
			{
				b = b - beforeExtent;
			}
			if (afterRegion._4())
			{
				startRegion.area._6 = startRegion.area._6 - afterExtent;
				b = b - afterExtent;
			}
		}

		if (AreaUtils._2(startRegion.dk.cuh))
		{
		    startRegion.area.aq = a;
		    startRegion.area.ao = b;
		}
		else
		{
		    startRegion.area.aq = b;
		    startRegion.area.ao = a;
		}
	}

	/// <summary>
	/// _6 is set from the bottom margin plus the end extent rather than from the top, e.g. 50 + 40
	/// = 90.
	/// </summary>
	private void LayoutEndRegion1()
	{
		endRegion.area._6 = marginBottom + endExtent;

		int a = 0;
		int b = endExtent;

		endRegion.area._5 = marginLeft;
		a = pageDimensions._1._1 - marginLeft - marginRight;
		
		if (!endOccupiesAll)
		{
			if (beforeRegion._4())
			{
				endRegion.area._5 = endRegion.area._5 + beforeExtent;
				a = a - beforeExtent;
			}
			if (afterRegion._4())
			{
				a = a - afterExtent;
			}
		}
		if (AreaUtils.dvy(endRegion.dk.cuh))
		{
		    endRegion.area.ao = a;
		    endRegion.area.aq = b;
		}
		else
		{
		    endRegion.area.ao = b;
		    endRegion.area.aq = a;
		}
	}

	/// <summary>
	/// _5 is placed the end extent in from the right margin: 600 − 50 − 40 = 510.
	/// </summary>
	private void LayoutEndRegion2()
	{
		endRegion.area._6 = pageDimensions._1._2 - marginTop;

		endRegion.area._5 = pageDimensions._1._1 - marginRight - endExtent;
		int a = endExtent;

		int b = pageDimensions._1._2 - marginTop - marginBottom;

		if (!endOccupiesAll)
		{
			if (beforeRegion._4())
			{
				b = b - beforeExtent;
			}
			if (afterRegion._4())
			{
				endRegion.area._6 = endRegion.area._6 - afterExtent;
				b = b - afterExtent;
			}
		}
		if (AreaUtils._2(endRegion.dk.cuh))
		{
		    endRegion.area.aq = a;
		    endRegion.area.ao = b;
		}
		else
		{
		    endRegion.area.aq = b;
		    endRegion.area.ao = a;
		}
	}
	/// <summary>
	/// When start occupies all, both the span and _6 give up the start extent; when end occupies
	/// all, only the span shrinks.
	/// </summary>
	private void LayoutBeforeRegion1()
	{

		beforeRegion.area._5 = marginLeft;
		int a = beforeExtent;

		int b = pageDimensions._1._2 - marginTop - marginBottom;
		beforeRegion.area._6 = pageDimensions._1._2 - marginTop;

		if (startRegion._4() && startOccupiesAll)
		{
			b = b - startExtent;
			beforeRegion.area._6 = beforeRegion.area._6 - startExtent;
		}
		if (endRegion._4() && endOccupiesAll)
		{
			b = b - endExtent;
		}

		
		if (AreaUtils.dvy(beforeRegion.dk.cuh))
		{
		    beforeRegion.area.ao = a;
		    beforeRegion.area.aq = b;
		}
		else
		{
		    beforeRegion.area.ao = b;
		    beforeRegion.area.aq = a;					
		}
		
	}

	private void LayoutBeforeRegion2()
	{
		beforeRegion.area._5 = marginLeft;
		beforeRegion.area._6 = marginBottom + beforeExtent;

		int a = beforeExtent;
		int b = pageDimensions._1._1 - marginLeft - marginRight;

		if (startRegion._4() && startOccupiesAll)
		{
			b = b - startExtent;
			beforeRegion.area._5 = beforeRegion.area._5 + startExtent;
		}
		if (endRegion._4() && endOccupiesAll)
		{
			b = b - endExtent;
		}
		if (AreaUtils._2(beforeRegion.dk.cuh))
		{
		    beforeRegion.area.ao = a;
		    beforeRegion.area.aq = b;
		}
		else
		{
		    beforeRegion.area.ao = b;
		    beforeRegion.area.aq = a;
		}
	}

	/// <summary>
	/// _5 puts the region at the right edge: page width less the right margin less the after
	/// extent.
	/// </summary>
	private void LayoutAfterRegion1()
	{
		int a = afterExtent;
		int b = pageDimensions._1._2 - marginBottom - marginTop;
		afterRegion.area._6 = pageDimensions._1._2 - marginTop;
		afterRegion.area._5 = pageDimensions._1._1 - marginRight - afterExtent;

		if (startRegion._4() && startOccupiesAll)
		{
			b = b - startExtent;
			afterRegion.area._6 = afterRegion.area._6 - startExtent;
		}
		if (endRegion._4() && endOccupiesAll)
		{
			b = b - endExtent;
		}

		if (AreaUtils.dvy(afterRegion.dk.cuh))
		{
		    afterRegion.area.aq = b;
		    afterRegion.area.ao = a;
		}
		else
		{
		    afterRegion.area.aq = a;
		    afterRegion.area.ao = b;
		}
	}

	private void LayoutAfterRegion2()
	{
		afterRegion.area._5 = marginLeft;
		afterRegion.area._6 = pageDimensions._1._2 - marginTop ;
		int a = afterExtent;
		int b = pageDimensions._1._1 - marginLeft - marginRight;

		if (startRegion._4() && startOccupiesAll)
		{
			b = b - startExtent;
			afterRegion.area._5 = afterRegion.area._5 + startExtent;
		}
		if (endRegion._4() && endOccupiesAll)
		{
			b = b - endExtent;
		}
		
		if (AreaUtils._2(afterRegion.dk.cuh))
		{
		    afterRegion.area.ao = a;
		    afterRegion.area.aq = b;
		}
		else
		{
		    afterRegion.area.ao = b;
		    afterRegion.area.aq = a;
		}
	}

	/// <summary>
	/// Like LayoutStartRegion1, but an after region, not a before region, pushes _5 inward.
	/// </summary>
	private void LayoutStartRegion3()
	{
		startRegion.area._6 = marginBottom + startExtent;
		int a = 0;
		int b = startExtent;

		startRegion.area._5 = marginLeft;
		a = pageDimensions._1._1 - marginLeft - marginRight;

		if (!startOccupiesAll)
		{
			if (beforeRegion._4())
			{
				a = a - beforeExtent;
			}
			if (afterRegion._4())
			{
				startRegion.area._5 = startRegion.area._5 + afterExtent;
				a = a - afterExtent;
			}
		}
		if (AreaUtils.dvy(startRegion.dk.cuh))
		{
		    startRegion.area.ao = a;
		    startRegion.area.aq = b;
		}
		else
		{
		    startRegion.area.ao = b;
		    startRegion.area.aq = a;
		}
	}
	private void LayoutEndRegion3()
	{
		endRegion.area._6 = pageDimensions._1._2 - marginTop;
		int a = endExtent;

		endRegion.area._5 = marginLeft;
		int b = pageDimensions._1._1 - marginLeft - marginRight;

		if (!endOccupiesAll)
		{
			if (beforeRegion._4())
			{
				b = b - beforeExtent;
			}
			if (afterRegion._4())
			{
				endRegion.area._5 = endRegion.area._5 + afterExtent;
				b = b - afterExtent;
			}
		}
		if (AreaUtils.dvy(endRegion.dk.cuh))
		{
		    endRegion.area.ao = b;
		    endRegion.area.aq = a;				
		}
		else
		{
		    endRegion.area.ao = a;
		    endRegion.area.aq = b;
		}
	}
	/// <summary>
	/// Here an end region that occupies all lowers _6, while a start region reduces only the span.
	/// </summary>
	private void LayoutBeforeRegion3()
	{
		int a = beforeExtent;

		int b = pageDimensions._1._2 - marginBottom - marginTop;
		
		beforeRegion.area._6 = pageDimensions._1._2 - marginTop;
		beforeRegion.area._5 = pageDimensions._1._1 - marginRight - beforeExtent;

		if (startRegion._4() && startOccupiesAll)
		{
			b = b - startExtent;
		}

		if (endRegion._4() && endOccupiesAll)
		{
			beforeRegion.area._6 = beforeRegion.area._6 - endExtent;
			b = b - endExtent;
		}

		if (AreaUtils.dvy(beforeRegion.dk.cuh))
		{
		    beforeRegion.area.aq = b;
		    beforeRegion.area.ao = a;
		}
		else
		{
		    beforeRegion.area.aq = a;
		    beforeRegion.area.ao = b;
		}
	}
	private void LayoutAfterRegion3()
	{
		afterRegion.area._5 = marginLeft;
		int a = afterExtent;

		int b = pageDimensions._1._2 - marginTop - marginBottom;
		afterRegion.area._6 = pageDimensions._1._2 - marginTop;
		
		if (startRegion._4() && startOccupiesAll)
		{
			b = b - startExtent;
		}

		if (endRegion._4() && endOccupiesAll)
		{
			afterRegion.area._6 = afterRegion.area._6 - endExtent;
			b = b - endExtent;
		}

		if (AreaUtils.dvy(afterRegion.dk.cuh))
		{
		    afterRegion.area.ao = a;
		    afterRegion.area.aq = b;
		}
		else
		{
		    afterRegion.area.ao = b;
		    afterRegion.area.aq = a;
		}
		
	}
	/// <summary>
	/// _5 sits at the right edge, and a before region lowers _6 when start does not occupy all.
	/// </summary>
	private void LayoutStartRegion4()
	{
		int a = startExtent;

		int b = pageDimensions._1._2 - marginBottom - marginTop;
		
		startRegion.area._6 = pageDimensions._1._2 - marginTop;
		startRegion.area._5 = pageDimensions._1._1 - marginRight - startExtent;

		if (!startOccupiesAll)
		{
			if (beforeRegion._4())
			{
				startRegion.area._6 = startRegion.area._6 - beforeExtent;
				b = b - beforeExtent;
			}
			if (afterRegion._4())
			{
				b = b - afterExtent;
			}
		}
		
		if (AreaUtils._2(startRegion.dk.cuh))
		{
		    startRegion.area.aq = a;
		    startRegion.area.ao = b;
		}
		else
		{
		    startRegion.area.aq = b;
		    startRegion.area.ao = a;
		}
	}

	private void LayoutEndRegion4()
	{
		int a = endExtent;

		int b = pageDimensions._1._2 - marginBottom - marginTop;
		
		endRegion.area._6 = pageDimensions._1._2 - marginTop;
		endRegion.area._5 = marginLeft;


		if (!endOccupiesAll)
		{
			if (beforeRegion._4())
			{
				endRegion.area._6 = endRegion.area._6 - beforeExtent;
				b = b - beforeExtent;
			}
			if (afterRegion._4())
			{
				b = b - afterExtent;
			}
		}
		
		if (AreaUtils._2(endRegion.dk.cuh))
		{
		    endRegion.area.aq = a;
		    endRegion.area.ao = b;
		}
		else
		{
		    endRegion.area.aq = b;
		    endRegion.area.ao = a;
		}
	}
	/// <summary>
	/// An end region that occupies all pushes _5 inward, and a start region reduces only the span.
	/// </summary>
	private void LayoutBeforeRegion4()
	{
		beforeRegion.area._6 = pageDimensions._1._2 - marginTop;
		beforeRegion.area._5 = marginLeft;
		int a = beforeExtent;

		int b = pageDimensions._1._1 - marginLeft - marginRight;

		if (endOccupiesAll && endRegion._4())
		{
			beforeRegion.area._5 = beforeRegion.area._5 + endExtent;
			b = b - endExtent;
		}

		if (startOccupiesAll && startRegion._4())
		{
			b = b - startExtent;
		}
		
		if (AreaUtils._2(beforeRegion.dk.cuh))
		{
		    beforeRegion.area.ao = a;
		    beforeRegion.area.aq = b;
		}
		else
		{
		    beforeRegion.area.ao = b;
		    beforeRegion.area.aq = a;
		}
	}
	/// <summary>
	/// _6 is set from the bottom margin plus the after extent, as in LayoutBeforeRegion2.
	/// </summary>
	private void LayoutAfterRegion4()
	{
		afterRegion.area._5 = marginLeft;
		afterRegion.area._6 = marginBottom + afterExtent;
		int a = afterExtent;

		int b = pageDimensions._1._1 - marginLeft - marginRight;

		if (endRegion._4() && endOccupiesAll)
		{
			afterRegion.area._5 = afterRegion.area._5 + endExtent;
			b = b - endExtent;
		}

		if (startRegion._4() && startOccupiesAll)
		{
			b = b - startExtent;
		}
		
		if (AreaUtils._2(afterRegion.dk.cuh))
		{
		    afterRegion.area.ao = a;
		    afterRegion.area.aq = b;
		}
		else
		{
		    afterRegion.area.ao = b;
		    afterRegion.area.aq = a;
		}
	}

	/// <summary>
	/// Only ever sets the flag; nothing in this class clears it.
	/// </summary>
	public void MarkAsIncomplete() { incomplete = true; }

	public bool IsIncomplete()
	{
		return incomplete;
	}

	public void LoadPageSequence(String _p0)
	{
		// The context's dtp result is cast to PdfDocument, which holds the page masters keyed by
		// name.
		PdfDocument rc = (PdfDocument) GetPageSequenceContext().dtp();
		GenericMap content = rc.GetPageMasters();
		PageMaster pagelayout = (PageMaster) content[_p0];

		// A missing name is reported with the number 186 and the name, before any state is
		// changed.
		if (pagelayout == null)
		{
			throw new TORBERAException(" a fo:page-sequence uses " + 186
			+ " '"
			+ _p0
			+ "' which was not found");
		}

		// Old properties are dropped before the master's are adopted, and InitializePage runs only
		// after that. The snapshot is taken last so it reflects the finished regions.
		ClearProperties();

		AdoptProperties(pagelayout);
		InitializePage(pagelayout);
		ApplyRegionLayouts();
		RecordSnapshot();
	}

	/// <summary>
	/// Visits the listed regions only, so a region absent from regionList is never visited.
	/// </summary>
	public void accept(AreaVisitor visitor)
	{
		regionList.accept(visitor);    
	}

	static private readonly bool enabled = true;

	// Page size and region placement of a page; the rest of the page is in PageLayout.cs.
	/// <summary>
	/// the page size: _1 width, _2 height
	/// </summary>
	public PageDimensions.Size _1 = new PageDimensions.Size();

	/// <summary>
	/// Places one side region on the page. The variant follows the page orientation: 1 for 0
	/// degrees, 2 for 90, 3 for 180 and 4 for 270. The body region is placed by InitializePage.
	/// </summary>
	public void PositionRegion(RegionArea region)
	{
		// Example: a value of 90 gives 1 + 1 = 2, 360 gives 0 + 1 = 1, and −90 gives −1 + 1 = 0,
		// which falls to the default case.
		int variant = (AreaUtils._1(region.dk.cuh) / 90) % 4 + 1;
		// Only the four side regions are matched; any other region, including the body, is left
		// unchanged.
		if (region == startRegion)
		{
			switch (variant)
			{
				case 1: LayoutStartRegion1(); break;
				case 2: LayoutStartRegion2(); break;
				case 3: LayoutStartRegion3(); break;
				default: LayoutStartRegion4(); break;
			}
		}
		else if (region == endRegion)
		{
			switch (variant)
			{
				case 1: LayoutEndRegion1(); break;
				case 2: LayoutEndRegion2(); break;
				case 3: LayoutEndRegion3(); break;
				default: LayoutEndRegion4(); break;
			}
		}
		else if (region == beforeRegion)
		{
			switch (variant)
			{
				case 1: LayoutBeforeRegion1(); break;
				case 2: LayoutBeforeRegion2(); break;
				case 3: LayoutBeforeRegion3(); break;
				default: LayoutBeforeRegion4(); break;
			}
		}
		else if (region == afterRegion)
		{
			switch (variant)
			{
				case 1: LayoutAfterRegion1(); break;
				case 2: LayoutAfterRegion2(); break;
				case 3: LayoutAfterRegion3(); break;
				default: LayoutAfterRegion4(); break;
			}
		}
	}

	/// <summary>
	/// the logical page number
	/// </summary>
	public int dqk()
	{
		// Returns the same value as GetLogicalPageNumber.
		return GetLogicalPageNumber();
	}
}
