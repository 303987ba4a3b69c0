using torbera.exceptions;
using xslfo.collections;

/// <summary>
/// Handles the five region elements of fo:simple-page-master: builds the region, puts it in its
/// slot of the PageMaster on top of the object stack and pushes it.
/// </summary>
internal abstract class RegionElementHandler : FoNodeHandler
{
	/// <summary>
	/// the slot in PageMaster._1(): 0 region-before, 1 region-after, 2 region-start, 3 region-end, 4 region-body
	/// </summary>
	private int slot;
	private string elementName;

	protected RegionElementHandler(int slot, string elementName)
	{
		this.slot = slot;
		this.elementName = elementName;
	}

	public override void start(LayoutContext context, GenericMap attrs)
	{
		FlowObject2 current = context.eay();
		if (!(current is PageMaster))
		{
			throw new TORBERAException(context.ebb() + " found fo:" + elementName + " element not inside fo:simple-page-master element ");
		}
		PageMaster master = (PageMaster)current;
		PropertyNode region = new PropertyNode();
		region.InitializeFromAttributes(attrs, context);
		master.SetRegion(slot, region);
		context._1(region);
	}
}

/// <summary>fo:region-body</summary>
internal class _931 : RegionElementHandler
{
	public _931() : base(4, "region-body")
	{
	}
}

/// <summary>fo:region-before</summary>
internal class _932 : RegionElementHandler
{
	public _932() : base(0, "region-before")
	{
	}
}

/// <summary>fo:region-after</summary>
internal class _933 : RegionElementHandler
{
	public _933() : base(1, "region-after")
	{
	}
}

/// <summary>fo:region-start</summary>
internal class _934 : RegionElementHandler
{
	public _934() : base(2, "region-start")
	{
	}
}

/// <summary>fo:region-end</summary>
internal class _935 : RegionElementHandler
{
	public _935() : base(3, "region-end")
	{
	}
}
