using System;
using System.Collections;

class CeilingFunction : FunctionToken {
	public CeilingFunction() {
		Grouping = TokenGrouping.Unary;
		Kind = TokenType.Ceiling;
		Precedence = 5;
		Symbol = "ceiling";
	}
	/// <summary>
	/// The smallest whole number not below the operand; the result is dimensionless.
	/// </summary>
	public override void evaluate(ExpressionParser parser, Stack operands) {
		if (operands.Count < 1) {
			throw new Exception("not enough operands for ceiling()");
		}
		ExpressionToken operand = (ExpressionToken)operands.Pop();
		operands.Push(new ExpressionToken(TokenType.Numeric, UnitType.Dimensionless, null, (float)Math.Ceiling((double)operand.Value)));
	}
}
