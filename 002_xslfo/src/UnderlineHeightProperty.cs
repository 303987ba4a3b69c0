/*
 * Declares the property named "underline-height", whose initialise sets the specified value "100".
 */
using xslfo.properties;

class UnderlineHeightProperty : Property {
	public static string DefaultName() {
		return "underline-height";
	}
	public override string getName() {
		return DefaultName();
	}
	public override void initialise() {
		setSpecified("100");
	}
}
