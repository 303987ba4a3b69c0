/*
 * Evaluates "*" by popping the right operand, then the left, rejecting name operands, and pushing
 * a new numeric token with their product, the right operand's unit and the text "left*right".
 */
using System;
using System.Collections;

class MultiplyOperator : FunctionToken {
	public MultiplyOperator() {
		Grouping = TokenGrouping.Binary;
		Kind = TokenType.Multiply;
		Precedence = 9;
		Symbol = "*";
	}
	public override void evaluate(ExpressionParser parser, Stack operands) {
		if (operands.Count < 2) {
			throw new Exception("not enough operands for multiplcation");
		}
		ExpressionToken right = (ExpressionToken)operands.Pop();
		ExpressionToken left = (ExpressionToken)operands.Pop();
		OperatorHelper.CheckCompatible(right, left);
		ExpressionToken token = new ExpressionToken(TokenType.Numeric, right.Unit, left.Symbol + "*" + right.Symbol, right.Value * left.Value);
		operands.Push(token);
	}
}
