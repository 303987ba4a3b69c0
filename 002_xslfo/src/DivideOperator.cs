/*
 * Evaluates "div" (also reached through "/") by popping the right operand, then the left, and
 * pushing left divided by right with the right operand's unit and text such as "a/b".
 */
using System;
using System.Collections;

class DivideOperator : FunctionToken {
	public DivideOperator() {
		Grouping = TokenGrouping.Binary;
		Kind = TokenType.Divide;
		Precedence = 9;
		Symbol = "div";
	}
	public override void evaluate(ExpressionParser parser, Stack operands) {
		if (operands.Count < 2) {
			throw new Exception("not enough operands for divide");
		}
		ExpressionToken right = (ExpressionToken)operands.Pop();
		ExpressionToken left = (ExpressionToken)operands.Pop();
		// A zero divisor throws here, before the name-operand check runs.
		if (right.Value == 0f) {
			throw new Exception("attempted to divide by zero");
		}
		OperatorHelper.CheckCompatible(right, left);
		ExpressionToken token = new ExpressionToken(TokenType.Numeric, right.Unit, left.Symbol + "/" + right.Symbol, left.Value / right.Value);
		operands.Push(token);
	}
}
