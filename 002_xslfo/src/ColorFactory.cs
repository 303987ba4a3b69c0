/*
 * Wraps the given string in a new ColorValue without parsing it.
 */
using xslfo;
internal class ColorFactory {
	public static ColorValue Create(string value) {
		return new ColorValue(value);
	}
}
