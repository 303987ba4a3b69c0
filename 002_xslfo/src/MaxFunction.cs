/*
 * Evaluates max() by popping the right operand, then the left, rejecting name operands, and
 * pushing a new numeric token with the larger value, the right operand's unit and the text
 * "max(left,right)".
 */
using System;
using System.Collections;

class MaxFunction : FunctionToken {
	public MaxFunction() {
		Grouping = TokenGrouping.Binary;
		Kind = TokenType.Max;
		Precedence = 5;
		Symbol = "max";
	}
	public override void evaluate(ExpressionParser parser, Stack operands) {
		if (operands.Count < 2) {
			throw new Exception("not enough operands for max() function");
		}
		// The second argument is on top of the stack.
		ExpressionToken right = (ExpressionToken)operands.Pop();
		ExpressionToken left = (ExpressionToken)operands.Pop();
		OperatorHelper.CheckCompatible(right, left);
		TokenType kind = TokenType.Numeric;
		UnitType unit = right.Unit;
		string text = string.Concat(new string[]
		{
			"max(",
			left.Symbol,
			",",
			right.Symbol,
			")"
		});
		float result = Math.Max(right.Value, left.Value);
		ExpressionToken token = new ExpressionToken(kind, unit, text, result);
		operands.Push(token);
	}
}
