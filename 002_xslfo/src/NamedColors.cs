/*
 * Turns colour values into colour operands plus an operator for the render context's output, using
 * two static name tables filled once by the static constructor. The RGB table keeps each named
 * colour's channels on a 0–256 scale along with preformatted text; the CMYK table holds
 * preformatted strings for two names. WriteRgbColor accepts "#rrggbb" values or RGB names and
 * lightens or darkens them by the colour's tint. WriteCmykColor accepts rgb-icc(...) values
 * carrying an rgb or cmyk component list, or CMYK names. Unparsable numbers fall back to red with
 * a warning, and unknown names only log a warning.
 */
using System;
using System.Text;
using torbera;
using torbera.collections;
using torbera.logging;
using torbera.pdf;
using xslfo;
internal class NamedColors {
	/// <summary>
	/// Keys are colour names; values are RgbColor entries.
	/// </summary>
	private static GenericMap rgbColors;
	/// <summary>
	/// Keys are colour names; values are preformatted CMYK strings.
	/// </summary>
	private static GenericMap cmykColors;
	private NamedColors() {
	}
	static NamedColors() {
		NamedColors.rgbColors = new GenericMap();
		NamedColors.cmykColors = new GenericMap();
		NamedColors.rgbColors.Add("white", NamedColors.CreateRgb(256f, 256f, 256f));
		NamedColors.rgbColors.Add("lightGray", NamedColors.CreateRgb(192f, 192f, 192f));
		NamedColors.rgbColors.Add("gray", NamedColors.CreateRgb(128f, 128f, 128f));
		NamedColors.rgbColors.Add("darkGray", NamedColors.CreateRgb(64f, 64f, 64f));
		NamedColors.rgbColors.Add("black", NamedColors.CreateRgb(0f, 0f, 0f));
		NamedColors.rgbColors.Add("red", NamedColors.CreateRgb(256f, 0f, 0f));
		NamedColors.rgbColors.Add("pink", NamedColors.CreateRgb(256f, 175f, 175f));
		NamedColors.rgbColors.Add("orange", NamedColors.CreateRgb(256f, 200f, 0f));
		NamedColors.rgbColors.Add("yellow", NamedColors.CreateRgb(256f, 256f, 0f));
		NamedColors.rgbColors.Add("green", NamedColors.CreateRgb(0f, 256f, 0f));
		NamedColors.rgbColors.Add("magenta", NamedColors.CreateRgb(256f, 0f, 256f));
		NamedColors.rgbColors.Add("cyan", NamedColors.CreateRgb(0f, 256f, 256f));
		NamedColors.rgbColors.Add("blue", NamedColors.CreateRgb(0f, 0f, 256f));
		// These entries are built from hex text, e.g. "#800000" gives 128, 0, 0.
		NamedColors.rgbColors.Add("aqua", NamedColors.CreateRgbFromHex("#00FFFF"));
		NamedColors.rgbColors.Add("fuchsia", NamedColors.CreateRgbFromHex("#FF00FF"));
		NamedColors.rgbColors.Add("lime", NamedColors.CreateRgbFromHex("#00FF00"));
		NamedColors.rgbColors.Add("maroon", NamedColors.CreateRgbFromHex("#800000"));
		NamedColors.rgbColors.Add("navy", NamedColors.CreateRgbFromHex("#000080"));
		NamedColors.rgbColors.Add("olive", NamedColors.CreateRgbFromHex("#808000"));
		NamedColors.rgbColors.Add("purple", NamedColors.CreateRgbFromHex("#800080"));
		NamedColors.rgbColors.Add("silver", NamedColors.CreateRgbFromHex("#C0C0C0"));
		NamedColors.rgbColors.Add("teal", NamedColors.CreateRgbFromHex("#008080"));
		NamedColors.cmykColors.Add("black", NamedColors.FormatCmyk(1f, 1f, 1f, 1f));
		NamedColors.cmykColors.Add("red", NamedColors.FormatCmyk(0f, 1f, 1f, 0f));
	}
	/// <summary>
	/// The text form is computed once here, so untinted named colours are written without
	/// recalculation.
	/// </summary>
	private static RgbColor CreateRgb(float red, float green, float blue) {
		return new RgbColor
		{
			red = red,
			green = green,
			blue = blue,
			cssValue = NamedColors.FormatRgb(red, green, blue)
		};
	}
	/// <summary>
	/// Each channel is divided by 256 and formatted with Culture.fb, and the text starts with a
	/// space; gray (128) gives 0.5 for each channel.
	/// </summary>
	private static string FormatRgb(float red, float green, float blue) {
		StringBuilder stringBuilder = new StringBuilder();
		string text = Convert.ToString(red / 256f, Culture.fb);
		string text2 = Convert.ToString(green / 256f, Culture.fb);
		string text3 = Convert.ToString(blue / 256f, Culture.fb);
		stringBuilder.AppendFormat(" ", new object[0]).Append(text).Append(" ").Append(text2).Append(" ").Append(text3);
		return stringBuilder.ToString();
	}
	/// <summary>
	/// Values are appended as given, each after a space; nothing is scaled here.
	/// </summary>
	private static string FormatCmyk(float cyan, float magenta, float yellow, float black) {
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(" ").Append(cyan).Append(" ").Append(magenta).Append(" ").Append(yellow).Append(" ").Append(black);
		return stringBuilder.ToString();
	}
	/// <summary>
	/// The character pairs at offsets 1, 3 and 5, after the '#', are read as base-16 numbers.
	/// </summary>
	private static RgbColor CreateRgbFromHex(string hex) {
		float red = (float)Convert.ToInt32(hex.Substring(1, 2), 16);
		float green = (float)Convert.ToInt32(hex.Substring(3, 2), 16);
		float blue = (float)Convert.ToInt32(hex.Substring(5, 2), 16);
		return NamedColors.CreateRgb(red, green, blue);
	}
	/// <summary>
	/// Parses like CreateRgbFromHex but returns only the text form.
	/// </summary>
	private static string FormatHexRgb(string hex) {
		float red = (float)Convert.ToInt32(hex.Substring(1, 2), 16);
		float green = (float)Convert.ToInt32(hex.Substring(3, 2), 16);
		float blue = (float)Convert.ToInt32(hex.Substring(5, 2), 16);
		return NamedColors.FormatRgb(red, green, blue);
	}
	private static void WriteCmykColor(RenderContext rc, ColorValue color, byte[] operatorBytes) {
		string value = color.GetValue();
		color.GetTint();
		// Splitting "rgb-icc(r, g, b, space, ...)" on ',', '(' and ')' puts the name in parts[0],
		// the RGB numbers in parts 1–3, the colour space name in part 4 and any CMYK components in
		// parts 5–8.
		if (value.StartsWith("rgb-icc(")) {
			char[] separators = new char[]
			{
				',',
				'(',
				')'
			};
			string[] parts = value.Split(separators);
			if (parts != null && parts.Length >= 5 && "rgb-icc".Equals(parts[0])) {
				for (int i = 0; i < parts.Length; i++) {
					parts[i] = parts[i].Trim();
				}
				string colorSpace = parts[4];
				// The rgb branch divides the three numbers by 256 and calls rc.djh() before each
				// one and before the operator bytes.
				if ("rgb".Equals(colorSpace)) {
					float red = 0f;
					float green = 0f;
					float blue = 0f;
					try {
						red = Convert.ToSingle(parts[1], Culture.fb);
						green = Convert.ToSingle(parts[2], Culture.fb);
						blue = Convert.ToSingle(parts[3], Culture.fb);
					}
					catch (Exception) {
						// A bad number sets red to 256; channels not yet parsed stay 0.
						Logger.getLogger().warning("Cannot convert " + color.GetValue() + " to a color CMYK, using red");
						red = 256f;
					}
					rc.djh();
					PdfWriter._2(rc, red / 256f);
					rc.djh();
					PdfWriter._2(rc, green / 256f);
					rc.djh();
					PdfWriter._2(rc, blue / 256f);
					rc.djh();
					rc._1(operatorBytes);
					return;
				}
				// The cmyk branch needs parts 5–8 and writes them unscaled.
				if ("cmyk".Equals(colorSpace) && parts.Length >= 9) {
					float cyan = 0f;
					float magenta = 0f;
					float yellow = 0f;
					float black = 0f;
					try {
						cyan = Convert.ToSingle(parts[5], Culture.fb);
						magenta = Convert.ToSingle(parts[6], Culture.fb);
						yellow = Convert.ToSingle(parts[7], Culture.fb);
						black = Convert.ToSingle(parts[8], Culture.fb);
					}
					catch (Exception) {
						// Falls back to cyan 0, magenta 1, yellow 1, black 0.
						Logger.getLogger().warning("Cannot convert " + color.GetValue() + " to a color CMYK, using red");
						cyan = 0f;
						magenta = 1f;
						yellow = 1f;
						black = 0f;
					}
					rc.djh();
					PdfWriter._2(rc, cyan);
					rc.djh();
					PdfWriter._2(rc, magenta);
					rc.djh();
					PdfWriter._2(rc, yellow);
					rc.djh();
					PdfWriter._2(rc, black);
					rc.djh();
					rc._1(operatorBytes);
					return;
				}
			}
		}
		else {
			// A name missing from the table is logged; an rgb-icc value that matches neither
			// branch writes nothing and logs nothing.
			string cmyk = NamedColors.cmykColors.getString(color.GetValue());
			if (cmyk != null) {
				rc._1(cmyk)._1(" ")._1(operatorBytes);
				return;
			}
			Logger.getLogger().warning("the color '" + color.GetValue() + "' is not a valid CMYK color ");
		}
	}
	/// <summary>
	/// A null colour or a null value writes nothing.
	/// </summary>
	private static void WriteRgbColor(RenderContext rc, ColorValue color, byte[] operatorBytes) {
		if (color == null) {
			return;
		}
		string value = color.GetValue();
		short tint = color.GetTint();
		if (value == null) {
			return;
		}
		// A '#' value needs at least seven characters; a shorter one falls through to the name
		// lookup and, not being a name, is logged.
		if (value[0] == '#' && value.Length >= 7) {
			float red = 0f;
			float green = 0f;
			float blue = 0f;
			try {
				red = (float)Convert.ToInt32(value.Substring(1, 2), 16);
				green = (float)Convert.ToInt32(value.Substring(3, 2), 16);
				blue = (float)Convert.ToInt32(value.Substring(5, 2), 16);
			}
			catch (Exception) {
				// Red becomes 256; channels not yet parsed stay 0.
				Logger.getLogger().warning("Cannot convert " + value + " to a color, using red");
				red = 256f;
			}
			// A positive tint divides each channel by 0.35, capped at 256; a negative one
			// multiplies by 0.35. For example, 64 becomes about 182.9 when lighter or 22.4 when
			// darker.
			if (tint > 0) {
				red = System.Math.Min(256f, red / 0.35f);
				green = System.Math.Min(256f, green / 0.35f);
				blue = System.Math.Min(256f, blue / 0.35f);
			}
			else if (tint < 0) {
				red = System.Math.Max(0f, red * 0.35f);
				green = System.Math.Max(0f, green * 0.35f);
				blue = System.Math.Max(0f, blue * 0.35f);
			}
			rc.djh();
			// The hex path passes UserAgent.DecimalsOnRGBColor as an extra argument; the named
			// path below uses the two-argument overload.
			PdfWriter._2(rc, red / 256f, UserAgent.DecimalsOnRGBColor);
			rc.djh();
			PdfWriter._2(rc, green / 256f, UserAgent.DecimalsOnRGBColor);
			rc.djh();
			PdfWriter._2(rc, blue / 256f, UserAgent.DecimalsOnRGBColor);
			rc.djh();
			rc._1(operatorBytes);
			return;
		}
		RgbColor named = (RgbColor)NamedColors.rgbColors.getObject(color.GetValue());
		if (named != null) {
			// Untinted names reuse the stored text; tinted names are recomputed from the stored
			// channels with the same 0.35 factor.
			if (tint == 0) {
				rc._1(named.cssValue)._1(" ")._1(operatorBytes);
				return;
			}
			float red = named.red;
			float green = named.green;
			float blue = named.blue;
			if (tint > 0) {
				red = System.Math.Min(256f, red / 0.35f);
				green = System.Math.Min(256f, green / 0.35f);
				blue = System.Math.Min(256f, blue / 0.35f);
			}
			else if (tint < 0) {
				red = System.Math.Max(0f, red * 0.35f);
				green = System.Math.Max(0f, green * 0.35f);
				blue = System.Math.Max(0f, blue * 0.35f);
			}
			rc.djh();
			PdfWriter._2(rc, red / 256f);
			rc.djh();
			PdfWriter._2(rc, green / 256f);
			rc.djh();
			PdfWriter._2(rc, blue / 256f);
			rc.djh();
			rc._1(operatorBytes);
			return;
		}
		Logger.getLogger().warning("the color '" + color.GetValue() + "' is not a valid RGB color ");
	}
}
