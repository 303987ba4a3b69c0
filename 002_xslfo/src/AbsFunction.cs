/*
 * Evaluates abs() by popping one operand and pushing the same token back with its value made
 * non-negative, keeping its unit and text.
 */
using System;
using System.Collections;

class AbsFunction : FunctionToken {
	public AbsFunction() {
		Grouping = TokenGrouping.Unary;
		Kind = TokenType.Abs;
		Precedence = 5;
		Symbol = "abs";
	}
	public override void evaluate(ExpressionParser parser, Stack operands) {
		if (operands.Count < 1) {
			throw new Exception("not enough operands for abs()");
		}
		ExpressionToken operand = (ExpressionToken)operands.Pop();
		operand.Value = Math.Abs(operand.Value);
		operands.Push(operand);
	}
}
