/*
 * Declares the "priority" property, with its type set to (PropertyType)6 and an initial specified
 * value of "0".
 */
using xslfo.properties;

class PriorityProperty : Property {
	public PriorityProperty() {
		_type = (PropertyType)6;
	}
	public static string DefaultName() {
		return "priority";
	}
	public override string getName() {
		return DefaultName();
	}
	public override void initialise() {
		setSpecified("0");
	}
}
