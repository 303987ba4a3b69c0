using System;
using System.Collections;

class FloorFunction : FunctionToken {
	public FloorFunction() {
		Grouping = TokenGrouping.Unary;
		Kind = TokenType.Floor;
		Precedence = 5;
		Symbol = "floor";
	}
	/// <summary>
	/// The largest whole number not above the operand; the result is dimensionless.
	/// </summary>
	public override void evaluate(ExpressionParser parser, Stack operands) {
		if (operands.Count < 1) {
			throw new Exception("not enough operands for floor()");
		}
		ExpressionToken operand = (ExpressionToken)operands.Pop();
		operands.Push(new ExpressionToken(TokenType.Numeric, UnitType.Dimensionless, null, (float)Math.Floor((double)operand.Value)));
	}
}
