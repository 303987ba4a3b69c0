using xslfo.properties;

/// <summary>
/// Holder for static helpers only; it cannot be constructed.
/// </summary>
partial class OperatorHelper {
	private OperatorHelper() {
	}
}
