using xslfo.properties;

/// <summary>
/// Holder for static helpers only; it cannot be constructed.
/// </summary>
class OperatorHelper {
	private OperatorHelper() {
	}
}
