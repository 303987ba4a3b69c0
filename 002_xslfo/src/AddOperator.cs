/*
 * Evaluates binary "+" by popping the right operand, then the left, rejecting name operands
 * through OperatorHelper, and pushing a new numeric token with their sum and the right operand's
 * unit.
 */
using System;
using System.Collections;

class AddOperator : FunctionToken {
	public AddOperator() {
		Grouping = TokenGrouping.Binary;
		Kind = TokenType.Plus;
		Precedence = 5;
		Symbol = "+";
	}
	public override void evaluate(ExpressionParser parser, Stack operands) {
		if (operands.Count < 2) {
			throw new Exception("not enough operands for addition");
		}
		ExpressionToken right = (ExpressionToken)operands.Pop();
		ExpressionToken left = (ExpressionToken)operands.Pop();
		OperatorHelper.CheckCompatible(right, left);
		ExpressionToken token = new ExpressionToken(TokenType.Numeric, right.Unit, left.Symbol + "+" + right.Symbol, right.Value + left.Value);
		operands.Push(token);
	}
}
