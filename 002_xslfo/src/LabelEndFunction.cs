/*
 * Implements label-end(): from the expression's container it climbs to the nearest reference area,
 * noting the first list-block on the way. It pushes that reference area's width minus property 225
 * and the list-block's extent, plus property 224.
 */
using System.Collections;
using Property = xslfo.properties.Property;
using Logger = torbera.logging.Logger;

internal class LabelEndFunction : FunctionToken
{
	public LabelEndFunction()
		: base()
	{
		minoperands = 1;
		id = 6;
		Precedence = 5;
		Symbol = "label-end";
	}

	public override void evaluate(ExpressionParser parser, Stack operands)
	{
        FlowObject2 parent = parser.GetContainer();
        FlowObject2 par_st = parent;
        FlowObject2 ref_area = parent;
        // The climb stops at a reference area or at the root; par_st stays the container unless
        // the container or an ancestor met on the way is a ListBlock.
        while (ref_area != null && !ref_area.isReferenceArea() && ref_area.GetParent() != null)
        {
            ref_area = ref_area.GetParent();

            if (!(par_st is ListBlock) && ref_area is ListBlock)
                par_st = ref_area;
        }

		Property lawd = par_st.get(225);
		int lhw = par_st.ComputeBlockExtent();

		if (par_st.commonBorderPaddingBackground.isSet)
			lhw = par_st.ComputeInlineExtent();

		Property cp = par_st.get(224);
		int labelWidth = 0;

		if (!(ref_area is IBlockArea))
			Logger.getLogger().severe("refarea is not a reference area");

		int colstartmap = ref_area.area.an.width;
		// A zero or negative width is logged and replaced by a fixed 300000 so a result can still
		// be pushed.
		if (colstartmap <= 0) {
			Logger.getLogger().severe("width of reference area is <= 0");
			colstartmap = 300000;
		}
		
		int siblings = lawd.getMps(par_st);
		int widest = cp.getMps(par_st);
		// With width 300000, property 225 at 20000, extent 50000 and property 224 at 10000, the
		// result is 300000 - 20000 - 50000 - 0 + 10000 = 240000; labelWidth is always 0.
		int result = colstartmap - siblings - lhw - labelWidth
					 + widest;

		ExpressionToken expr = new ExpressionToken(0, (UnitType)5, "", (float)result);
		operands.Push(expr);
	}
}
