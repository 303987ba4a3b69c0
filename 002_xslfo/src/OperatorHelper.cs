using xslfo.properties;
using System;

/// <summary>
/// Holder for static helpers only; it cannot be constructed.
/// </summary>
class OperatorHelper {
	private OperatorHelper() {
	}

	/// <summary>
	/// Throws when two operands cannot be combined: a name (such as a property name) is no
	/// number.
	/// </summary>
	public static void CheckCompatible(ExpressionToken right, ExpressionToken left) {
		if (right == null || left == null) {
			throw new Exception("missing operand in expression");
		}
		if (right.Unit == UnitType.Name || left.Unit == UnitType.Name) {
			throw new Exception("cannot combine '" + left.Symbol + "' and '" + right.Symbol + "'");
		}
	}
}
