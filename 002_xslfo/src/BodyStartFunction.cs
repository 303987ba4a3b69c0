using Property = xslfo.properties.Property;

internal class BodyStartFunction : FunctionToken {
	public BodyStartFunction()
		: base()
	{
		minoperands = 1;
		id = 7;
		Precedence = 5;
		Symbol = "body-start";
	}

	/// <summary>
	/// Reads no operands. The result depends only on the nearest enclosing ListBlock.
	/// </summary>
	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		FlowObject2 parent = parser.GetContainer();
		// An inherited body-start() is evaluated where it was specified: the topmost ancestor that
		// holds the same property instance. Else a nested list-block would ask its own start-indent.
		object propId = PropertyRegistry.PropertyIdMap[parser.GetProperty().getName()];
		while (propId != null && parent != null && parent.GetParent() != null && parent.GetParent().get((short)propId) == parser.GetProperty()) {
			parent = parent.GetParent();
		}
		FlowObject2 par_st = parent;
		while((par_st != null) && !(par_st is ListBlock)) {
			par_st = par_st.GetParent();
			
		}

        int val = 0;
		int spaceAfter = 0;
        
        // With no enclosing ListBlock the pushed value is zero.
        if (par_st != null) {
			Property lawd = par_st.get(225);
			spaceAfter = lawd.getMps(par_st);
            

			val = par_st.ComputeBlockExtent();
			// When border, padding or background is set, the inline extent replaces the block
			// extent.
			if (par_st.commonBorderPaddingBackground.isSet)
				val = par_st.ComputeInlineExtent();
		}
		
		int spaceBefore = 0;
		int res = val + spaceBefore + spaceAfter;
        ExpressionToken eexp = new ExpressionToken(0, (UnitType)5, "", (float)res);
		operands.Push(eexp);

	}
}
