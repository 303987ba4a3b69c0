using System;
using xslfo;
/// <summary>
/// Tint 0 means the colour as given, 1 lighter and -1 darker; writers scale the channels by 0.35.
/// </summary>
internal class ColorValue {
	public string value;
	public short tint;
	public ColorValue(string val) {
		this.value = val;
	}
	public short GetTint() {
		return this.tint;
	}
	public string GetValue() {
		return this.value;
	}
	public ColorValue Darker() {
		return new ColorValue(this.value) {
			tint = -1
		};
	}
	public ColorValue Lighter() {
		return new ColorValue(this.value) {
			tint = 1
		};
	}
	public bool IsTransparent() {
		return "transparent".Equals(this.value);
	}
	/// <summary>
	/// "black" and "#000000" count as equal; tint is ignored in that case.
	/// </summary>
	public override bool Equals(object other) {
		if (other == null || !(other is ColorValue)) {
			return false;
		}
		ColorValue otherColor = (ColorValue)other;
		if (otherColor.value == null && this.value != null) {
			return false;
		}
		string text = "black";
		if (this.value == text) {
			if (otherColor.value == text || otherColor.value == "#000000") {
				return true;
			}
		}
		else if (otherColor.value == text) {
			if (this.value == text || this.value == "#000000") {
				return true;
			}
		}
		else if (otherColor.value == null && this.value == null) {
			return true;
		}
		return otherColor.value.Equals(this.value) && (int)otherColor.tint == (int)this.tint;
	}
	/// <summary>
	/// The hash uses only the value, so equal colours that differ in tint land in the same bucket;
	/// "#000000" hashes as "black", which it equals, and a null value hashes to 0.
	/// </summary>
	public override int GetHashCode() {
		if (this.value == null) {
			return 0;
		}
		return ("#000000" == this.value ? "black" : this.value).GetHashCode();
	}
}
