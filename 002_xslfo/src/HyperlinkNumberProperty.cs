/*
 * Declares the property named "hyperlinknumber", whose initialise sets the specified value "0".
 */
using xslfo.properties;

class HyperlinkNumberProperty : Property {
	public static string DefaultName() {
		return "hyperlinknumber";
	}
	public override string getName() {
		return DefaultName();
	}
	public override void initialise() {
		setSpecified("0");
	}
}
