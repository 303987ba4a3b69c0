/*
 * Evaluates unary "+" by popping one operand and pushing it back unchanged, so it only checks that
 * an operand exists.
 */
using System;
using System.Collections;

class UnaryPlusOperator : FunctionToken {
	public UnaryPlusOperator() {
		Grouping = TokenGrouping.Unary;
		Kind = TokenType.Plus;
		Precedence = 5;
		Symbol = "+";
	}
	public override void evaluate(ExpressionParser parser, Stack operands) {
		if (operands.Count < 1) {
			throw new Exception("not enough operands for addition");
		}
		ExpressionToken token = (ExpressionToken)operands.Pop();
		operands.Push(token);
	}
}
