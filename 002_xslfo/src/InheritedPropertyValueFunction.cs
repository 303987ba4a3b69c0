/*
 * Implements the inherited-property-value() expression function. It pops a property name from the
 * operand stack, finds the ancestor that specifies the property being evaluated, and pushes the
 * named property's value taken from that ancestor's parent as a new token. Each lookup failure
 * logs a warning and pushes a fallback token with value 12 instead of throwing.
 */
using System;
using System.Collections;
using Property = xslfo.properties.Property;
using Logger = torbera.logging.Logger;

internal class InheritedPropertyValueFunction : FunctionToken {
	public InheritedPropertyValueFunction()
		: base()
	{
		minoperands = 1;
		id = 9;
		Precedence = 5;
		Symbol = "inherited-property-value";
	}

	public override void evaluate(ExpressionParser parser, Stack operands)
	{
		// With no operand there is no name to look up, so evaluation stops with an exception.
		if (operands.Count < 1) {
			throw new Exception( "not enough operands for inherited-property-value()" );
		}
		ExpressionToken name = (ExpressionToken)operands.Pop();
		ExpressionToken ret = null;
		if (name.Symbol == null) {
			Logger.getLogger().warning( "cannot parse inherited property name '"
										+ name.Symbol + "' - parent property nameis null" );
			ret = new ExpressionToken( 0, (UnitType)5, "", 12);

		} else {
            // Strips one leading and one trailing quote, single or double, checked separately:
            // 'font-size' first becomes font-size' and then font-size, and mismatched quotes are
            // stripped too.
            if (name.Symbol.StartsWith("'") || name.Symbol.StartsWith("\"")) {
                name.Symbol = name.Symbol.Substring(1, name.Symbol.Length - 1);
            }
            if (name.Symbol.EndsWith("'") || name.Symbol.EndsWith("\"")) {
                name.Symbol = name.Symbol.Substring(0, name.Symbol.Length - 1);
            }
            
            short pn = PropertyIds.ToId(PropertyRegistry.PropertyIdMap[name.Symbol]);
            // An id of 0 means the name did not resolve to a property, so the fallback token is
            // used.
            if (pn == 0) {
                Logger.getLogger().warning("cannot parse inherited property name '" + name.Value + "'");
                ret = new ExpressionToken(0, (UnitType)5, "", 12);
            } else {
                FlowObject2 p1 = parser.GetContainer();

                if (p1 == null) {
                    Logger.getLogger().warning("cannot parse inherited property name '"
                                               + name.Symbol + "' - container is null");
                    ret = new ExpressionToken(0, (UnitType)5, "", 12);
                } else {
                    FlowObject2 p2 = p1;
                    // the node that holds the expression: the one specifying the property evaluated
                    Property evaluated = parser.GetProperty();
                    // The search is by the id of the property that holds this expression; the
                    // named property's id is used only when that one is missing or has id 0.
                    short owner = evaluated == null || evaluated.getId() == 0 ? pn : evaluated.getId();
                    // Walks up from the container to the nearest node that specifies that
                    // property; line areas are passed over without being checked.
                    while (p2 != null) {
                        if ((p2 is LineArea) || (p2 is LineBlockArea)) {
                            p2 = p2.GetParent();
                        } else {
                            if (p2.HasSpecifiedProperty(owner)) {
                                break;
                            }
                            p2 = p2.GetParent();
                        }
                    }
                    // inherited copies share the object: go up to the node that set it
                    for (FlowObject2 up = p2 == null ? null : p2.GetParent(); up != null; up = up.GetParent()) {
                        if (!(up is LineArea) && !(up is LineBlockArea)) {
                            if (up.GetPropertyRaw(owner) != p2.GetPropertyRaw(owner)) {
                                break;
                            }
                            p2 = up;
                        }
                    }
                    // The value is read from the parent of the node found, or from the container's
                    // parent when no node specified the property.
                    FlowObject2 par = p1.GetParent();
                    if (p2 != null) {
                        par = p2.GetParent();
                    }

                    if (par == null) {
                        Logger.getLogger().warning("cannot parse inherited property name '"
                                                   + name.Symbol + "' - parent is null");
                        ret = new ExpressionToken(0, (UnitType)5, "", 12);
                    } else {
                        Property pr = par.get(pn);
                        float mps = pr.getMps(par);
                        ret = new ExpressionToken(0, (UnitType)5, "", (float)mps);
                    }
                }
            }
		}
        
		ret.minoperands = 9;
		operands.Push(ret);
	}
}
