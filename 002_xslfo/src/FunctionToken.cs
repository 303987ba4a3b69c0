/*
 * Base for expression tokens that act as functions, which isFunction flags as true.
 */
using System;
using System.Collections;

internal abstract class FunctionToken : ExpressionToken {
	public FunctionToken (TokenType type, string text) :base (type, text) {}
	public FunctionToken() :base() {}
	public override bool isFunction () {
		return true;
	}
	/// <summary>
	/// Subclasses must override this; otherwise evaluation throws an error naming the concrete
	/// type.
	/// </summary>
	public virtual void evaluate (ExpressionParser parser, Stack operands) {
		throw new Exception ("no implementation for function "+GetType().Name);
	}
}
