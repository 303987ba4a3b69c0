/*
 * Base for block-level flow objects. It holds per-block page-placement state and decides whether a
 * block can be split at a page break and where. It also applies relative and absolute positioning
 * and minimum sizes after layout. Page-break code asks canBeSplit first and then calls SplitBlock
 * to cut; SplitBlock gets the fitting part from the subclass hook getAreaImpl, marks both parts
 * with page-boundary flags and recalculates them. The virtual hooks here return null, zero or
 * false, or do nothing, until a subclass overrides them.
 */
using System;
using System.Collections;
using torbera.exceptions;
using torbera.logging;
using xslfo.collections;
using xslfo.properties;

internal abstract partial class Block : FlowObject2, IBorderedArea, IAreaNode, DepthEstimatedNode, ISplittable, ICloneable, IAreaSource
{
	/// <summary>
	/// Set by SetLaidOut and returned as is by ComputeRegionAfter.
	/// </summary>
	private bool laidOut;
	/// <summary>
	/// Cache for ResetCachedMetrics: 0 means not computed yet; once computed it holds the limit, or
	/// int.MaxValue when no limit is specified.
	/// </summary>
	private int maxExtent;
	/// <summary>
	/// Bit 1 is written by SetLastInPage and read by IsPlacedInFlow, bit 4 by SetFirstInPage and
	/// RequiresReposition, and bit 8 by SetSuppressBorderPadding and NeedsPostLayout.
	/// </summary>
	private byte flags;
	/// <summary>
	/// Stored by SetPageOffset and returned unchanged by InheritPageSequenceValue.
	/// </summary>
	private int pageOffset;
	/// <summary>
	/// Guards ApplyRelativePosition so the relative shift reaches this block and its children at
	/// most once.
	/// </summary>
	private bool relativeOffsetApplied;

	/// <summary>
	/// Children that must each be splittable for this block to split; CanSplitChildren treats a
	/// null list as not splittable.
	/// </summary>
	protected abstract ObjectList getChildrenWhichWouldNeedToSplitForThisToSplit();

	public abstract void performPostLayoutExpansionAndAlignment(RenderContext rc);

	public Block()
	{
	}

	public Block(LayoutContext context, GenericMap attrs)
	{
		// The parameterless constructor skips this step.
		this.ApplyAttributes(context, attrs);
	}

	public override object Clone()
	{
		Block copy = (Block)base.Clone();
		return copy;
	}

	/// <summary>
	/// Sets or clears bit 1; clearing XORs only after the bit is tested, so clearing an unset bit
	/// leaves it unset. Because this hides the base method, only calls through a Block-typed
	/// reference reach it.
	/// </summary>
	public new void SetLastInPage(bool value)
	{
		if (value)
		{
			flags |= 1;
			return;
		}
		if ((flags & 1) != 0)
		{
			flags ^= 1;
		}
	}

	public bool IsPlacedInFlow()
	{
		return (flags & 1) != 0;
	}

	/// <summary>
	/// Resolves both properties against this block and subtracts them; e.g. 10000 with extents 2000
	/// and 500 gives 7500.
	/// </summary>
	protected int SubtractPropertyExtents(int value, short first, short second)
	{
		int firstExtent = @get(first).getMps(this);
		int secondExtent = @get(second).getMps(this);
		value -= firstExtent;
		value -= secondExtent;
		return value;
	}

	public virtual void getBorders(RenderContext rc, ContentAppender append, ObjectList putBackgroundImagesHere, bool backgroundOnly)
	{
		BorderRenderer borders;
		// A border renderer is made only when some border is set, but the background is drawn in
		// every case.
		if (borderSet.hasAny())
		{
			borders = rc.CreateBorderRenderer(this, area, positioning, append);
			borders.Draw(area, backgroundOnly);
		}
		BackgroundRenderer background = rc.CreateBackgroundRenderer(this, area, positioning, append, putBackgroundImagesHere);
		background.Draw(area, backgroundOnly);
	}

	/// <summary>
	/// Space before plus the widest after-border and the after-padding; canBeSplit and SplitBlock
	/// store it as the border and padding extent that must fit beside the content.
	/// </summary>
	public int GetTotalBlockExtent()
	{
		int extent = this.GetSpaceBeforeTotal();
		int padding = GetPaddingAfter();
		extent += this.GetMaxBorderWidthAfter();
		extent += padding;
		return extent;
	}

	public new int GetPageAncestor()
	{
		// Total before space plus end border and end padding; getImpliedIPD adds this to the
		// inline margin as the part of the width that is not content.
		int extent = this.GetTotalBeforeSpace();
		int padding = this.GetPaddingEnd();
		extent += this.GetBorderEndWidth();
		extent += padding;
		return extent;
	}

	protected new int GetRegionAncestor()
	{
		// Before and after padding only, with no borders.
		int padding = GetPaddingBefore() + GetPaddingAfter();
		return padding;
	}

	/// <summary>
	/// Walks up the parents to the nearest FlowBase, which a Flow or a StaticContent both are, and
	/// throws when the chain ends without one.
	/// </summary>
	public FlowBase FindParentFlowBase()
	{
		FlowObject2 parent = GetParent();
		while (parent != null && !(parent is FlowBase))
		{
			parent = parent.GetParent();
		}
		if (parent == null)
		{
			throw new TORBERAException("Cannot locate parent flow of block");
		}
		return (FlowBase)parent;
	}

	/// <summary>
	/// Same walk, but it stops only at a Flow, so a block inside static content climbs to the root
	/// and throws.
	/// </summary>
	public Flow FindParentFlow()
	{
		FlowObject2 parent = GetParent();
		while (parent != null && !(parent is Flow))
		{
			parent = parent.GetParent();
		}
		if (parent == null)
		{
			throw new TORBERAException("Cannot locate parent flow of block");
		}
		return (Flow)parent;
	}

	public override void dumpPosition()
	{
	}

	public new int ShouldKeepTogether(int value)
	{
		return value + this.GetTotalInlineSpace();
	}

	public virtual void processBeforeCalculatingIndents(RenderContext rc)
	{
	}

	public virtual void calculateTraitsRecursively(RenderContext rc, Orientation orientationOfParent)
	{
		base.ApplyOrientation(orientationOfParent);
	}

	public override string getBlockDescriptionForErrorMessages()
	{
		return "block";
	}

	/// <summary>
	/// Subclass hook that builds the part of this block fitting in the context's available space;
	/// null means no part fits. SplitBlock depends on it.
	/// </summary>
	public virtual Block getAreaImpl(BreakContext context)
	{
		return null;
	}

	/// <summary>
	/// A space before larger than the room left blocks the split, except at the top of a page.
	/// </summary>
	private bool SpaceBeforeDoesNotFit(BreakContext context)
	{
		if (area.SpaceBefore > context.AvailableSpace && !context.AtTopOfPage)
		{
			return true;
		}
		return false;
	}

	private bool BorderPaddingDoesNotFit(BreakContext context)
	{
		if (context.BorderPaddingExtent > context.AvailableSpace && !context.AtTopOfPage)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// A keep-together block taller than the child space cannot split. On the first attempt this
	/// holds even at the top of a page; on later attempts the top of a page lifts it, so the block
	/// can still be broken there.
	/// </summary>
	private bool KeepPreventsSplit(BreakContext context, BreakContext childContext)
	{
		if (!childContext.FirstAttempt)
		{
			if (base.ShouldKeepTogether(childContext.AvailableSpace) && !context.AtTopOfPage && area.BlockSize > childContext.AvailableSpace)
			{
				return true;
			}
			return false;
		}
		if (base.ShouldKeepTogether(childContext.AvailableSpace) && area.BlockSize > childContext.AvailableSpace)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Default hook: widows and orphans never block a split.
	/// </summary>
	protected virtual bool widowsAndOrphansPreventSplit(int widows, int orphans)
	{
		return false;
	}

	protected virtual IList getChildrenForSplitting()
	{
		return null;
	}

	/// <summary>
	/// Heights reserved on every part; canBeSplit subtracts them from the child space, SplitBlock
	/// does not.
	/// </summary>
	protected virtual int sizeOfHeader()
	{
		return 0;
	}

	protected virtual int sizeOfTrailer()
	{
		return 0;
	}

	/// <summary>
	/// Works on a copy of the context, so the BorderPaddingExtent written here stays out of the
	/// caller's context.
	/// </summary>
	public bool canBeSplit(BreakContext inputContext)
	{
		BreakContext context = new BreakContext(inputContext);
		if (this.SpaceBeforeDoesNotFit(context))
		{
			return false;
		}
		context.BorderPaddingExtent = GetTotalBlockExtent();
		if (this.BorderPaddingDoesNotFit(context))
		{
			return false;
		}
		// Smaller than the available space means the block fits whole, which counts as splittable.
		if (area.BlockSize < context.AvailableSpace)
		{
			return true;
		}
		BreakContext childContext = new BreakContext(context);
		// E.g. 50000 available, space before 2000, border and padding 3000, header 1000 and no
		// trailer leave 44000 for the children.
		childContext.AvailableSpace = context.AvailableSpace - area.SpaceBefore - context.BorderPaddingExtent;
		childContext.AvailableSpace -= sizeOfHeader();
		childContext.AvailableSpace -= sizeOfTrailer();
		if (this.KeepPreventsSplit(context, childContext))
		{
			return false;
		}
		int orphans = @get(142).getInteger();
		int widows = @get(143).getInteger();
		// The default hook ignores both values, so only subclasses can refuse here.
		if (widowsAndOrphansPreventSplit(widows, orphans))
		{
			return false;
		}
		// Unlike the child space, this omits header and trailer; with nothing left after space
		// before and border there is no room for any part.
		int available = context.AvailableSpace - context.BorderPaddingExtent - area.SpaceBefore;
		if (available <= 0)
		{
			return false;
		}
		// Horizontal containers split only if every horizontal child splits; other blocks use the
		// keep chain in CanSplitChildren.
		if (this is HorizontalContainer)
		{
			return this.CanSplitHorizontalChildren(context, childContext, available);
		}
		return this.CanSplitChildren(context, childContext, available);
	}

	/// <summary>
	/// Sums the first child and the children after it, stopping before the first one without
	/// keep-with-next within page. If that run fits, a break can fall after it; e.g. 10000, then
	/// 8000 (keep), then 6000 (no keep) sum to 18000, which fits in 20000.
	/// </summary>
	public bool CanSplitChildren(BreakContext context, BreakContext childContext, int available)
	{
		IList children = getChildrenForSplitting();
		// With no children there is nothing to cut, so the block cannot split.
		if (children == null || children.Count == 0)
		{
			return false;
		}
		int keptExtent = 0;
		FlowObject2 first = (FlowObject2)children[0];
		foreach (FlowObject2 child in children)
		{
			if (object.ReferenceEquals(first, child))
			{
				keptExtent += child.area.BlockSize;
			}
			else
			{
				if (!child.keepWithNextWithinPage())
				{
					break;
				}
				keptExtent += child.area.BlockSize;
			}
		}
		if (keptExtent < available)
		{
			return true;
		}
		// Otherwise the split must fall inside children: each listed child must be ISplittable and
		// splittable in the child space.
		ObjectList splittingChildren = getChildrenWhichWouldNeedToSplitForThisToSplit();
		if (splittingChildren == null)
		{
			return false;
		}
		foreach (FlowObject2 child in splittingChildren)
		{
			ISplittable splittable = child as ISplittable;
			if (splittable == null || !splittable.canBeSplit(childContext))
			{
				return false;
			}
		}
		return true;
	}

	public bool CanSplitHorizontalChildren(BreakContext context, BreakContext childContext, int available)
	{
		HorizontalContainer container = (HorizontalContainer)(object)this;
		ObjectList children = container.getHorizontalChildren();
		// No horizontal children counts as splittable here, the reverse of CanSplitChildren.
		if (children == null || children.Count == 0)
		{
			return true;
		}
		foreach (FlowObject2 child in children)
		{
			ISplittable splittable = child as ISplittable;
			if (splittable == null || !splittable.canBeSplit(childContext))
			{
				return false;
			}
		}
		return true;
	}

	protected virtual void performPostSplitPatching(RenderContext rc)
	{
	}

	/// <summary>
	/// Unlike canBeSplit, this writes BorderPaddingExtent into the caller's context, leaves header
	/// and trailer out of the child space, and skips the keep check when IgnoreKeeps is set. It
	/// returns the part that fits while this block stays as the rest, or null.
	/// </summary>
	public Block SplitBlock(BreakContext context)
	{
		if (this.SpaceBeforeDoesNotFit(context))
		{
			return null;
		}
		context.BorderPaddingExtent = GetTotalBlockExtent();
		if (this.BorderPaddingDoesNotFit(context))
		{
			return null;
		}
		BreakContext childContext = new BreakContext(context);
		childContext.AvailableSpace = context.AvailableSpace - area.SpaceBefore - context.BorderPaddingExtent;
		if (!context.IgnoreKeeps && this.KeepPreventsSplit(context, childContext))
		{
			return null;
		}
		// Taken before getAreaImpl runs, so the boundary flags chosen below follow the state from
		// before the split.
		bool hadPageState = HasPageState();
		Block fittingPart = getAreaImpl(childContext);
		// At the top of the page, a space before that is too big is dropped to 0 and the split is
		// tried again, so layout can go on. The part already placed below the space, or this block
		// when no part is cut from it (the caller then places it whole), moves back up by it,
		// along the block progression (y at 0 and 180 degrees, x at 90 and 270).
		if (fittingPart == null && context.AtTopOfPage && area.SpaceBefore > 0)
		{
			Logger.getLogger().warning("object at " + GetLocationText() + " with space before = " + area.SpaceBefore / 1000 + "pts is too big to fit on page, reducing space before to 0");
			int dropped = area.SpaceBefore;
			childContext.AtTopOfPage = true;
			childContext.AvailableSpace += dropped;
			area.SpaceBefore = 0;
			fittingPart = getAreaImpl(childContext);
			int degrees = AreaUtils._1(dk.cuh);
			// back is positive at 0 and 270 degrees and negative at 90 and 180; e.g. 6000 dropped
			// at 0 degrees gives an offset of (0, 6000).
			int back = degrees == 0 || degrees == 270 ? dropped : -dropped;
			(fittingPart ?? this).OffsetBy(degrees % 180 == 0 ? 0 : back, degrees % 180 == 0 ? back : 0);
		}
		if (fittingPart != null)
		{
			// The fitting part's first flag is true only when this block had no page state before;
			// this block always gets (false, true).
			if (hadPageState)
			{
				fittingPart.SetPageBoundaries(false, false);
				this.SetPageBoundaries(false, true);
			}
			else
			{
				fittingPart.SetPageBoundaries(true, false);
				this.SetPageBoundaries(false, true);
			}
			// The base RecalcIfUnlocked is reached through the FlowObject2 cast and base, not the
			// hiding version in this class.
			fittingPart.performPostSplitPatching(context.RenderContext);
			((FlowObject2)fittingPart).RecalcIfUnlocked(context.RenderContext);
			base.RecalcIfUnlocked(context.RenderContext);
			fittingPart.CopyInstanceId(this);
			// A fitting part that still overflows is logged as severe unless property 97 is
			// specified. For a table row, an excess up to the border allowance passes; e.g. an
			// excess of 400 with an allowance of 500 is not reported. The excess here leaves out
			// space before.
			if (fittingPart.area.BlockSize + fittingPart.area.SpaceBefore > context.AvailableSpace && !base.HasSpecifiedProperty((short)97))
			{
				bool overflows = true;
				if (this is TableRow)
				{
					int excess = fittingPart.area.BlockSize - context.AvailableSpace;
					BorderUtil.Resolve(this);
					int allowance = BorderUtil.GetBorderAllowance(this);
					if (excess <= allowance)
					{
						overflows = false;
					}
				}
				if (overflows)
				{
					Logger.getLogger().severe("formatting error, failed to split a " + getBlockDescriptionForErrorMessages() + " loaded from " + GetLocationText());
				}
			}
			// Each offset is reset only on a side without a border: the part horizontally, this
			// remainder vertically.
			fittingPart.ResetHorizontalOffset();
			ResetVerticalOffset();
		}
		return fittingPart;
	}

	public void ResetHorizontalOffset()
	{
		if (!HasBorderAtStart())
		{
			positioning.HorizontalOffset.Set(0);
			base.ApplyOrientation(positioning.Orientation);
		}
	}

	public void ResetVerticalOffset()
	{
		if (!HasBorderAtEnd())
		{
			positioning.VerticalOffset.Set(0);
			base.ApplyOrientation(positioning.Orientation);
		}
	}

	public new int InheritPageSequenceValue()
	{
		return pageOffset;
	}

	public void SetPageOffset(int offset)
	{
		pageOffset = offset;
	}

	public virtual bool containsChildrenWithPageBreaks(bool currentAtTopOfPage)
	{
		return false;
	}

	public virtual bool isTextDestination()
	{
		return false;
	}

	/// <summary>
	/// Built from the keep property's within-page and within-column parts; within-line is always
	/// false here.
	/// </summary>
	public virtual KeepWithNext getKeepWithNext()
	{
		KeepWithNext keep = new KeepWithNext();
		KeepBase property = (KeepBase)@get(140);
		keep.WithinPage = property.GetWithinPage().IsActive();
		keep.WithinColumn = property.GetWithinColumn().IsActive();
		keep.WithinLine = false;
		return keep;
	}

	public virtual bool isEmpty()
	{
		return false;
	}

	/// <summary>
	/// Makes this block the head part taken from source. First-in-page is false when source had
	/// page state and true otherwise, and last-in-page is cleared. Positioning and area come
	/// through AreaCopier.
	/// </summary>
	protected virtual void initialiseHead(FlowObject2 source)
	{
		if (source.HasPageState())
		{
			base.SetFirstInPage(false);
		}
		else
		{
			base.SetFirstInPage(true);
		}
		base.SetLastInPage(false);
		if (source != null)
		{
			setParent(source.GetParent());
		}
		positioning = AreaCopier.Copy(source.positioning);
		base.SetArea(AreaCopier.Copy(source.area));
		this.AdoptProperties(source);
		// the head is the part placed on the earlier page: it records the block's markers there too
		if (GetMarkers() == null && source.GetMarkers() != null)
		{
			foreach (ExtentTracker marker in source.GetMarkers())
			{
				AddMarker(marker);
			}
		}
		// The head starts at offset 0, and its cached metrics are cleared after the new area is
		// set.
		area.Offset = 0;
		base.ResetCachedMetrics();
	}

	/// <summary>
	/// Makes this block share source's positioning and area objects, as the same references, and
	/// marks it last and not first. A source with no page state becomes first; a source that was
	/// last but not first stops being last.
	/// </summary>
	protected void AttachTo(FlowObject2 source)
	{
		base.SetFirstInPage(false);
		base.SetLastInPage(true);
		if (source != null)
		{
			setParent(source.GetParent());
		}
		if (source != null)
		{
			if (!source.HasPageState())
			{
				source.SetFirstInPage(true);
				source.SetLastInPage(false);
			}
			else if (!source.IsFirstInPage() && source.IsLastInPage())
			{
				source.SetLastInPage(false);
			}
		}
		positioning = source.positioning;
		base.SetArea(source.area);
		this.AdoptProperties(source);
	}

	/// <summary>
	/// Shifts only when the position property is specified as relative. x takes the first property,
	/// else the negated opposite; y takes the negated first property, else the opposite. E.g. x
	/// 3000, y auto and y-opposite 2000 shift by (3000, 2000).
	/// </summary>
	protected void ApplyRelativePosition()
	{
		if (relativeOffsetApplied)
		{
			return;
		}
		Property position = @get(90);
		if (position.isAuto())
		{
			return;
		}
		string specified = position.getSpecified();
		if (!"relative".Equals(specified))
		{
			return;
		}
		Property xProperty = @get(7);
		Property yProperty = @get(4);
		int offsetX = 0;
		int offsetY = 0;
		if (!xProperty.isAuto())
		{
			offsetX = xProperty.getMps(this);
		}
		else
		{
			Property xOppositeProperty = @get(5);
			if (!xOppositeProperty.isAuto())
			{
				offsetX = -xOppositeProperty.getMps(this);
			}
		}
		if (!yProperty.isAuto())
		{
			offsetY = -yProperty.getMps(this);
		}
		else
		{
			Property yOppositeProperty = @get(6);
			if (!yOppositeProperty.isAuto())
			{
				offsetY = yOppositeProperty.getMps(this);
			}
		}
		this.ShiftArea(offsetX, offsetY);
		relativeOffsetApplied = true;
		offsetChildren(offsetX, offsetY);
	}

	/// <summary>
	/// The start x follows the container, with the user-agent CSS setting choosing which pair of x
	/// values; then the x offset is added, or, when only the opposite side is set, the right edge
	/// is placed that far inside the container's right edge. Children are laid out within the
	/// ResetCachedMetrics limit.
	/// </summary>
	private void PositionRelativeTo(PageContext2 pc, FlowObject2 referenceArea, AreaBox container)
	{
		Property xProperty = @get(7);
		Property yProperty = @get(4);
		int shift = 0;
		if (xslfo.UserAgent.PreferCSS)
		{
			shift = container.X - area.X;
		}
		else
		{
			shift = container.an.X - area.an.X;
		}
		if (!xProperty.isAuto())
		{
			shift += xProperty.getMps(this);
		}
		else if (!@get(5).isAuto())
		{
			shift = container.X + container.Width - @get(5).getMps(this) - area.X - area.Width;
		}
		area.an.X = area.an.X + shift;
		area.X = area.X + shift;
		if (yProperty.isAuto() && !@get(6).isAuto())
		{
			// With only the opposite offset set, the block sits that far above the container's
			// bottom; e.g. container Y 80000 and height 60000, offset 5000 and height 10000 give
			// 35000.
			area.Y = container.Y - container.Height + @get(6).getMps(this) + area.Height;
		}
		else if (yProperty.isAuto())
		{
			area.Y = container.Y;
		}
		else
		{
			area.Y = container.Y - yProperty.getMps(this);
		}
		area.an.Y = area.Y - this.GetSpaceBeforeTotal();
		SpaceResolver spacing = new SpaceResolver();
		positionChildBlocks(pc, referenceArea, this.ResetCachedMetrics(), IsOverflowClipped(), spacing);
		base.RecalcIfUnlocked(pc.RenderContext);
	}

	/// <summary>
	/// No extent limit and no clipping.
	/// </summary>
	public void PositionChildren(PageContext2 pc, FlowObject2 referenceArea, SpaceResolver spacing)
	{
		positionChildBlocks(pc, referenceArea, int.MaxValue, false, spacing);
	}

	public virtual void positionChildBlocks(PageContext2 pc, FlowObject2 controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing)
	{
	}

	/// <summary>
	/// Horizontal blocks get the minimum block height and all others the minimum inline size. This
	/// hides the base method, so it runs only through a Block-typed reference.
	/// </summary>
	protected new void RecalcIfUnlocked(RenderContext rc)
	{
		if (AreaUtils.IsHorizontal(this))
		{
			this.ApplyMinimumBlockHeight(rc);
			return;
		}
		this.ApplyMinimumInlineSize(rc);
	}

	/// <summary>
	/// Applies only to top-to-bottom orientation or a reference-area block. The first specified
	/// property wins, and a conditional length uses its sub-property. The block grows to the
	/// minimum plus ErrorHandler's value, unless that exceeds the region body's height, which only
	/// logs a warning.
	/// </summary>
	protected void ApplyMinimumBlockHeight(RenderContext rc)
	{
		Property height = null;
		if (AreaUtils.IsTopToBottom(positioning.Orientation) || this is ReferenceAreaBlock)
		{
			if (base.HasSpecifiedProperty((short)97))
			{
				height = @get(97);
			}
			else if (base.HasSpecifiedProperty((short)100))
			{
				height = @get(100);
			}
		}
		if (height != null)
		{
			if (height is ConditionalLength)
			{
				height = height.@get(281);
			}
			if (!height.isAuto())
			{
				int minimum = height.getMps(this);
				minimum += this.ErrorHandler();
				if (area.BlockSize < minimum)
				{
					RegionArea region = GetRegionBody();
					bool tooLarge = false;
					if (region != null && minimum > region.area.an.Height)
					{
						Logger.getLogger().warning("minimum height specified on block at " + GetLocationText() + " is greater than region size, will be ignored");
						tooLarge = true;
					}
					if (!tooLarge)
					{
						// E.g. a minimum of 30000 over a BlockSize of 24000 gives an expansion of
						// 6000, which can go to the last table row when the user-agent setting is
						// on.
						int expansion = minimum - area.BlockSize;
						area.BlockSize = minimum;
						area.an.Height = area.BlockSize - this.ErrorHandler();
						if (xslfo.UserAgent.ExpandLastCellOfFixedHeightTable && expansion > 0 && this is TableArea)
						{
							expandLastRowToMeetTableHeight(rc, expansion);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Same pattern for the inline size with one property; the inner width drops the inline space
	/// on both sides.
	/// </summary>
	protected void ApplyMinimumInlineSize(RenderContext rc)
	{
		Property width = null;
		if (base.HasSpecifiedProperty((short)101))
		{
			width = @get(101);
		}
		if (width != null)
		{
			if (width is ConditionalLength)
			{
				width = width.@get(281);
			}
			if (!width.isAuto())
			{
				int minimum = width.getMps(this);
				minimum += this.ErrorHandler();
				if (area.InlineSize < minimum)
				{
					RegionArea region = GetRegionBody();
					bool tooLarge = false;
					if (region != null && minimum > region.area.an.Width)
					{
						Logger.getLogger().warning("minimum height specified on block at " + GetLocationText() + " is greater than region size, will be ignored");
						tooLarge = true;
					}
					if (!tooLarge)
					{
						area.InlineSize = minimum;
						area.an.Width = area.InlineSize - this.GetTotalInlineSpaceBoth();
					}
				}
			}
		}
	}

	public virtual void expandLastRowToMeetTableHeight(RenderContext rc, int expansion)
	{
	}

	public virtual int getEstimatedDepth()
	{
		return 0;
	}

	public new void SetFirstInPage(bool value)
	{
		if (value)
		{
			flags |= 4;
			return;
		}
		if ((flags & 4) != 0)
		{
			flags ^= 4;
		}
	}

	public bool RequiresReposition()
	{
		return (flags & 4) != 0;
	}

	public new void SetSuppressBorderPadding(bool value)
	{
		if (value)
		{
			flags |= 8;
			return;
		}
		if ((flags & 8) != 0)
		{
			flags ^= 8;
		}
	}

	public bool NeedsPostLayout()
	{
		return (flags & 8) != 0;
	}

	public virtual void moveContentWhichNeedsMovingAfterSplit(PageContext2 pc, FlowObject2 controllingReferenceArea)
	{
	}

	/// <summary>
	/// Returns the cached maximum extent and computes it only the first time. The first property
	/// wins, else the second's sub-property when it is not auto, else int.MaxValue for no limit. A
	/// non-zero value stays cached, so later property changes are not picked up.
	/// </summary>
	public new int ResetCachedMetrics()
	{
		if (maxExtent != 0)
		{
			return maxExtent;
		}
		maxExtent = int.MaxValue;
		if (base.HasSpecifiedProperty((short)100))
		{
			maxExtent = @get(100).getMps(this, 0);
		}
		else if (base.HasSpecifiedProperty((short)97))
		{
			Property maximum = @get(97).@get(282);
			if (!maximum.isAuto())
			{
				maxExtent = maximum.getMps(this, 0);
			}
		}
		return maxExtent;
	}

	/// <summary>
	/// True only for an unplaced block (negative Y) with no limit, outside a table header or
	/// footer: those are never split, so their content is always laid out whole.
	/// </summary>
	protected bool HasUnlimitedExtent(int limit)
	{
		return area.Y < 0 && limit == int.MaxValue && GetRowSelfOrAncestor() == null;
	}

	public bool IsOverflowClipped()
	{
		// Clips by default when the user agent hides overflow; a specified "hidden" forces
		// clipping, and any other specified value keeps the default.
		bool clip = !xslfo.UserAgent.OverflowIsVisible;
		if (base.HasSpecifiedProperty((short)145))
		{
			string overflow = @get(145).getSpecified();
			if ("hidden".Equals(overflow))
			{
				clip = true;
			}
		}
		return clip;
	}

	public bool IsRenderableBlock()
	{
		// False only for a block area in horizontal orientation.
		if (this is IBlockArea && AreaUtils.IsHorizontal(positioning.Orientation))
		{
			return false;
		}
		return true;
	}

	public new bool ComputeRegionBefore()
	{
		// False for a block already marked last in page. True for the first child of a
		// BlockSequence2 or any child of a Flow or StaticContent, and false otherwise, including
		// when there is no parent.
		if (HasPageState() && IsLastInPage())
		{
			return false;
		}
		FlowObject2 parent = GetParent();
		if (parent != null)
		{
			if (parent is BlockSequence2)
			{
				BlockSequence2 sequence = (BlockSequence2)parent;
				if (sequence.isYourFirstChild(this))
				{
					return true;
				}
			}
			else if (parent is Flow || parent is StaticContent)
			{
				return true;
			}
		}
		return false;
	}

	public virtual void setSpaceAfterOnLastChild(RenderContext rc, int requestedSpaceAfter)
	{
	}

	public virtual void getLengthOfLongestLineForTableAutoFormat(LineLengthStats mc)
	{
	}

	public virtual void getNestedFootnotes(ObjectList here)
	{
	}

	public virtual void getNestedFootnoteAnchorIds(ObjectList here)
	{
	}

	public virtual void updateAfterAttributesSet()
	{
	}

	public virtual int getImpliedIPDOfChildren()
	{
		return 0;
	}

	public int getImpliedIPD()
	{
		int ipd = 0;
		// The non-content part: GetPageAncestor's border and padding plus the inline margin.
		int extras = this.GetPageAncestor() + this.GetInlineMargin();
		bool includeChildren = true;
		// A specified width is final for a block area. Otherwise the larger of it and the extras
		// plus the children's width wins; e.g. no width, extras 4000 and children 20000 give
		// 24000.
		if (base.HasSpecifiedProperty((short)108))
		{
			ipd = @get(108).getMps(this);
			if (this is IBlockArea)
			{
				includeChildren = false;
			}
		}
		else if (base.HasSpecifiedProperty((short)101))
		{
			ipd = @get(101).@get(283).getMps(this);
			if (this is IBlockArea)
			{
				includeChildren = false;
			}
		}
		if (includeChildren)
		{
			ipd = Math.Max(ipd, extras + getImpliedIPDOfChildren());
		}
		return ipd;
	}

	public void LayoutAfterSibling(PageContext2 pc, FlowObject2 referenceArea, Block anchor, int offset, SpaceResolver spacing, int column, Block preceding)
	{
		// Order matters: space before is resolved against the preceding sibling before the layout
		// calculation, the children use a forked resolver, and space after is applied last from
		// what the children left. A block area is its own controlling area.
		area.Offset = offset;
		base.ResetCachedMetrics();
		spacing.Resolve(preceding, this);
		area.SpaceBefore = spacing.Resolved;
		FlowObject2 controllingArea = referenceArea;
		if (this is IBlockArea)
		{
			controllingArea = this;
		}
		RegionLayoutCalculator.Calculate(pc, anchor.positioning.Orientation, controllingArea, anchor, this, column, 1);
		SpaceResolver childSpacing = spacing.Fork(this);
		positionChildBlocks(pc, controllingArea, this.ResetCachedMetrics(), IsOverflowClipped(), childSpacing);
		spacing.ApplySpaceAfter(pc.RenderContext, childSpacing, this);
	}

	public virtual void accept(AreaVisitor visitor)
	{
	}

	public void SetLaidOut(bool value)
	{
		laidOut = value;
	}

	/// <summary>
	/// Returns the flag stored by SetLaidOut.
	/// </summary>
	public new bool ComputeRegionAfter()
	{
		return laidOut;
	}

	// Absolute positioning of a block laid out in the flow.
	/// <summary>
	/// absolute-position="absolute" or "fixed": the block, laid out where the flow put it, is
	/// moved to its offsets in the reference area that contains it, or in the page when fixed
	/// </summary>
	public void PositionAbsolutely(PageContext2 pc, FlowObject2 referenceArea)
	{
		AreaBox container = referenceArea.area;
		if ("fixed".Equals(@get(3).getSpecified()))
		{
			// fixed: the page is the containing area
			container = new AreaBox();
			container.Width = pc.Page._1._1;
			// Y and Height take the same page value, so the container runs from that value down to
			// 0.
			container.Y = container.Height = pc.Page._1._2;
		}
		PositionRelativeTo(pc, referenceArea, container);
	}
}
