using System;
using System.Collections;
using torbera.logging;

/// <summary>
/// A function the formatter does not evaluate (from-table-column, proportional-column-width):
/// its arguments are dropped and 0 is used, with a warning.
/// </summary>
class UnsupportedFunction : FunctionToken {
	public UnsupportedFunction(string name) {
		Grouping = TokenGrouping.Unary;
		Kind = TokenType.Function;
		Precedence = 5;
		Symbol = name;
	}
	/// <summary>
	/// minoperands holds the number of arguments given in the call.
	/// </summary>
	public override void evaluate(ExpressionParser parser, Stack operands) {
		for (int i = 0; i < minoperands && operands.Count > 0; i++) {
			operands.Pop();
		}
		Logger.getLogger().warning("the function " + Symbol + "() is not supported, using 0");
		operands.Push(new ExpressionToken(TokenType.Numeric, UnitType.Millipoints, "0", 0f));
	}
}
