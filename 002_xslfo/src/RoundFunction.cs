/*
 * Evaluates round() by popping one operand and pushing a new dimensionless token with no text.
 */
using System;
using System.Collections;

class RoundFunction : FunctionToken {
	public RoundFunction() {
		Grouping = TokenGrouping.Unary;
		Kind = TokenType.Round;
		Precedence = 5;
		Symbol = "round";
	}
	public override void evaluate(ExpressionParser parser, Stack operands) {
		if (operands.Count < 1) {
			throw new Exception("not enough operands for round()");
		}
		ExpressionToken operand = (ExpressionToken)operands.Pop();
		// Math.Round sends halves to even, so 1E-09 is added first: 2.5 gives 3 rather than 2, and
		// -2.5 gives -2.
		ExpressionToken token = new ExpressionToken(TokenType.Numeric, UnitType.Dimensionless, null, (float)Math.Round((double)operand.Value + 1E-09));
		operands.Push(token);
	}
}
