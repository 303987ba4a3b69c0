/*
 * Declares the property named "xmlns:fo"; it overrides only getName.
 */
using xslfo.properties;

class XmlnsFoProperty : Property {
	public static string DefaultName() {
		return "xmlns:fo";
	}
	public override string getName() {
		return DefaultName();
	}
}
