/*
 * Holds a colour string with a signed shade Level. Darker and Lighter return new values and leave
 * this one unchanged. Equality treats black and #000000 as the same colour without looking at
 * Level, and compares string and Level in every other case. GetHashCode gives both spellings of
 * black one hash.
 */
using System;

internal class ColorValue : ICloneable {
    public string Value;
    /// <summary>
    /// Starts at 0; Darker and Lighter produce values at -1 and +1.
    /// </summary>
    public short Level = 0;

    public Object Clone() {
        ColorValue copy = (ColorValue)this.MemberwiseClone();
        return copy;
    }

    public ColorValue(string val) {
        Value = val;
    }
    public short GetLevel() {
        return Level;
    }
    public string GetValue() {
        return Value;
    }

    /// <summary>
    /// Builds a fresh value from Value alone, so the result's Level is always -1 whatever this
    /// value's Level is; a value at Level 2 also gives -1.
    /// </summary>
    public ColorValue Darker() {
        ColorValue e = new ColorValue(Value);
        e.Level--;
        return e;
    }

    // move the short value 'up' one
    public ColorValue Lighter() {
        // Likewise the result's Level is +1 whatever this Level is.
        ColorValue d = new ColorValue(Value);
        d.Level++;
        return d;
    }

    public bool IsTransparent() {
        return "transparent".Equals(Value);
    }

    public override bool Equals(Object other) {
        if (other == null || !(other is ColorValue)) {
            return false;
        }
        ColorValue other2 = (ColorValue)other;

        // A null Value on the other side matches only a null Value here; the both-null case
        // returns true further down.
        if (other2.Value == null && Value != null) {
            return false;
        }
        // black matches black or #000000 regardless of Level, but #000000 against #000000 falls
        // through to the last check, which does compare Level.
        if ("black".Equals(Value)) {
            if ("black".Equals(other2.Value)) {
                return true;
            }
            else if ("#000000".Equals(other2.Value)) {
                return true;
            }
        }
        else if ("black".Equals(other2.Value)) {
            if ("black".Equals(Value)) {
                return true;
            }
            else if ("#000000".Equals(Value)) {
                return true;
            }
        }
        else if (other2.Value == null && Value == null) {
            return true;
        }

        return other2.Value.Equals(Value) && other2.Level == Level;
    }

    public override int GetHashCode() {
        // black and #000000 are equal, so they hash alike; a null value is allowed by Equals.
        if (Value == null) {
            return 0;
        }
        return ("#000000".Equals(Value) ? "black" : Value).GetHashCode();
    }

    /// <summary>
    /// True for the colour "transparent" (IsTransparent).
    /// </summary>
    public bool diq() {
        return IsTransparent();
    }
}
