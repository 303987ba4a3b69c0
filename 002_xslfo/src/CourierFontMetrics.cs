/// <summary>
/// Built-in Courier widths. Widths per 1000 units of the em, indexed by WinAnsiEncoding code. Every
/// glyph of all four Courier faces is 600 wide; codes without a glyph keep 0.
/// </summary>
partial class CourierFontMetrics : FontMetricsBase {
    static int firstChar = 32;
    static int lastChar = 255;
    /// <summary>
    /// Sized lastChar + 1 so a character code indexes it directly; entries 0..31 stay 0 but are
    /// never read, as getWidthOf rejects those codes first.
    /// </summary>
    static int[] widths = new int[lastChar + 1];
    static int ascender = 629;
    static int descender = -157;
    public override int getAscender() {
        return ascender;
    }

    public override int getDescender() {
        return descender;
    }

    public CourierFontMetrics()
        : base() {
        setUniqueName("Cour");
    }

    static CourierFontMetrics() {
        // Fills every code first and then zeroes the six listed ones, so this order decides their
        // final width.
        for (int code = firstChar; code <= lastChar; code++) {
            widths[code] = 600;
        }
        foreach (int unused in new int[] { 127, 129, 141, 143, 144, 157 }) {
            widths[unused] = 0;
        }
    }

    /// <summary>
    /// Looks up the character's code directly in the table and scales it by size, truncating toward
    /// zero: code 65 at size 12 gives 600 * 12 = 7200, and a code outside 32..255 gives 0 without
    /// touching the table.
    /// </summary>
    public override int getWidthOf(char ch, float size) {
        if (ch < firstChar || ch > lastChar) {
            return 0;
        }

        return (int)(widths[ch] * size);
    }

    public override string getBaseFont() {
        return "Courier";
    }

    public override string getWindowsName() {
        return "courier new";
    }
}

sealed partial class CourierBoldFontMetrics : CourierFontMetrics {
    /// <summary>
    /// The variants change only the unique name and base font; the static width table, ascender and
    /// descender are shared with the base class.
    /// </summary>
    public CourierBoldFontMetrics() {
        setUniqueName("CourB");
    }

    public override string getBaseFont() {
        return "Courier-Bold";
    }
}

sealed partial class CourierObliqueFontMetrics : CourierFontMetrics {
    public CourierObliqueFontMetrics() {
        setUniqueName("CourI");
    }

    public override string getBaseFont() {
        return "Courier-Oblique";
    }
}

sealed partial class CourierBoldObliqueFontMetrics : CourierFontMetrics {
    public CourierBoldObliqueFontMetrics() {
        setUniqueName("CourBI");
    }

    public override string getBaseFont() {
        return "Courier-BoldOblique";
    }
}
