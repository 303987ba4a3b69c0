/*
 * Evaluates unary minus by popping one operand and pushing the same token back with its sign
 * flipped. Its unit and text stay the same.
 */
using System;
using System.Collections;

class NegateOperator : FunctionToken {
	public NegateOperator() {
		Grouping = TokenGrouping.Unary;
		Kind = TokenType.Negate;
		Precedence = 5;
		Symbol = "-";
	}
	public override void evaluate(ExpressionParser parser, Stack operands) {
		if (operands.Count < 1) {
			throw new Exception("not enough operands for negation");
		}
		ExpressionToken operand = (ExpressionToken)operands.Pop();
		operand.Value = -operand.Value;
		operands.Push(operand);
	}
}
