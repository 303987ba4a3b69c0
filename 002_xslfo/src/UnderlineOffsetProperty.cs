/*
 * Declares the property named "underline-offset", whose initialise sets the specified value "600".
 */
using xslfo.properties;

class UnderlineOffsetProperty : Property {
	public static string DefaultName() {
		return "underline-offset";
	}
	public override string getName() {
		return DefaultName();
	}
	public override void initialise() {
		setSpecified("600");
	}
}
