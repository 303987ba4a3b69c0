/*
 * Computes where a Block child sits inside its parent. The entry _1, also reached through
 * PositionBlock, Calculate and PlaceChild, loads the reference area, parent, child, the child's
 * property 101, its extents, the offset and four space totals into the shared PageContext2, then
 * picks a body by orientation angle. Each orientation body reads those fields and writes the
 * child's origin, its outer size ao and its content box an. ClampToRegion caps a specified size to
 * the region body of the reference area and logs a warning when it cuts. Every call overwrites the
 * context fields, so they describe only the latest child.
 */
using torbera.logging;
internal class RegionLayoutCalculator
{
    /// <summary>
    /// Set once by the constructor and only read back through GetRegion.
    /// </summary>
    private RegionArea region;
    private RenderContext _rc;

    public RegionLayoutCalculator(RegionArea region, RenderContext rc)
    {
        _rc = rc;
        this.region = region;
    }

    protected RegionArea GetRegion()
    {
        return region;
    }

    protected RenderContext GetRenderContext()
    {
        return _rc;
    }

    /// <summary>
    /// Returns size unchanged when there is no reference area or region body, or when the limit is
    /// zero. Otherwise it caps size so that size plus paddingAndBorders fits the limit. Example: a
    /// limit of 400000, a size of 380000 and 30000 of padding give 410000, which is over the limit,
    /// so it warns and returns 370000.
    /// </summary>
    private static int ClampToRegion(PageContext2 page, int size, int paddingAndBorders)
    {
        if (page.car == null)
        {
            return size;
        }
        RegionArea regionBody = page.car.GetRegionBody();
        if (regionBody == null)
        {
            return size;
        }
        int limit = 0;
        bool isWidth = true;
        // When AreaUtils._1 holds for these two values, the body's height an._4 is the limit and
        // the height message is used; otherwise the width an._3 is the limit.
        if (AreaUtils._1(page.cav.dk.cuh, regionBody.dk.cuh))
        {
            limit = regionBody.area.an._4;
            isWidth = false;
        }
        else
        {
            limit = regionBody.area.an._3;
        }
        if (limit == 0)
        {
            return size;
        }
        if (size + paddingAndBorders > limit)
        {
            if (isWidth)
            {
                Logger.getLogger().warning(page.cav.getBlockDescriptionForErrorMessages() + " at " + page.cav.GetLocationText() + " specified inline-progression-dimension(" + size / 1000 + "pts) + padding-and-borders(" + paddingAndBorders / 1000 + "pts) exceeds width of containing region (" + limit / 1000 + "pts)");
            }
            else
            {
                Logger.getLogger().warning(page.cav.getBlockDescriptionForErrorMessages() + " at " + page.cav.GetLocationText() + " specified height (+padding and borders) exceeds height of containing region");
            }
            return limit - paddingAndBorders;
        }
        return size;
    }

    /// <summary>
    /// Orientation 0: x is the reference area's an._1 plus cas; _6 steps down from the parent's
    /// an._2 by the offset and the child's _10. _7 is zeroed by _1, so c adds nothing. Example:
    /// 700000 − 100000 − 12000 = 588000.
    /// </summary>
    private static void PositionForOrientation0(PageContext2 a)
    {
        int b = a.cas;
        int c = -a._7;
        a.cav.area.an._1 = a.car.area.an._1 + b;
        a.cav.area._6 = a.cau.area.an._2 + c;
        a.cav.area._6 -= a._4;
        a.cav.area._6 -= a.cav.area._10;
        // Auto width fills the reference width minus cas and _2. Example: 500000 − 20000 − 10000 =
        // 470000; with 5000 on each side, ao is 480000.
        if (a.caw.isAuto())
        {
            a.cav.area.an._3 = a.car.area.an._3 - a.cas - a._2;
            a.cav.area.ao = a.cav.area.an._3 + a._11 + a._12;
            // An auto content width wider than the parent's _3 is cut back by the excess unless
            // properties 86 or 87 are set on the block; padding and borders may lie outside it.
            if (AreaUtils._2((FlowObject2)a.cav) && a.cau != null && a.cau.area.an._3 != 0 && a.cav.area.an._3 > a.cau.area.an._3)
            {
                bool d = true;
                if (a.cav.HasEitherProperty((short)86, (short)87))
                {
                    d = false;
                }
                if (d)
                {
                    int e = a.cav.area.an._3 - a.cau.area.an._3;
                    a.cav.area.ao -= e;
                    a.cav.area.an._3 -= e;
                }
            }
        }
        else
        {
            // A specified width is resolved against the reference width. It is clamped only when
            // AreaUtils._2 is false, and ao gets the child's total inline space added.
            int f = a.caw.getMps((FlowObject2)a.cav, a.car.area.an._3);
            int h = a.cav.GetTotalInlineSpace();
            if (!AreaUtils._2((FlowObject2)a.cav))
            {
                f = ClampToRegion(a, f, h);
            }
            a.cav.area.ao = f;
            a.cav.area.ao += h;
        }
        // The content box is rebuilt from ao. Example: an ao of 480000 with 5000 on each side
        // gives an._3 = 470000, whatever the branch above set.
        int n = 0;
        int o = 0;
        n = -a._11;
        o = -a._13;
        a.cav.area._5 = a.cav.area.an._1 + n;
        a.cav.area.an._2 = a.cav.area._6 + o;
        a.cav.area.an._3 = a.cav.area.ao - a._11 - a._12;
    }

    /// <summary>
    /// Orientation 90 copies _13 and _14 into pc._5 and _6. x starts at the parent's an._1 plus _13
    /// and moves forward by the offset and _10; _6 comes from the reference an._2 minus _2 plus
    /// _12.
    /// </summary>
    private static void PositionForOrientation90(PageContext2 a)
    {
        int b = 0;
        int c = 0;
        a._5 = a._13;
        a._6 = a._14;
        b = a._5;
        c = -a._2 + a._12;
        a.cav.area.an._1 = a.cau.area.an._1 + b;
        a.cav.area._6 = a.car.area.an._2 + c;
        a.cav.area.an._1 += a._4;
        a.cav.area.an._1 += a.cav.area._10;
        if (a.caw.isAuto())
        {
            a.cav.area.an._3 = a.car.area.an._3 - a.cas - a._2;
            a.cav.area.ao = a.cav.area.an._3 + a._11 + a._12;
        }
        else
        {
            // Here every specified width is clamped, and ao takes the clamped size as it is.
            int d = a.caw.getMps((FlowObject2)a.cav, a.car.area.an._3);
            int e = a.cav.GetTotalInlineSpace();
            d = ClampToRegion(a, d, e);
            a.cav.area.ao = d;
        }
        int f = 0;
        int h = 0;
        f = -a._13;
        h = -a._12;
        a.cav.area._5 = a.cav.area.an._1 + f;
        a.cav.area.an._2 = a.cav.area._6 + h;
        a.cav.area.an._3 = a.cav.area.ao - a._11 - a._12;
    }

    /// <summary>
    /// Orientation 180 places the child from the parent's far edge. Example: a parent aq of 300000
    /// with 20000 of inline space fills an._4 with 280000; a child aq of 50000 then gives c =
    /// −230000.
    /// </summary>
    private static void PositionForOrientation180(PageContext2 a)
    {
        int b = 0;
        int c = 0;
        a._5 = a._13;
        a._6 = a._14;
        b = a._2;
        // This writes into the parent's own area, so later children see the filled height and skip
        // this step.
        if (a.cau.area.an._4 == 0 && a.cau.area.aq > 0)
        {
            a.cau.area.an._4 = a.cau.area.aq - a.cau.GetTotalInlineSpace();
        }
        if (a.cau.area.an._4 != 0)
        {
            c = -a.cau.area.an._4 + a.cav.area.aq;
        }
        else
        {
            c = -a.cau.area.aq + a.cav.area.aq;
        }
        a.cav.area.an._1 = a.car.area.an._1 + b;
        a.cav.area._6 = a.cau.area.an._2 + c;
        a.cav.area._6 += a._4;
        a.cav.area._6 += a.cav.area._10;
        if (a.caw.isAuto())
        {
            a.cav.area.an._3 = a.car.area.an._3 - a.cas - a._2;
            a.cav.area.ao = a.cav.area.an._3 + a._11 + a._12;
        }
        else
        {
            int d = a.caw.getMps((FlowObject2)a.cav, a.car.area.an._3);
            int e = a.cav.GetTotalInlineSpace();
            d = ClampToRegion(a, d, e);
            a.cav.area.ao = d;
        }
        int f = 0;
        int h = 0;
        f = -a._12;
        h = -a._14;
        a.cav.area._5 = a.cav.area.an._1 + f;
        a.cav.area.an._2 = a.cav.area._6 + h;
        a.cav.area.an._3 = a.cav.area.ao - a._11 - a._12;
    }

    /// <summary>
    /// Orientation 270 uses the same parent height fill. x is the parent's an._1 + _14 + parent
    /// an._4 − child aq, then is pulled back by the offset and _10.
    /// </summary>
    private static void PositionForOrientation270(PageContext2 a)
    {
        a._5 = a._13;
        a._6 = a._14;
        if (a.cau.area.an._4 == 0 && a.cau.area.aq > 0)
        {
            a.cau.area.an._4 = a.cau.area.aq - a.cau.GetTotalInlineSpace();
        }
        int b = a._6 + a.cau.area.an._4 - a.cav.area.aq;
        a.cav.area.an._1 = a.cau.area.an._1 + b;
        // _6 comes from the reference area's an._2 minus cas plus _11, not from the parent.
        a.cav.area._6 = a.car.area.an._2 + -a.cas + a._11;
        a.cav.area.an._1 -= a._4;
        a.cav.area.an._1 -= a.cav.area._10;
        if (a.caw.isAuto())
        {
            a.cav.area.an._3 = a.car.area.an._3 - a.cas - a._2;
            a.cav.area.ao = a.cav.area.an._3 + a._11 + a._12;
        }
        else
        {
            int c = a.caw.getMps((FlowObject2)a.cav, a.car.area.an._3);
            int d = a.cav.GetTotalInlineSpace();
            c = ClampToRegion(a, c, d);
            a.cav.area.ao = c;
        }
        int e = 0;
        int f = 0;
        e = -a._14;
        f = -a._11;
        a.cav.area._5 = a.cav.area.an._1 + e;
        a.cav.area.an._2 = a.cav.area._6 + f;
        a.cav.area.an._3 = a.cav.area.ao - a._11 - a._12;
    }

	// The entry points of RegionLayoutCalculator: they load the geometry of one child into the
	// PageContext2 and place the child with the body of its orientation.
	/// <summary>
	/// Places child in parent: sets its x, y, content box and inline size. offset is the block
	/// progression depth already used in the parent; the space before must already be in
	/// child.area._10. The orientation is the one of the parent's frame. The last argument is
	/// not used.
	/// </summary>
	public static void _1(PageContext2 pc, Orientation orientation, FlowObject2 referenceArea, FlowObject2 parent, Block child, int offset, int n)
	{
		pc.car = referenceArea;
		pc.cau = parent;
		pc.cav = child;
		pc.caw = child.@get(101);
		pc.cas = child.ComputeBlockExtent();
		pc._2 = child.ComputeInlineExtent();
		pc._4 = offset;
		// Zeroing _7 makes the orientation 0 adjustment c always zero on this path.
		pc._7 = 0;
		pc._11 = child.GetTotalBeforeSpace();
		pc._12 = child.GetTotalEndSpace();
		pc._13 = child.GetSpaceBeforeTotal();
		pc._14 = child.GetTotalAfterSpace();
		// Any angle other than 90, 180 or 270 takes the orientation 0 body.
		switch (AreaUtils._1(orientation))
		{
			case 90:
				PositionForOrientation90(pc);
				break;
			case 180:
				PositionForOrientation180(pc);
				break;
			case 270:
				PositionForOrientation270(pc);
				break;
			default:
				PositionForOrientation0(pc);
				break;
		}
	}

	public static void PositionBlock(PageContext2 pc, Orientation orientation, FlowObject2 referenceArea, FlowObject2 parent, Block child, int offset, int n)
	{
		// PositionBlock, Calculate and PlaceChild all forward their arguments unchanged to _1, so
		// all three behave the same.
		_1(pc, orientation, referenceArea, parent, child, offset, n);
	}

	public static void Calculate(PageContext2 pc, Orientation orientation, FlowObject2 referenceArea, FlowObject2 parent, Block child, int offset, int n)
	{
		_1(pc, orientation, referenceArea, parent, child, offset, n);
	}

	/// <summary>
	/// places a child in the normal flow (list items, list labels and bodies)
	/// </summary>
	public static void PlaceChild(PageContext2 pc, Orientation orientation, FlowObject2 referenceArea, FlowObject2 parent, Block child, int offset, int n)
	{
		_1(pc, orientation, referenceArea, parent, child, offset, n);
	}
}
