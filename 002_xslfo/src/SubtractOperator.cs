/*
 * Evaluates binary "-" by popping the right operand, then the left, rejecting name operands, and
 * pushing left minus right with the right operand's unit: "10-3" gives 7.
 */
using System;
using System.Collections;

class SubtractOperator : FunctionToken {
	public SubtractOperator() {
		Grouping = TokenGrouping.Binary;
		Kind = TokenType.Subtract;
		Precedence = 5;
		Symbol = "-";
	}
	public override void evaluate(ExpressionParser parser, Stack operands) {
		if (operands.Count < 2) {
			throw new Exception("not enough operands for subtraction");
		}
		ExpressionToken right = (ExpressionToken)operands.Pop();
		ExpressionToken left = (ExpressionToken)operands.Pop();
		OperatorHelper.CheckCompatible(right, left);
		ExpressionToken token = new ExpressionToken(TokenType.Numeric, right.Unit, left.Symbol + "-" + right.Symbol, left.Value - right.Value);
		operands.Push(token);
	}
}
